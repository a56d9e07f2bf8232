/*
 * Stores serializable objects as JSON strings in PlayerPrefs under caller-chosen keys. Reading a
 * key with nothing stored returns a fresh default object.
 */
using UnityEngine;

public class LocalStore : SingletonTemplate<LocalStore>
{
    public override void Init()
    {
        base.Init();
    }

    /// <summary>
    /// 设置并保存对象类型
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="key"></param>
    /// <param name="t"></param>
    public void SetAnyData<T>(string key, T t) where T : new()
    {
        // JsonUtility writes only fields it can serialize; a top-level primitive or array gives no
        // usable data.
        string s = JsonUtility.ToJson(t);
        PlayerPrefs.SetString(key, s);
        // Writes to disk now instead of waiting for the application to quit.
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 获取可序列化对象类型
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="key"></param>
    /// <returns></returns>
    public T GetAnyData<T>(string key) where T : new()
    {
        string s = PlayerPrefs.GetString(key);
        // A missing key yields an empty string, so the new() constraint supplies the default.
        if (!string.IsNullOrEmpty(s))
        {
            return JsonUtility.FromJson<T>(s);
        }
        return new T();
    }

    public void ClearData(string key)
    {
        PlayerPrefs.DeleteKey(key);
    }
}
