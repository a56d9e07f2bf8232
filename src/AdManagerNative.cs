/*
 * Wraps the Java AdManagerHelper class, fetched once in Init, whose static methods give or remove
 * the Android FrameLayout that holds an ad with a given id. Each call passes the context of the
 * given Activity wrapper, so both singletons must be initialised first. The x, y overload also
 * passes a position.
 */
using UnityEngine;

/// <summary>
/// 广告容器 调用安卓端AdManagerHelper创建和移除广告的FrameLayout
/// </summary>
public class AdManagerNative : SingletonTemplate<AdManagerNative>
{
    AndroidJavaClass adManagerHelper;

    public override void Init()
    {
        base.Init();
        adManagerHelper = new AndroidJavaClass("com.unity3d.player.AdManagerHelper");
    }

    public AndroidJavaObject getFrameLayoutForSplash(string id, Activity activity)
    {
        return adManagerHelper.CallStatic<AndroidJavaObject>("getFrameLayoutForSplash", id, activity.context);
    }

    public AndroidJavaObject getFrameLayout(string id, Activity activity)
    {
        return adManagerHelper.CallStatic<AndroidJavaObject>("getFrameLayout", id, activity.context);
    }

    public AndroidJavaObject getFrameLayout(string id, Activity activity, int x, int y)
    {
        return adManagerHelper.CallStatic<AndroidJavaObject>("getFrameLayout", id, activity.context, x, y);
    }

    public void removeViewFromRootView(Activity activity, string id)
    {
        adManagerHelper.CallStatic("removeViewFromRootView", activity.context, id);
    }
}
