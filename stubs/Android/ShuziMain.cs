// Stand-in for the Shuzi device-id SDK's cn.shuzilm.core.Main: init, and getQueryID (returned, or
// also handed to a cn.shuzilm.core.Listener's handler). One stable id per run.
using System;
using UnityEngine;

namespace Android
{
    [JavaClass("cn.shuzilm.core.Main")]
    public static class ShuziMain
    {
        public static readonly string QueryId = "DU" + Guid.NewGuid().ToString("N").ToUpperInvariant();
        public static string AppId;

        public static void init(object context, string appId) => AppId = appId;

        public static string getQueryID(object context, string channel, string message) => QueryId;

        public static string getQueryID(object context, string channel, string message, int flag, AndroidJavaProxy listener)
        {
            listener?.Invoke("handler", new object[] { QueryId });
            return QueryId;
        }
    }
}
