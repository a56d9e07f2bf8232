/*
 * A static event-tracking facade. Only the two Track overloads forward anything, to
 * PRITEVIKNative.SSTrack; every other member returns without effect, and isflush is not read
 * anywhere.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
//数数统计
public static class TaAPIHelper
{

    public static void BeginTrack(string eventName)
    {
    }

    public static void EndTrack(string eventName)
    {
    }

    public static void Track(string eventName, bool isflush = false)
    {
        // Sends the event with null properties; unlike the other overload, any exception thrown
        // here reaches the caller.
        PRITEVIKNative.Instance.SSTrack(eventName,null);
    }

    public static void Track(string eventName, Dictionary<string, object> properties, bool isflush = false)
    {
        try
        {
            // The dictionary is converted to a Java object first. A failure in either step is
            // caught and logged with only its stack trace, not its message, and the call returns
            // normally.
            AndroidJavaObject properties_jjobj = AndroidToUnityHelperNative.Instance.CreateJsonObject(properties);
            PRITEVIKNative.Instance.SSTrack(eventName, properties_jjobj);
        }
        catch (System.Exception exception)
        {
            Debug.LogError("埋点失败:" + exception.StackTrace);
        }
    }

    public static void UserSet(string name, object value, bool isflush = false)
    {
    }

    public static void UserSet(Dictionary<string, object> userMap, bool isflush = false)
    {
    }

    public static void UserAdd(Dictionary<string, object> userMap, bool isflush = false)
    {
    }

    public static void UserAdd(string name, object value, bool isflush = false)
    {
    }

    public static void UserSetOnce(Dictionary<string, object> userMap, bool isflush = false)
    {
    }

    public static void UserSetOnce(string name, object value, bool isflush = false)
    {
    }

    public static void UserUnset(string name)
    {
    }

    public static void UserUnset(List<string> listProps)
    {
    }

    public static void SetSuperProperties(Dictionary<string, object> superProperties, bool isflush = false)
    {
    }

    public static void SetSuperProperties(string key, object value, bool isflush = false)
    {
    }

    public static void UnsetSuperProperty(string key)
    {
    }
}
