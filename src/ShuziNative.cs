/*
 * A thin wrapper over static methods of the Android Java class named in Init. Init runs the first
 * time Instance is read, so the class handle exists before any call. Each call passes the activity
 * context first, and the argument list sent decides which Java overload runs.
 */
using UnityEngine;

public class ShuziNative : SingletonTemplate<ShuziNative>
{
    public AndroidJavaClass Shuzi;

    public override void Init()
    {
        base.Init();
        Shuzi = new AndroidJavaClass("cn.shuzilm.core.Main");
    }

    public void ShuZiInit(Activity activity,string appId)
    {
        Shuzi.CallStatic("init", new object[]
            {
                activity.context,
                appId,
            });
    }
    public AndroidJavaObject getQueryID(Activity activity, string channel, string message
           , int flag, ShuziNativeListener listener)
    {
        return Shuzi.CallStatic<AndroidJavaObject>("getQueryID", new object[]
            {
              activity.context,
              channel,
              message,
              flag,
              listener,
            });

    }

    public string getQueryID(Activity activity, string channel, string message)
    {
        return Shuzi.CallStatic<string>("getQueryID", new object[]
           {
              activity.context,
              channel,
              message,
           });
    }
}
