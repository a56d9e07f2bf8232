/*
 * Coroutine helpers that send GET and POST requests to one fixed server, attaching every header in
 * NetDataManager.httpHeaderDic, and turn the JSON reply into a typed object with LitJson. The
 * plain variants map the whole body to T; the Ex variants expect an envelope whose status field
 * must read 200 before its data field is mapped, and otherwise broadcast the status and message on
 * EventManager.OnNetProtocolError. On success the callback runs first, then the object is
 * broadcast through EventManager.SprotoBroadcastMessage; transport failures and empty bodies go to
 * the optional fail action. Callers start them through CoroutineMgr.
 */
using LitJson;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.Networking;
 

public class NetTools
{
    public const string uri = "game-server.example";
    public static bool IsSuccess(UnityWebRequest request)
    {   
        // Debug builds check the HTTP and network error flags; other builds treat any non-empty
        // error string as failure.
        if (Debug.isDebugBuild)
        {
            return !request.isHttpError && !request.isNetworkError;  
        }
        else
        {
            return string.IsNullOrEmpty(request.error);
        }
    }

    public static IEnumerator HttpPostConnect<T>(string url, string postJson, Action<T> callback, Action<string> FailAction = null) where T : class
    {
        // url is a path such as /new_phrase/live_power appended to the fixed base.
        string _url = "https://game-server.example" + url;
        Debug.Log("_url:  " + _url);
        //注意我传入的参数需要先转化为json  
        using (UnityWebRequest request = UnityWebRequest.Post(_url, "POST"))
        {
            // The body set by Post is replaced by a raw upload handler carrying the UTF-8 JSON;
            // Content-Type comes from the header dictionary.
            byte[] bytes = Encoding.UTF8.GetBytes(postJson);
            request.uploadHandler = new UploadHandlerRaw(bytes);

            // Headers are read when the coroutine reaches this line, so requests started after
            // login carry userId and Authorization.
            SetHttpHeader(request, SingletonTemplate<NetDataManager>.Instance.httpHeaderDic);

            // Suspends the coroutine until the request completes; the using block disposes the
            // request afterwards, including after yield break.
            yield return request.SendWebRequest();

            if (request.isDone && IsSuccess(request))
            {
                string receiveContent = request.downloadHandler.text;
                // An empty body counts as failure even after a successful status; in non-debug
                // builds IsSuccess already required error to be empty, so the fail action receives
                // an empty or null message.
                if (string.IsNullOrEmpty(receiveContent))
                {
                    Debug.Log("啥也没有");
                    FailAction?.Invoke(request.error);
                    yield break;
                }

                Debug.Log("接受内容：" + receiveContent + "发接受类型：" + url);
                // JsonMapper throws on malformed JSON, which would end the coroutine before the
                // callback or broadcast.
                T data = JsonMapper.ToObject<T>(receiveContent);  //把json转化为class  
                if (callback != null)
                    callback(data);
                EventManager.SprotoBroadcastMessage<T>(data);

            }
            else
            {
                if (FailAction != null)
                {
                    FailAction(request.error);
                }
                Debug.Log("连接失败:" + url);
            }
        }
    }

    public static void SetHttpHeader(UnityWebRequest request,Dictionary<string,string> configs)
    {
        foreach (var item in configs)
        {
            request.SetRequestHeader(item.Key, item.Value);
        }
    }

    public static IEnumerator HttpPostConnect<T1, T2>(string url, T1 postJson, Action<T2> callback, Action<string> failAction = null) where T2 : class
    {
        // Not an iterator, so JsonUtility serializes postJson at once when called, while the inner
        // request waits until the coroutine starts; JsonUtility writes public fields and LitJson
        // reads the reply.
        string json = JsonUtility.ToJson(postJson);
        return HttpPostConnect<T2>(url, json, callback, failAction);
    }

    public static IEnumerator HttpPostConnectEx<T1, T2>(string url, T1 postJson, Action<T2> callback, Action<string> failAction = null) where T2 : class
    {
        string json = JsonUtility.ToJson(postJson);
        return HttpPostConnectEx<T2>(url, json, callback, failAction);

    }
    public static IEnumerator HttpGetConnect<T>(string url, Action<T> callback, Action<string> FailAction = null) where T : class
    {
        string _url = "https://game-server.example" + url;
        Debug.Log("_url:" + _url);
        using (UnityWebRequest request = UnityWebRequest.Get(_url))
        {
            SetHttpHeader(request, SingletonTemplate<NetDataManager>.Instance.httpHeaderDic);
            yield return request.SendWebRequest();
            if (request.isDone && IsSuccess(request))
            {
                string receiveContent = request.downloadHandler.text;
                if (string.IsNullOrEmpty(receiveContent))
                {
                    Debug.Log("啥也没有");
                    FailAction?.Invoke(request.error);
                    yield break;
                }

                Debug.Log("receiveContent： " + receiveContent);
                T data = JsonMapper.ToObject<T>(receiveContent);  //把json转化为class  
                if (callback != null)
                    callback(data);
                EventManager.SprotoBroadcastMessage<T>(data);
            }
            else
            {
                if (FailAction != null)
                {
                    FailAction(request.error);
                }
                Debug.Log("连接失败:" + url);
            }
        }
    }

    public static IEnumerator HttpPostConnectEx<T>(string url, string postJson, Action<T> callback, Action<string> FailAction = null) where T : class
    {
        string _url = "https://game-server.example" + url;
        Debug.Log("_url:  " + _url);
        //注意我传入的参数需要先转化为json  
        using (UnityWebRequest request = UnityWebRequest.Post(_url, "POST"))
        {
            byte[] bytes = Encoding.UTF8.GetBytes(postJson);
            request.uploadHandler = new UploadHandlerRaw(bytes);
            SetHttpHeader(request, SingletonTemplate<NetDataManager>.Instance.httpHeaderDic);
            yield return request.SendWebRequest();
            if (request.isDone && IsSuccess(request))
            {
                string receiveContent = request.downloadHandler.text;
                if (string.IsNullOrEmpty(receiveContent))
                {
                    Debug.Log("啥也没有");
                    FailAction?.Invoke(request.error);
                    yield break;
                }

                Debug.Log("发接受类型：" + url);

                // Parses the reply into a JsonData tree so status can be checked before only data
                // is mapped to T.
                JsonData tempJson = JsonMapper.ToObject(receiveContent); //!把返回数据做一次解析

                // status is compared as text, so both numeric 200 and the string "200" match; any
                // other value skips the callback and the fail action alike.
                if (tempJson["status"].ToString() == "200")
                {
                    T data = JsonMapper.ToObject<T>(tempJson["data"].ToJson());  //把json转化为class  
                    if (callback != null)
                        callback(data);
                    EventManager.SprotoBroadcastMessage<T>(data);
                }
                else
                {
                    // int.Parse throws if status is not numeric text, and the message field must
                    // be a JSON string for the cast.
                    EventManager.OnNetProtocolError.BroadcastMessage(int.Parse(tempJson["status"].ToString()), (string)tempJson["message"]);
                }

            }
            else
            {
                if (FailAction != null)
                {
                    FailAction(request.error);
                }
                Debug.Log("连接失败:" + url);
            }
        }
    }

    /// <summary>
    /// Same envelope handling as the POST variant, with an error log naming the path before the
    /// protocol-error broadcast.
    /// </summary>
    public static IEnumerator HttpGetConnectEx<T>(string url, Action<T> callback, Action<string> FailAction = null) where T : class
    {
        string _url = "https://game-server.example" + url;
        Debug.Log("_url:" + _url);
        using (UnityWebRequest request = UnityWebRequest.Get(_url))
        {
            SetHttpHeader(request, SingletonTemplate<NetDataManager>.Instance.httpHeaderDic);
            yield return request.SendWebRequest();
            if (request.isDone && IsSuccess(request))
            {
                string receiveContent = request.downloadHandler.text;
                if (string.IsNullOrEmpty(receiveContent))
                {
                    Debug.Log("啥也没有");
                    FailAction?.Invoke(request.error);
                    yield break;
                }

                Debug.Log("receiveContent： " + receiveContent);


                JsonData tempJson = JsonMapper.ToObject(receiveContent); //!把返回数据做一次解析

                if (tempJson["status"].ToString() == "200")
                {
                    T data = JsonMapper.ToObject<T>(tempJson["data"].ToJson());  //把json转化为class  

                    if (callback != null)
                        callback(data);
                    EventManager.SprotoBroadcastMessage<T>(data);
                }

                else
                {
                    Debug.LogError(string.Format("协议接口:{0} 错误!", url));
                    EventManager.OnNetProtocolError.BroadcastMessage(int.Parse(tempJson["status"].ToString()), (string)tempJson["message"]);
                }

            }
            else
            {
                if (FailAction != null)
                {
                    FailAction(request.error);
                }
                Debug.Log("连接失败:" + url);
            }
        }
    }
}
