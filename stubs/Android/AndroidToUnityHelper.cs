// Stand-in for the game's Java helper com.unity3d.player.AndroidToUnityHelper (AppLog init, JSON
// objects, objects by class name, dp/px at a fixed density) and for org.json.JSONObject.
using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json;
using UnityEngine;

namespace Android
{
    [JavaClass("com.unity3d.player.AndroidToUnityHelper")]
    public static class AndroidToUnityHelper
    {
        public const float Density = 3f;
        public static string AppLogAppId, AppLogChannel;

        public static void InitAppLogConfig(object context, string appId, string channel)
        {
            AppLogAppId = appId;
            AppLogChannel = channel;
        }

        public static JSONObject CreateJsonObject() => new JSONObject();

        // Java's Class.forName(name).newInstance(), over the Java classes stood in for here.
        public static object CreateObject(string className)
        {
            foreach (var type in typeof(AndroidToUnityHelper).Assembly.GetTypes())
                foreach (var a in type.GetCustomAttributesData())
                    if (a.AttributeType == typeof(JavaClassAttribute) && (string)a.ConstructorArguments[0].Value == className)
                        return Activator.CreateInstance(type);
            throw new TypeLoadException("ClassNotFoundException: " + className);
        }

        public static int dpToPx(object context, float dp) => (int)(dp * Density);
        public static int pxToDp(object context, float px) => (int)(px / Density);
    }

    [JavaClass("org.json.JSONObject")]
    public class JSONObject
    {
        public readonly Dictionary<string, object> Values = new Dictionary<string, object>();

        public JSONObject put(string key, object value)
        {
            Values[key] = value;
            return this;
        }

        // A missing key throws, as org.json does.
        public object get(string key) => Values[key];

        public string getString(string key) =>
            get(key) is bool b ? (b ? "true" : "false") : Convert.ToString(get(key), CultureInfo.InvariantCulture);

        public override string ToString() => JsonConvert.SerializeObject(Values);
    }
}
