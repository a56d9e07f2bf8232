/*
 * Wraps a Java helper class reached through static calls, covering SDK log setup, generic and JSON
 * object creation, and dp/pixel conversion. Init must run first, because it creates the
 * AndroidJavaClass that every method uses. Several calls also pass the context of the shared
 * Activity singleton.
 */
using System.Collections.Generic;
using UnityEngine;

public class AndroidToUnityHelperNative:SingletonTemplate<AndroidToUnityHelperNative>
{
    AndroidJavaClass androidToUnityHelper;
    public override void Init()
    {
        base.Init();
        androidToUnityHelper =new AndroidJavaClass("com.unity3d.player.AndroidToUnityHelper");
    }

    /// <summary>
    /// 初始化applog
    /// </summary>
    /// <param name="appId"></param>
    public void InitAppLogConfig(string appId,string channel)
    {
        androidToUnityHelper.CallStatic("InitAppLogConfig", SingletonTemplate<Activity>.Instance.context, appId,channel);
    }

    /// <summary>
    /// 创建android对象
    /// </summary>
    /// <param name="className"></param>
    /// <returns></returns>
    public AndroidJavaObject CreateAndroidObject(string className)
    {
        return androidToUnityHelper.CallStatic<AndroidJavaObject>("CreateObject", className);
    }


    /// <summary>
    /// java创建对象放入数据
    /// </summary>
    /// <returns></returns>
    public AndroidJavaObject CreateJsonObject()
    {
        return androidToUnityHelper.CallStatic<AndroidJavaObject>("CreateJsonObject");
    }
    /// <summary>
    /// Each value is stored as its ToString() text, so 3 becomes "3" and true becomes "True". A
    /// null value throws before put is called. Each put result is disposed at once, and the caller
    /// owns the returned object.
    /// </summary>
    public AndroidJavaObject CreateJsonObject(Dictionary<string, object> values)
    {
        var androidJavaObject = CreateJsonObject();

        if (values != null)
        {
            foreach (var i in values)
            {
                androidJavaObject.Call<AndroidJavaObject>("put", i.Key, (i.Value).ToString()).Dispose();
            }
        }

        return androidJavaObject;
    }

    public int dpToPx(float dp)
    {
        return androidToUnityHelper.CallStatic<int>("dpToPx", SingletonTemplate<Activity>.Instance.context, dp);
    }

    public int pxToDp(float px)
    {
        return androidToUnityHelper.CallStatic<int>("pxToDp", SingletonTemplate<Activity>.Instance.context, px);
    }
}
