/*
 * Defines JSON data shapes and AndroidJavaProxy adapters that let Java SDK code call back into C#.
 * Each proxy is built from C# delegates, handed to a PRITEVIKNative method, and implements the
 * Java callback interface named in its base constructor, which Java then calls by method name.
 * Most adapters wrap the delegate call in a MainThreadTask pushed to TaskQueue rather than running
 * it on the Java thread that invoked them. The two login adapters first parse the returned JSON
 * into TouristLoginJsonData, copy it into an SdkDataSet and run PRITEVIKNative.init, reporting
 * success through a nested HGRiskControlSystemCompleteCallBack. Delegate fields are public and may
 * be null; every invocation uses ?. so a missing handler is skipped.
 */
using UnityEngine;
using System;

/// <summary>
/// Target of JsonUtility.FromJson in both login adapters. JsonUtility fills these public fields by
/// matching JSON keys to field names, so a renamed field silently stays at its default.
/// </summary>
[SerializeField]
public class TouristLoginJsonData
{
    public string id;
    public string access_token;
    public string main_product_id;
    public string main_product_name;
    public string product_id;
    public string product_name;
    public string headimgurl;
    public string nickname;
    public string openid;
    public string oaid;
    public bool real_name_authenticated;
    /// <summary>
    /// 返回游客登录解析的数据
    /// </summary>
    /// <returns></returns>
    public override string ToString()
    {
        // Concatenates without separators: for id "7", access_token "abc" and product_id "9" it
        // yields "id:7access_token:abcproduct_id:9".
        return "id:" + id + "access_token:" + access_token + "product_id:" + product_id;
    }
}

[SerializeField]
public class WxWithdrawData
{
    public string uid;
    public string product_id;
    public string withdraw_id;
    public string desc;
}

/// <summary>
/// Serialized by PRITEVIKNative.authentication with JsonUtility.ToJson into the string passed to
/// the Java authentication call, so these field names become the JSON keys Java receives.
/// </summary>
[SerializeField]
public class AuthenticationJsonData
{
    public string uid;
    public string main_product_id;
    public string main_product_name;
    public string product_id;
    public string product_name;
}

/// <summary>
/// Java finds onSuccess and onFail by name through the proxy, so these method names and their
/// single-parameter signatures must match the Java interface.
/// </summary>
public class TouristLoginCallBack : AndroidJavaProxy
{
    public System.Action<TouristLoginJsonData> successCallback;
    public System.Action<AndroidJavaObject> failCallback;
    public TouristLoginCallBack(System.Action<TouristLoginJsonData> succ, System.Action<AndroidJavaObject> fail) : base("com.example.tourist.callback.TouristLoginCallBack")
    {
        successCallback = succ;
        failCallback = fail;
    }

    /// <summary>
    /// Runs on the thread the Java SDK calls from. It reads the "data" string from the Java object,
    /// parses it, and copies it into an SdkDataSet tagged loginType 1, all before anything is
    /// queued.
    /// </summary>
    public void onSuccess(AndroidJavaObject var1)
    {
        var data = var1.Call<string>("getString", "data");
        TouristLoginJsonData jsonData = JsonUtility.FromJson<TouristLoginJsonData>(data);
        SdkDataSet sdkDataSet = new SdkDataSet();
        sdkDataSet.loginType = 1;
        sdkDataSet.id = jsonData.id;
        sdkDataSet.access_token = jsonData.access_token;
        sdkDataSet.main_product_id = jsonData.main_product_id;
        sdkDataSet.headimgurl = jsonData.headimgurl;
        sdkDataSet.main_product_name = jsonData.main_product_name;
        sdkDataSet.nickname = jsonData.nickname;
        sdkDataSet.product_id = jsonData.product_id;
        sdkDataSet.product_name = jsonData.product_name;
        sdkDataSet.real_name_authenticated = jsonData.real_name_authenticated;
        // Login is reported only after PRITEVIKNative.init finishes for this user id. The success
        // and fail branches are identical, so the SdkDataSet is cached and successCallback fires
        // whichever way init ends. Both branches run through HGRiskControlSystemCompleteCallBack,
        // which queues them on TaskQueue.
        SingletonTemplate<PRITEVIKNative>.Instance.init(SingletonTemplate<Activity>.Instance, jsonData.id, new HGRiskControlSystemCompleteCallBack(() =>
        {
            Debug.Log("Sdk初始化成功!");
            SingletonTemplate<SdkLocalCacal>.Instance.SetSdkData(sdkDataSet);
            successCallback?.Invoke(jsonData);
        },()=> {
            Debug.LogError("Sdk初始化失败!");
            SingletonTemplate<SdkLocalCacal>.Instance.SetSdkData(sdkDataSet);
            successCallback?.Invoke(jsonData);
        }));
    }

    /// <summary>
    /// Failure skips both init and caching. The Java object reaches failCallback unchanged inside a
    /// queued MainThreadTask.
    /// </summary>
    public void onFail(AndroidJavaObject var1)
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            failCallback?.Invoke(var1);
        }));
    }
}

/// <summary>
/// Each Java callback method queues its matching delegate on TaskQueue, so the delegate runs when
/// TaskQueue processes the task, not during the Java call. The binding, help and account adapters
/// below follow the same pattern.
/// </summary>
public class AboutUsCompleteCallBack : AndroidJavaProxy
{
    public Action AboutUsSuccessCallBack;
    public Action AboutUsFailCallBack;
    public AboutUsCompleteCallBack(Action scb, Action fcb) : base("com.example.aboutus.callback.AboutUsCompleteCallBack")
    {
        AboutUsSuccessCallBack = scb;
        AboutUsFailCallBack = fcb;
    }

    public void AboutUsSuccess()
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            AboutUsSuccessCallBack?.Invoke();
        }));
    }

    public void AboutUsFail()
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            AboutUsFailCallBack?.Invoke();
        }));
    }
}

/// <summary>
/// Holds three independent delegates, one per Java method; any of them may be null and is then
/// skipped when its task runs.
/// </summary>
public class AntiAddictionCompleteCallBack : AndroidJavaProxy
{
    public Action AntiAddictionInitSuccessCallBack;
    public Action AntiAddictionInitFailCallBack;
    public Action AntiAddictionForcedOfflineCallBack;
    public AntiAddictionCompleteCallBack(Action scb, Action fcb, Action ocb) : base("com.example.antiaddiction.callback.AntiAddictionCompleteCallBack")
    {
        AntiAddictionInitSuccessCallBack = scb;
        AntiAddictionInitFailCallBack = fcb;
        AntiAddictionForcedOfflineCallBack = ocb;
    }

    public void AntiAddictionInitSuccess()
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            AntiAddictionInitSuccessCallBack?.Invoke();
        }));
    }

    public void AntiAddictionInitFail()
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            AntiAddictionInitFailCallBack?.Invoke();
        }));
    }
    public void AntiAddictionForcedOffline()
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            AntiAddictionForcedOfflineCallBack?.Invoke();
        }));
    }
}

public class AuthenticationCompleteCallBack : AndroidJavaProxy
{
    /// <summary>
    /// Receives the int that the Java side passes to AuthenticationSuccess; this code does not
    /// interpret it.
    /// </summary>
    public Action<int> AuthenticationSuccessCallBack;
    public Action AuthenticationFailCallBack;
    public AuthenticationCompleteCallBack(Action<int> scb, Action fcb) : base("com.example.realnameauthentication.callback.AuthenticationCompleteCallBack")
    {
        AuthenticationSuccessCallBack = scb;
        AuthenticationFailCallBack = fcb;
    }

    /// <summary>
    /// var1 is captured by the lambda, so each queued task delivers the value from its own call,
    /// even if another call arrives before the queue runs.
    /// </summary>
    public void AuthenticationSuccess(int var1)
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            AuthenticationSuccessCallBack?.Invoke(var1);
        }));
    }

    public void AuthenticationFail()
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            AuthenticationFailCallBack?.Invoke();
        }));
    }
}

/// <summary>
/// Adapter for PRITEVIKNative.bindPhone; neither outcome carries data, so the delegates take no
/// arguments.
/// </summary>
public class BindPhoneCompleteCallBack : AndroidJavaProxy
{
    public Action BindPhoneSuccessCallBack;
    public Action BindPhoneFailCallBack;
    public BindPhoneCompleteCallBack(Action scb, Action fcb) : base("com.example.bindphone.callback.BindPhoneCompleteCallBack")
    {
        BindPhoneSuccessCallBack = scb;
        BindPhoneFailCallBack = fcb;
    }

    public void BindPhoneSuccess()
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            BindPhoneSuccessCallBack?.Invoke();
        }));
    }

    public void BindPhoneFail()
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            BindPhoneFailCallBack?.Invoke();
        }));
    }
}

public class HelpCompleteCallBack : AndroidJavaProxy
{
    public Action HelpSuccessCallBack;
    public Action HelpFailCallBack;
    public HelpCompleteCallBack(Action scb, Action fcb) : base("com.example.help.callback.HelpCompleteCallBack")
    {
        HelpSuccessCallBack = scb;
        HelpFailCallBack = fcb;
    }

    public void HelpSuccess()
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            HelpSuccessCallBack?.Invoke();
        }));
    }

    public void HelpFail()
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            HelpFailCallBack?.Invoke();
        }));
    }
}

/// <summary>
/// Adapter for PRITEVIKNative.cancleAccount, following the same queued success/fail pattern.
/// </summary>
public class CancleAccountCompleteCallBack : AndroidJavaProxy
{
    public Action CancleAccountSuccessCallBack;
    public Action CancleAccountFailCallBack;
    public CancleAccountCompleteCallBack(Action scb, Action fcb) : base("com.example.cancleaccount.callback.CancleAccountCompleteCallBack")
    {
        CancleAccountSuccessCallBack = scb;
        CancleAccountFailCallBack = fcb;
    }

    public void CancleAccountSuccess()
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            CancleAccountSuccessCallBack?.Invoke();
        }));
    }

    public void CancleAccountFail()
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            CancleAccountFailCallBack?.Invoke();
        }));
    }
}


/// <summary>
/// Mirror of TouristLoginCallBack for the login started by PRITEVIKNative.vchatLogin. The only
/// difference in onSuccess is loginType 2, which lets the cached SdkDataSet tell the two login
/// paths apart.
/// </summary>
public class WXCallBack : AndroidJavaProxy
{
    public Action<TouristLoginJsonData> onSuccessCallBack;
    public Action<AndroidJavaObject> onFailCallBack;
    public WXCallBack(Action<TouristLoginJsonData> scb, Action<AndroidJavaObject> fcb) : base("com.example.wxutils.callback.WXCallBack")
    {
        onSuccessCallBack = scb;
        onFailCallBack = fcb;
    }

    public void onSuccess(AndroidJavaObject ajo)
    {
        var data = ajo.Call<string>("getString", "data");
        TouristLoginJsonData jsonData = JsonUtility.FromJson<TouristLoginJsonData>(data);
        SdkDataSet sdkDataSet = new SdkDataSet();
        sdkDataSet.loginType = 2;
        sdkDataSet.id = jsonData.id;
        sdkDataSet.access_token = jsonData.access_token;
        sdkDataSet.main_product_id = jsonData.main_product_id;
        sdkDataSet.headimgurl = jsonData.headimgurl;
        sdkDataSet.main_product_name = jsonData.main_product_name;
        sdkDataSet.nickname = jsonData.nickname;
        sdkDataSet.product_id = jsonData.product_id;
        sdkDataSet.product_name = jsonData.product_name;
        sdkDataSet.real_name_authenticated = jsonData.real_name_authenticated;
        // As with tourist login, success and failure of init both cache the data and report the
        // parsed login through onSuccessCallBack.
        SingletonTemplate<PRITEVIKNative>.Instance.init(SingletonTemplate<Activity>.Instance, jsonData.id, new HGRiskControlSystemCompleteCallBack(() =>
        {
            Debug.Log("Sdk初始化成功!");
            SingletonTemplate<SdkLocalCacal>.Instance.SetSdkData(sdkDataSet);
            onSuccessCallBack?.Invoke(jsonData);
        }, () => {
            Debug.LogError("Sdk初始化失败!");
            SingletonTemplate<SdkLocalCacal>.Instance.SetSdkData(sdkDataSet);
            onSuccessCallBack?.Invoke(jsonData);
        }));
    }

    /// <summary>
    /// No parsing and no init on failure; the Java object is forwarded through TaskQueue.
    /// </summary>
    public void onFail(AndroidJavaObject ajo)
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(()=> { 
            onFailCallBack?.Invoke(ajo);
        }));
    }
}


/// <summary>
/// Unlike the login adapters, success passes the raw Java object through without reading JSON from
/// it, and failure carries no data.
/// </summary>
public class VchatWithdrawalCallBack : AndroidJavaProxy
{
    public Action<AndroidJavaObject> onSuccessCallBack;
    public Action onFailCallBack;
    public VchatWithdrawalCallBack(Action<AndroidJavaObject> scb, Action fcb) : base("com.example.wxwithdrawal.callback.VchatWithdrawalCallBack")
    {
        onSuccessCallBack = scb;
        onFailCallBack = fcb;
    }

    public void onSuccess(AndroidJavaObject ajo)
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            onSuccessCallBack?.Invoke(ajo);
        }));
    }

    public void onFail()
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            onFailCallBack?.Invoke();
        }));
    }
}


/// <summary>
/// Four delegates answer a single equipmentJudgment request: allow or refuse for login, and allow
/// or refuse for watching ads. Only the allow variants carry an int from Java.
/// </summary>
public class EquipmentControlCallBack : AndroidJavaProxy
{
    public Action<int> allowLoginCallBack;
    public Action refuseLoginCallBack;
    public Action<int> allowWatchAdCallBack;
    public Action refuseWatchAdCallBack;
    public EquipmentControlCallBack(Action<int> alogin, Action rlogin, Action<int> awad, Action rwad) : base("com.example.HGRiskControlSystem.callback.EquipmentControlCallBack")
    {
        allowLoginCallBack = alogin;
        refuseLoginCallBack = rlogin;
        allowWatchAdCallBack = awad;
        refuseWatchAdCallBack = rwad;
    }

    public void allowLogin(int var1)
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            // The log line sits inside the queued task, so it appears when the task runs rather
            // than when Java calls allowLogin.
            Debug.Log("allowLogin PushTask");
            allowLoginCallBack?.Invoke(var1);
        }));
    }

    public void refuseLogin()
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            refuseLoginCallBack?.Invoke();
        }));
    }

    public void allowWatchAd(int var1)
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            allowWatchAdCallBack?.Invoke(var1);
        }));
    }

    public void refuseWatchAd()
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            refuseWatchAdCallBack?.Invoke();
        }));
    }
}

/// <summary>
/// Used by both login adapters as the continuation of PRITEVIKNative.init. Because both of its
/// methods queue, the login success delegates always run from TaskQueue.
/// </summary>
public class HGRiskControlSystemCompleteCallBack : AndroidJavaProxy
{
    public Action HGRiskControlSystemSuccessCallBack;
    public Action HGRiskControlSystemFailCallBack;
    public HGRiskControlSystemCompleteCallBack(Action scb, Action fcb) : base("com.example.HGRiskControlSystem.callback.HGRiskControlSystemCompleteCallBack")
    {
        HGRiskControlSystemSuccessCallBack = scb;
        HGRiskControlSystemFailCallBack = fcb;
    }

    public void HGRiskControlSystemSuccess()
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            HGRiskControlSystemSuccessCallBack?.Invoke();
        }));
    }

    public void HGRiskControlSystemFail()
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            HGRiskControlSystemFailCallBack?.Invoke();
        }));
    }
}

/// <summary>
/// Unlike the other adapters, both methods here invoke their delegates directly on the thread the
/// Java side calls from, without TaskQueue.
/// </summary>
public class HGRiskControlSystemInitCallBack : AndroidJavaProxy
{
    public Action<string> HGRiskControlSystemSuccessCallBack;
    public Action HGRiskControlSystemFailCallBack;
    public HGRiskControlSystemInitCallBack(Action<string> scb, Action sfb) : base("com.example.callback.InitCallBack")
    {
        HGRiskControlSystemSuccessCallBack = scb;
        HGRiskControlSystemFailCallBack = sfb;
    }

    public void onInitSuccess(string var1)
    {
        HGRiskControlSystemSuccessCallBack?.Invoke(var1);
    }

    public void onInitFail()
    {
        HGRiskControlSystemFailCallBack?.Invoke();
    }
}


/// <summary>
/// Receives ad lifecycle events for a load started by PRITEVIKNative.gromoreLoadAdSpace.
/// Constructor parameters are positional, in the same order as the fields, so swapping two
/// arguments of the same type wires events to the wrong handler.
/// </summary>
public class HGRiskControlSystemAdCallBack : AndroidJavaProxy
{
    public Action onAdClickedCallback;
    public Action<AndroidJavaObject> onAdShowCallback;
    public Action<AndroidJavaObject> onAdShowFailCallback;
    public Action onAdDismissCallback;
    public Action onAdLoadTimeoutCallback;
    public Action<AndroidJavaObject> onAdLoadFailCallback;
    public Action onAdLoadSuccessCallback;
    public Action<AndroidJavaObject> onRewardVerifyCallback;
    public HGRiskControlSystemAdCallBack(Action acb, Action<AndroidJavaObject> asb, Action<AndroidJavaObject> asfb, Action adb, Action atb, Action<AndroidJavaObject> alfb, Action alsb, Action<AndroidJavaObject> rvb) : base("com.example.callback.AdCallBack")
    {
        onAdClickedCallback = acb;
        onAdShowCallback = asb;
        onAdShowFailCallback = asfb;
        onAdDismissCallback = adb;
        onAdLoadTimeoutCallback = atb;
        onAdLoadFailCallback = alfb;
        onAdLoadSuccessCallback = alsb;
        onRewardVerifyCallback = rvb;
    }

    public void onAdClicked()
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            onAdClickedCallback?.Invoke();
        }));
    }

    public void onAdShow(AndroidJavaObject var1)
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            onAdShowCallback?.Invoke(var1);
        }));
    }

    public void onAdShowFail(AndroidJavaObject var1)
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            onAdShowFailCallback?.Invoke(var1);
        }));
    }

    /// <summary>
    /// Before queuing the dismiss delegate, it removes the ad view identified by id from the root
    /// view right away on the calling thread. The id itself is not passed on to
    /// onAdDismissCallback.
    /// </summary>
    public void onAdDismiss(string id)
    {
        Debug.Log("onAdDismiss : " + id);
        SingletonTemplate<AdManagerNative>.Instance.removeViewFromRootView(SingletonTemplate<Activity>.Instance, id);
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            onAdDismissCallback?.Invoke();
        }));
    }

    public void onAdLoadTimeout()
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            onAdLoadTimeoutCallback?.Invoke();
        }));
    }

    public void onAdLoadFail(AndroidJavaObject var1)
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            onAdLoadFailCallback?.Invoke(var1);
        }));
    }

    public void onAdLoadSuccess()
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            onAdLoadSuccessCallback?.Invoke();
        }));
    }

    public void onRewardVerify(AndroidJavaObject var1)
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            onRewardVerifyCallback?.Invoke(var1);
        }));
    }
}

/// <summary>
/// Used by PRITEVIKNative.getUserAgreementUrl; both outcomes deliver the Java object unchanged
/// through TaskQueue.
/// </summary>
public class NotificationCallBack : AndroidJavaProxy
{
    public Action<AndroidJavaObject> successCallBack;
    public Action<AndroidJavaObject> failCallBack;
    public NotificationCallBack(Action<AndroidJavaObject> scb, Action<AndroidJavaObject> fcb) : base("com.example.notification.callback.NotificationCallBack")
    {
        successCallBack=scb;
        failCallBack=fcb;
    }

    void onSuccess(AndroidJavaObject var1)
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            successCallBack?.Invoke(var1);
        }));
    }
    
    void onFail(AndroidJavaObject var1)
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            failCallBack?.Invoke(var1);
        }));
    }
}
