/*
 * Persists objects as JSON strings in PlayerPrefs, either under the fixed key sdklocal or under a
 * key the caller passes, and saves to disk after each write. Reads return a new default instance
 * when the key is missing or holds an empty string, so an absent key never yields null.
 */
using LitJson;
using UnityEngine;

public class SdkLocalCacal : SingletonTemplate<SdkLocalCacal>
{
    private const string sdkLocalKey = "sdklocal";

    public override void Init()
    {
        base.Init();
    }
    public void SetSdkData(SdkDataSet sdkDataSet)
    {
        string itemJsonCache = JsonUtility.ToJson(sdkDataSet);
        PlayerPrefs.SetString(sdkLocalKey, itemJsonCache);
        PlayerPrefs.Save();
    }
    public void SetAnyData<T>(T t) where T : new()
    {
        string itemJsonCache = JsonUtility.ToJson(t);
        PlayerPrefs.SetString(sdkLocalKey, itemJsonCache);
        PlayerPrefs.Save();
    }
    public T GetAnyData<T>() where T : new()
    {
        string itemJsonCache = PlayerPrefs.GetString(sdkLocalKey);
        if (!string.IsNullOrEmpty(itemJsonCache))
        {
            // JsonUtility restores only public or serialized fields, so properties of T keep their
            // default values.
            return JsonUtility.FromJson<T>(itemJsonCache);
        }

        return new T();
    }

    public void SetAnyData<T>(string key, T t) where T : new()
    {
        string itemJsonCache = JsonUtility.ToJson(t);
        PlayerPrefs.SetString(key, itemJsonCache);
        PlayerPrefs.Save();
    }
    public T GetAnyData<T>(string key) where T : new()
    {
        string itemJsonCache = PlayerPrefs.GetString(key);
        if (!string.IsNullOrEmpty(itemJsonCache))
        {
            return JsonUtility.FromJson<T>(itemJsonCache);
        }

        return new T();
    }

    public void ClearData(string key)
    {
        PlayerPrefs.DeleteKey(key);
    }

    public void ClearSdkData()
    {
        PlayerPrefs.DeleteKey(sdkLocalKey);
    }
    public SdkDataSet GetSdkData()
    {
        string itemJsonCache = PlayerPrefs.GetString(sdkLocalKey);
        if (!string.IsNullOrEmpty(itemJsonCache))
        {
            return JsonUtility.FromJson<SdkDataSet>(itemJsonCache);
        }

        return new SdkDataSet();
    }


}
