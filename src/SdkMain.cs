/*
 * A persistent singleton that sets up the SDK layer. Init creates the TaskQueue and loads
 * SdkConfig, and Update pumps TaskQueue every frame. InitSdk reads that config, so it must run
 * after Init.
 */
using UnityEngine;


public class SdkMain : SingletonMono<SdkMain>
{
    public SdkConfig sdkConfig;
    public string queryID;

    public override void Init()
    {
        base.Init();
        TaskQueue.CreateInstance();
        sdkConfig=Resources.Load<SdkConfig>("SdkConfig");
    }
    public void InitSdk(System.Action<bool> callback)
    {
        // On success, the callback stores the returned ID as queryID before reporting true. The
        // AppLog config is set up right after this call, without waiting for either callback.
        PRITEVIKNative.Instance.init3rdSdk(Activity.Instance, sdkConfig.product_id, sdkConfig.channel, new HGRiskControlSystemInitCallBack(
            (aoid) =>
            {
                UnityEngine.Debug.Log("  init3rdSdk  成功! ");
                queryID = aoid;
                UnityEngine.Debug.Log("queryID :" + queryID);
                callback?.Invoke(true);
            },
            () =>
            {
                UnityEngine.Debug.LogError("  init3rdSdk  失败! ");
                callback?.Invoke(false);
            }));
        AndroidToUnityHelperNative.Instance.InitAppLogConfig(sdkConfig.AppLogAppId, sdkConfig.channel);
    }

    public int IsLogin()
    {
        // GetSdkData returns a fresh SdkDataSet when nothing is saved, so in that case this
        // returns 0.
        SdkDataSet sdkDataSet= SdkLocalCacal.Instance.GetSdkData();
        if(sdkDataSet!=null)
            return sdkDataSet.loginType;
        return 0;
    }
    private void Update()
    {
        TaskQueue.Instance.Dispatch();
    }
}
