/*
 * After Init, context holds the current Android activity, read through JNI from the static
 * UnityPlayer.currentActivity field, for calls that need an Android Context.
 */
using UnityEngine;

/// <summary>
/// 安卓当前Activity
/// </summary>
public class Activity : SingletonTemplate<Activity>
{
    public AndroidJavaObject context;

    public override void Init()
    {
        base.Init();
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        context = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
    }
}
