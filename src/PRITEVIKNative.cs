/*
 * Wraps one Java SDK instance, fetched once through the static getInstance call in Init, and
 * forwards every request to it by Java method name. Account, login and dialog methods pass the
 * activity's context first and a callback proxy last, so their results come back later through the
 * adapters in the callback file; ad methods pass no context. Init must have run before any other
 * method, since every call goes through HGRiskControlSystemCenterInstance. The ad show methods
 * pick a container view and make the Java call inside a runnable posted to the Android UI thread.
 */
using UnityEngine;

public sealed class PRITEVIKNative : SingletonTemplate<PRITEVIKNative>
{
    public AndroidJavaClass HGRiskControlSystemCenter;
    /// <summary>
    /// Null until Init assigns it; every method below dereferences it.
    /// </summary>
    public AndroidJavaObject HGRiskControlSystemCenterInstance;

    public override void Init()
    {
        base.Init();
        Debug.Log("PRITEVIKNative init");
        HGRiskControlSystemCenter = new AndroidJavaClass("com.example.HGRiskControlSystemCenter");

        // getInstance is called once and its result kept, so all later calls target the same Java
        // object.
        HGRiskControlSystemCenterInstance = HGRiskControlSystemCenter.CallStatic<AndroidJavaObject>("getInstance");
    }

    /// <summary>
    /// Completion arrives through HGRiskControlSystemInitCallBack, whose delegates run directly on
    /// the calling Java thread.
    /// </summary>
    public void init3rdSdk(Activity activity, string projectId, string var2, HGRiskControlSystemInitCallBack callBack)
    {
        HGRiskControlSystemCenterInstance.Call("init3rdSdk", new object[] { activity.context, projectId, var2, callBack });
    }

    /// <summary>
    /// Called by both login adapters with the logged-in user id; its callback decides when their
    /// login success is reported.
    /// </summary>
    public void init(Activity activity, string var1, HGRiskControlSystemCompleteCallBack callBack)
    {
        HGRiskControlSystemCenterInstance.Call("init", new object[] { activity.context, var1, callBack });
    }

    public void U3DUserDialog(Activity activity, string product_id)
    {
        HGRiskControlSystemCenterInstance.Call("U3DUserDialog", new object[] { activity.context, product_id});
    }

    public void touristLogin(Activity activity, string product_id, string channel, string version, string queryID, TouristLoginCallBack callBack)
    {
        HGRiskControlSystemCenterInstance.Call("touristLogin", new object[] { activity.context, product_id, channel, version, queryID, callBack });
    }

    public void aboutUs(Activity activity, bool var1, bool var2, string var3, AboutUsCompleteCallBack callBack)
    {
        HGRiskControlSystemCenterInstance.Call("aboutUs", new object[] { activity.context, var1, var2, var3, callBack });
    }

    public void antiAddiction(Activity activity, bool var1, bool var2, AntiAddictionCompleteCallBack callBack)
    {
        HGRiskControlSystemCenterInstance.Call("antiAddiction", new object[] { activity.context, var1, var2, callBack });
    }

    /// <summary>
    /// Converts jsonData to a JSON string with JsonUtility.ToJson, so Java receives a string here,
    /// while the overload below passes an existing Java object under the same method name.
    /// </summary>
    public void authentication(Activity activity, bool var1, bool var2, AuthenticationJsonData jsonData, AuthenticationCompleteCallBack callBack)
    {
        var  transitiondata = JsonUtility.ToJson(jsonData);
        HGRiskControlSystemCenterInstance.Call("authentication", new object[] { activity.context, var1,var2, transitiondata, callBack});
    }

    public void authentication(Activity activity, bool var1, bool var2, AndroidJavaObject jsonData, AuthenticationCompleteCallBack callBack)
    {
        HGRiskControlSystemCenterInstance.Call("authentication", new object[] { activity.context, var1, var2, jsonData, callBack });
    }

    public void bindPhone(Activity activity, bool var1, bool var2, string var3, BindPhoneCompleteCallBack callBack)
    {
        HGRiskControlSystemCenterInstance.Call("bindPhone", new object[] { activity.context, var1, var2, var3, callBack });
    }

    public void help(Activity activity, bool var1, bool var2, string var3, HelpCompleteCallBack callBack)
    {
        HGRiskControlSystemCenterInstance.Call("help", new object[] { activity.context, var1, var2, var3, callBack });
    }

    public void cancleAccount(Activity activity, bool var1, bool var2, string var3, string token, CancleAccountCompleteCallBack callBack)
    {
        HGRiskControlSystemCenterInstance.Call("cancleAccount", new object[] { activity.context, var1, var2, var3, token, callBack });
    }

    public void vchatLogin(Activity activity, string wxAppId, string product_id, string channel, string version, string queryID, WXCallBack callBack)
    {
        HGRiskControlSystemCenterInstance.Call("vchatLogin", new object[] { activity.context, wxAppId, product_id, channel, version, queryID, callBack });
    }
    public void equipmentJudgment(Activity activity, string queryID, bool var1, EquipmentControlCallBack callBack)
    {
        HGRiskControlSystemCenterInstance.Call("equipmentJudgment", new object[] { activity.context, queryID, var1, callBack });
    }

    /// <summary>
    /// The two vchatWithdrawal overloads share one Java name; which Java overload runs depends on
    /// whether the argument is a string or a Java object.
    /// </summary>
    public void vchatWithdrawal(Activity activity, string var1, VchatWithdrawalCallBack callBack)
    {
        HGRiskControlSystemCenterInstance.Call("vchatWithdrawal", new object[] { activity.context, var1, callBack });
    }
    public void vchatWithdrawal(Activity activity, AndroidJavaObject var1, VchatWithdrawalCallBack callBack)
    {
        HGRiskControlSystemCenterInstance.Call("vchatWithdrawal", new object[] { activity.context, var1, callBack });
    }

    /// <summary>
    /// 广告链路数据
    /// </summary>
    /// <param name="name"></param>
    /// <param name="value"></param>
    public void SSTrack(string name,AndroidJavaObject value)
    {
        HGRiskControlSystemCenterInstance.Call("SSTrack",name,value);
    }

    /// <summary>
    /// 加载广告
    /// </summary>
    /// <param name="callBack"></param>
    public void gromoreLoadAdSpace(string adId,string adType,string ad_scenes_name,string adpos_name, HGRiskControlSystemAdCallBack callBack)
    {
        // Ad load events come back through callBack; no context is passed for ad calls.
        HGRiskControlSystemCenterInstance.Call("gromoreLoadAdSpace", new object[] {adId, adType,ad_scenes_name, adpos_name, callBack});
    }

    /// <summary>
    /// 加载广告内容
    /// </summary>
    public void gromoreLoadAdContent(string adId,string adType,string adpos_name, string ad_pos_type, string ad_pos_type_name, string ad_style,string codeId="0")
    {
        // codeId defaults to "0" when omitted and is always sent as the seventh argument.
        HGRiskControlSystemCenterInstance.Call("gromoreLoadAdContent", new object[] { adId,adType, adpos_name,ad_pos_type, ad_pos_type_name,ad_style, codeId });
    }


    /// <summary>
    /// 加载广告内容
    /// </summary>
    /// <param name="adId"></param>
    /// <param name="adType"></param>
    /// <param name="adpos_name"></param>
    /// <param name="ad_pos_type"></param>
    /// <param name="ad_pos_type_name"></param>
    /// <param name="ad_style"></param>
    /// <param name="_w"></param>
    /// <param name="_h"></param>
    public void gromoreLoadAdContent(string adId, string adType, string adpos_name, string ad_pos_type, string ad_pos_type_name, string ad_style, int _w, int _h)
    {
        // Width and height arrive in pixels and are converted to dp through the Java pxToDp before
        // sending, so callers pass screen pixels and Java receives ints.
        var w = SingletonTemplate<AndroidToUnityHelperNative>.Instance.pxToDp(_w);
        var h = SingletonTemplate<AndroidToUnityHelperNative>.Instance.pxToDp(_h);

        HGRiskControlSystemCenterInstance.Call("gromoreLoadAdContent", new object[] { adId, adType, adpos_name, ad_pos_type, ad_pos_type_name, ad_style, w,h});
    }

    /// <summary>
    /// 展示广告
    /// </summary>
    /// <param name="adpos_id"></param>
    /// <param name="ad_type">0开屏 ,1插屏,2banner,3激励</param>
    public void gromoreAdShow(string adpos_id,string ad_type, string ad_pos_type, string ad_pos_type_name, string ad_type_name, string ad_style)
    {
        // Container lookup and the Java call both happen inside this runnable, which runOnUiThread
        // runs on the Android UI thread. gromoreAdShow returns before either has run.
        AndroidJavaRunnable act = delegate
        {
            AndroidJavaObject root = null;
            // ad_type "0" uses the splash container, and "2" and "3" use the standard frame
            // layout. "1" or any other value leaves root null, so the Java call receives no
            // container.
            if (ad_type == "0")
            {
                root = SingletonTemplate<AdManagerNative>.Instance.getFrameLayoutForSplash(adpos_id,SingletonTemplate<Activity>.Instance);
            }
            else if (ad_type == "1")
            {
            }
            else if (ad_type == "2")
            {
                root = SingletonTemplate<AdManagerNative>.Instance.getFrameLayout(adpos_id, SingletonTemplate<Activity>.Instance);
            }
            else if (ad_type == "3")
            {
                root = SingletonTemplate<AdManagerNative>.Instance.getFrameLayout(adpos_id, SingletonTemplate<Activity>.Instance);
            }
            HGRiskControlSystemCenterInstance.Call("gromoreAdShow", new object[] { adpos_id, ad_type, ad_pos_type, ad_pos_type_name, ad_type_name, ad_style, root });
        };

        SingletonTemplate<Activity>.Instance.context.Call("runOnUiThread", act);
    }

    /// <summary>
    /// 展示广告
    /// </summary>
    /// <param name="adpos_id"></param>
    /// <param name="ad_type">0开屏 ,1插屏,2banner,3激励</param>
    public void gromoreAdShow(string adpos_id, string ad_type, string ad_pos_type, string ad_pos_type_name, string ad_type_name, string ad_style,int x,int y)
    {
        AndroidJavaRunnable act = delegate
        {
            AndroidJavaObject root = null;
            if (ad_type == "0")
            {
                root = SingletonTemplate<AdManagerNative>.Instance.getFrameLayoutForSplash(adpos_id, SingletonTemplate<Activity>.Instance);
            }
            else if (ad_type == "1")
            {
            }
            else if (ad_type == "2")
            {
                // Only the banner case uses x and y; every other type behaves as in the overload
                // above.
                root = SingletonTemplate<AdManagerNative>.Instance.getFrameLayout(adpos_id, SingletonTemplate<Activity>.Instance, x, y);
            }
            else if (ad_type == "3")
            {
                root = SingletonTemplate<AdManagerNative>.Instance.getFrameLayout(adpos_id, SingletonTemplate<Activity>.Instance);
            }
            HGRiskControlSystemCenterInstance.Call("gromoreAdShow", new object[] { adpos_id, ad_type, ad_pos_type, ad_pos_type_name, ad_type_name, ad_style, root });
        };

        SingletonTemplate<Activity>.Instance.context.Call("runOnUiThread", act);
    }

    public void gromoreAdClick(string adpos_id, string ad_type, string ad_pos_type, string ad_pos_type_name)
    {
        // Reports a click for the ad position to the Java side; nothing comes back to C#.
        HGRiskControlSystemCenterInstance.Call("gromoreAdClick",adpos_id,ad_type,ad_pos_type,ad_pos_type_name);
    }
    public void gromoreAdClose(string adpos_id, string ad_type)
    {
        HGRiskControlSystemCenterInstance.Call("gromoreAdClose", adpos_id, ad_type);
    }

    /// <summary>
    /// 获取用户账号协议url
    /// </summary>
    public void getUserAgreementUrl(Activity activity, string productId, NotificationCallBack notificationCallBack)
    {
        // The URL is returned asynchronously through notificationCallBack rather than as a return
        // value.
        HGRiskControlSystemCenterInstance.Call("getUserAgreementUrl", activity.context, productId, notificationCallBack);
    }
}
