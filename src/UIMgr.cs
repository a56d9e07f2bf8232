/*
 * Creates, caches, shows, hides and destroys panel prefab objects, one per UIType.Path in dic_UI.
 * On first request, GetSingleUI instantiates the prefab under uiCanvas and moves it under
 * popupCanvas or warnCanvas when its UIControl says so. Afterwards it returns the cached object.
 * ShowUI, HideUI and DestroyUI do nothing for a path that was never created.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI管理器 （创建UI对象 、删除UI对象、对UI对象的显示和隐藏）
/// </summary>
public class UIMgr : Single<UIMgr>
{
    public Canvas canvas;
    public Camera camera;
    public Canvas uiCanvas;
    public Canvas popupCanvas;
    public Canvas warnCanvas;
    Dictionary<string, GameObject> dic_UI;

    public override void Init()
    {
        base.Init();
        // The dictionary exists only after Init, which Single.Awake runs for the first instance.
        dic_UI = new Dictionary<string, GameObject>();
    }

    public void ShowUI(UIType type)
    {
        if (dic_UI.ContainsKey(type.Path))
        {
            dic_UI[type.Path].gameObject.SetActive(true);
        }
    }


    /// <summary>
    /// 创建面板  如果这个面板没有创建就创建 并存储 如果创建直接返回这个面板 
    /// </summary>
    public GameObject GetSingleUI(UIType type)
    {
        //当有些面板 在面板字典中 直接返回
        if (dic_UI.ContainsKey(type.Path))
        {
            return dic_UI[type.Path];
        }
        //不在字典中 加载资源创建面板对象
        GameObject go = GameObject.Instantiate(AssetsLoader.LoadPrefabs<GameObject>(type.Path), uiCanvas.transform);
        UIControl control = go.GetComponent<UIControl>();
        //判断 UI预设体上是有 UIControl组件 用于类型的初始化挂在相应的 padant 

        if (control != null)
        {
            if (control.uiType == EUIType.Pupop)
            {
                // Assigning transform.parent keeps the object's world position rather than its
                // local layout.
                go.transform.parent = popupCanvas.transform;
            }
            if (control.uiType == EUIType.Warn)
            {
                go.transform.parent = warnCanvas.transform;
            }
        }
        // Renaming to type.Name drops the default (Clone) suffix.
        go.name = type.Name;
        //改该面板对象  进行存储
        dic_UI.Add(type.Path, go);

        return go;
    }

    /// <summary>
    /// 删除面板 并移除字典里的缓存
    /// </summary>
    public void DestroyUI(UIType type)
    {
        if (dic_UI.ContainsKey(type.Path))
        {
            GameObject.Destroy(dic_UI[type.Path]);
            dic_UI.Remove(type.Path);
        }
    }

    /// <summary>
    /// 隐藏面板
    /// </summary>
    public void HideUI(UIType type)
    {
        if (dic_UI.ContainsKey(type.Path))
        {
            dic_UI[type.Path].gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Plain instantiation, with no caching in dic_UI.
    /// </summary>
    public GameObject CreateUI(GameObject gameObject, Transform transform)
    {
        return GameObject.Instantiate(gameObject, transform);
    }
}
