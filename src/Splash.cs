/*
 * First startup state: it shows the splash panel, starts the SDK and runs the SDK's tourist login,
 * then real-name authentication if needed and the anti-addiction check, advancing the splash
 * progress bar at each step. A successful SDK login copies the player's ids and profile into
 * NetDataManager.loginRequest, which the Login state later posts to the game server. Failures at
 * each stage only show a flap-screen message, except the forced-offline callback, which quits the
 * application.
 */
using UnityEngine;

public class Splash : IState
{
    public int GetStateId
    {
        get { return (int) AllState.Splash; }
    }

    public void OnEnter(StateEvent data)
    {
        //启动闪屏界面
        Single<PanelMgr>.GetInstance().ShowPanel<UISplashPanel>(new UISplashPanelParam(false));

        // SdkMain must exist before InitSdk is called on its Instance.
        SingletonMono<SdkMain>.CreateInstance();
        SingletonMono<SdkMain>.Instance.InitSdk(OnInitSdkCallBack);
    }

    private void OnInitSdkCallBack(bool result)
    {
        if (result)
        {
            // The follow-up is queued on the TaskQueue as a MainThreadTask instead of running
            // directly inside the SDK callback.
            SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
            {
                Single<PanelMgr>.Instance.GetPanel<UISplashPanel>().SetProgress(0.1f);
                PRITEVIKLogin();
            }));
        }
        else
        {
            UITools.OpenUIFlapScreen("风控初始失败！");
        }
    }

    public void PRITEVIKLogin()
    {
        Debug.Log("Application.version : " + Application.version);
        Debug.Log("SdkMain.Instance.queryID : " + SingletonMono<SdkMain>.Instance.queryID);
        Debug.Log("SdkMain.Instance.sdkConfig.channel: " + SingletonMono<SdkMain>.Instance.sdkConfig.channel);
        Debug.Log("SdkMain.Instance.sdkConfig.product_id: " + SingletonMono<SdkMain>.Instance.sdkConfig.product_id);

        // Passes the SDK's product id, channel and query id with the app version; the result
        // arrives through the two TouristLoginCallBack delegates.
        SingletonTemplate<PRITEVIKNative>.Instance.touristLogin(SingletonTemplate<Activity>.Instance,
            SingletonMono<SdkMain>.Instance.sdkConfig.product_id,
            SingletonMono<SdkMain>.Instance.sdkConfig.channel,
            Application.version,
            SingletonMono<SdkMain>.Instance.queryID,
            new TouristLoginCallBack(OnLoginSuccessCallback, OnLoginFailCallback));
    }

    void OnLoginSuccessCallback(TouristLoginJsonData data)
    {
        // Convert.ToInt32 throws if the id or product id cannot be converted, which would stop the
        // rest of this callback.
        SingletonTemplate<NetDataManager>.Instance.loginRequest.uid = System.Convert.ToInt32(data.id);
        SingletonTemplate<NetDataManager>.Instance.loginRequest.headimgurl = data.headimgurl;
        SingletonTemplate<NetDataManager>.Instance.loginRequest.nickname = data.nickname;
        SingletonTemplate<NetDataManager>.Instance.loginRequest.product_id =
            System.Convert.ToInt32(SingletonMono<SdkMain>.Instance.sdkConfig.product_id);
        SingletonTemplate<NetDataManager>.Instance.loginRequest.openid = data.openid;
        SingletonTemplate<NetDataManager>.Instance.loginRequest.oaid = data.oaid;
        Single<PanelMgr>.Instance.GetPanel<UISplashPanel>().SetProgress(0.2f);
        UITools.OpenUIFlapScreen("风控登录成功！");

        Debug.Log("data.real_name_authenticated :" + data.real_name_authenticated);

        //实名认证 
        if (!data.real_name_authenticated)
        {
            var createJObject = SingletonTemplate<AndroidToUnityHelperNative>.Instance
                .CreateJsonObject(new System.Collections.Generic.Dictionary<string, object>()
                {
                    {"uid", data.id},
                    {"product_id", SingletonMono<SdkMain>.Instance.sdkConfig.product_id},
                    {"product_name", SingletonMono<SdkMain>.Instance.sdkConfig.product_name},
                    {"main_product_name", data.main_product_name},
                    {"main_product_id", data.main_product_id}
                });

            SingletonTemplate<PRITEVIKNative>.Instance.authentication(SingletonTemplate<Activity>.Instance,
                true,
                false,
                createJObject,
                new AuthenticationCompleteCallBack(OnAuthenticationSuccessCallBack, OnAuthenticationFailCallBack));
        }
        else
        {
            AntiAddictionTest();
        }
    }

    private void AntiAddictionTest()
    {
        // The cached stage gates the check: only 0 starts anti-addiction. Example: authentication
        // returning type 1 stores stage 1, so the call is skipped.
        if (SingletonTemplate<SdkLocalCacal>.Instance.GetSdkData().stage == 0)
        {
            SingletonTemplate<PRITEVIKNative>.Instance.antiAddiction(SingletonTemplate<Activity>.Instance,
                true,
                false,
                new AntiAddictionCompleteCallBack(OnAntiAddictionInitSuccessCallBack,
                    OnAntiAddictionInitFailCallBack, OnAntiAddictionForcedOfflineCallBack));
        }
        // Progress advances to 0.4 and switches to automatic progress whether or not the
        // anti-addiction call was made.
        Single<PanelMgr>.Instance.GetPanel<UISplashPanel>().SetProgress(0.4f);
        Single<PanelMgr>.Instance.GetPanel<UISplashPanel>().ShowAutoProgress();

    }

    private void OnAuthenticationSuccessCallBack(int type)
    {
        Debug.Log(" OnAuthenticationSuccessCallBack ");
        var dataSet = SingletonTemplate<SdkLocalCacal>.Instance.GetSdkData();
        // Stores the authentication type in the local SDK cache so AntiAddictionTest can read it
        // right after.
        dataSet.stage = type;
        SingletonTemplate<SdkLocalCacal>.Instance.SetSdkData(dataSet);

        Single<PanelMgr>.Instance.GetPanel<UISplashPanel>().SetProgress(0.3f);
        AntiAddictionTest();
    }

    private void OnAntiAddictionInitSuccessCallBack()
    {
        Debug.Log(" OnAntiAddictionInitSuccessCallBack ");
    }

    private void OnAntiAddictionInitFailCallBack()
    {
        UITools.OpenUIFlapScreen("风控防沉迷失败！");
    }

    private void OnAntiAddictionForcedOfflineCallBack()
    {
        Debug.Log("风控防沉迷要求下线!"); 
        // Quit is the only exit path here; other failures leave the splash up with a message.
        Application.Quit();
    }

    private void OnAuthenticationFailCallBack()
    {
        UITools.OpenUIFlapScreen("风控实名验证失败！");
        Debug.Log(" OnAuthenticationFailCallBack ");
    }

    void OnLoginFailCallback(AndroidJavaObject data)
    {
        UITools.OpenUIFlapScreen("风控登录失败！");
    }

    public void OnExecute(StateEvent data)
    {
    }

    public void OnExit(StateEvent data)
    {
    }
}
