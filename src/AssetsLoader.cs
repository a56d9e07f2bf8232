/*
 * Loads assets from Resources through a static cache keyed by path, so repeated requests for one
 * path return the same object. Unload calls release the asset and drop its cache entry. Type-based
 * overloads build the path as prefab root, then the type's folder, then the name.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class AssetsLoader
{
    
    /// <summary>
    /// 只缓存prefabs
    /// </summary>
    static Dictionary<string, Object> assetsDic = new Dictionary<string, Object>();

    /// <summary>
    /// 从Resources文件夹加载预设
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="path">Prefabs/type/name</param>
    /// <returns></returns>
    public static T LoadPrefabs<T>(EAssetType type,string name) where T : Object
    {
        // For (Login, "Panel") this gives Prefabs/UI/Login/Panel, joined with the platform
        // separator; a type missing from assetsPaths throws KeyNotFoundException.
        string path = Path.Combine(AssetsConst.prefabRoot, AssetsConst.assetsPaths[type], name);
        return LoadPrefabs<T>(path);
    }

    /// <summary>
    /// 从Resources文件夹加载预设
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="path">Prefabs/type/name</param>
    /// <returns></returns>
    public static T LoadPrefabs<T>(string path) where T : Object
    {
        if (assetsDic.ContainsKey(path))
        {
            // The cached object is cast with as, so asking for a type it is not returns null.
            return assetsDic[path] as T;
        }
        T res = Resources.Load<T>(path);
        assetsDic.Add(path, res);
        return res;
    }

    public static void UnLoadPrefabs(string path)
    {
        if (assetsDic.ContainsKey(path))
        {
            // Paths never loaded or already unloaded are ignored.
            Resources.UnloadAsset(assetsDic[path]);
            assetsDic.Remove(path);
        }
    }

    public static void UnLoadPrefabs(EAssetType type, string name)
    {
        string path = Path.Combine(AssetsConst.prefabRoot, AssetsConst.assetsPaths[type], name);
        UnLoadPrefabs(path);
    }

    public static void UnLoadAll()
    {
        // Every cached object is released before the cache is emptied.
        foreach (var item in assetsDic)
        {
            Resources.UnloadAsset(item.Value);
        }
        assetsDic.Clear();
    }

}
