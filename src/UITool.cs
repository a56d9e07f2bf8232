/*
 * Finds components by object name within the panel given at construction, searching the panel and
 * every descendant, inactive ones included. The first exact name match gets the component added if
 * it is missing. With no match it logs a warning and returns null.
 */
using UnityEngine;

/// <summary>
/// 面板工具 按名字查找面板上的组件
/// </summary>
public class UITool
{
    GameObject activePanel;

    public UITool(GameObject panel)
    {
        activePanel = panel;
    }

    /// <summary>
    /// 在面板及其所有子物体（包括隐藏的）中按名字找到物体 获取组件 没有就添加
    /// </summary>
    public T GetOrAddComponentInChildren<T>(string name) where T : Component
    {
        foreach (Transform item in activePanel.GetComponentsInChildren<Transform>(true))
        {
            if (item.name == name)
            {
                T component = item.GetComponent<T>();
                if (component == null)
                {
                    component = item.gameObject.AddComponent<T>();
                }
                return component;
            }
        }
        Debug.LogWarning(activePanel.name + "上没有找到" + name);
        return null;
    }
}
