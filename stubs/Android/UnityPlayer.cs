// Stand-in for Unity's Android player class com.unity3d.player.UnityPlayer (its static
// currentActivity) and for android.app.Activity (runOnUiThread runs the runnable at once).
using UnityEngine;

namespace Android
{
    [JavaClass("com.unity3d.player.UnityPlayer")]
    public class UnityPlayer
    {
        public static readonly Activity currentActivity = new Activity();
    }

    [JavaClass("android.app.Activity")]
    public class Activity
    {
        public void runOnUiThread(AndroidJavaRunnable runnable) => runnable();
    }
}
