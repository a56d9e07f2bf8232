/*
 * Receives string messages from a Java listener interface and forwards each one to callback by
 * pushing a MainThreadTask onto TaskQueue.
 */
using UnityEngine;

/// <summary>
/// 用于数美监控
/// </summary>
public class ShuziNativeListener : AndroidJavaProxy
{
    public System.Action<string> callback;
    public ShuziNativeListener(System.Action<string> cb) : base("cn.shuzilm.core.Listener")
    {
        callback = cb;
    }

    //数美 android 监控回调方法
    public void handler(string msg)
    {
        SingletonTemplate<TaskQueue>.Instance.PushTask(new MainThreadTask(() =>
        {
            callback?.Invoke(msg);
        }));
    }
}
