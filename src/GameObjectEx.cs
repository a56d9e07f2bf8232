/*
 * Extension helpers for null checks, activation, child cleanup, stopping tweens and coroutines, UI
 * bounds, and single-listener UI events.
 */
using System;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using DG.Tweening;

public static class GameObjectEx
{
    //为空值就直接不往下执行了
    public static bool IsNull(params object[] list)
    {
        // Items are compared as plain objects, so a destroyed Unity object still counts as
        // non-null; passing no arguments returns false.
        foreach (var item in list)
        {
            if (item == null) return true;
        }
        return false;
    }

    /// <summary>
    /// 设置物体激活
    /// </summary>
    /// <param name="go"></param>
    /// <param name="b"></param>
    public static void SetActiveEx(this Component go, bool b)
    {
        // The Unity null check also skips destroyed components.
        if (go != null)
        {
            go.gameObject.SetActive(b);
        }
    }

    public static bool GetActiveEx(this Component go)
    {
        if (go == null) return false;
        // activeSelf ignores whether a parent is inactive.
        return go.gameObject.activeSelf;
    }
    public static RectTransform rectTransform(this Component cp)
    {
        // Returns null when the transform is not a RectTransform.
        return cp.transform as RectTransform;
    }

    public static void StopAllCoroutines(this GameObject go)
    {
        // Only the first MonoBehaviour found on the object has its coroutines stopped.
        UnityEngine.MonoBehaviour monoBehaviour = go.GetComponent<UnityEngine.MonoBehaviour>();
        if (monoBehaviour != null)
        {
            monoBehaviour.StopAllCoroutines();
        }
    }

    public static void StopDoTween(this GameObject go)
    {
        // Kills tweens that target the transform of each direct child and of the object itself;
        // tweens on deeper descendants or on other targets keep running.
        for(int i = 0; i < go.transform.childCount; i++)
        {
            go.transform.GetChild(i).DOKill();
        }
        go.transform.DOKill();
    }

    // 设置父物体
    public static void SetParent(this GameObject go, Transform parent)
    {
        go.transform.SetParent(parent);
    }
    // 删除所有子物体
    public static void RemoveChild(this Transform transform)
    {
        // Destroy is deferred to the end of the frame, so childCount stays fixed during the loop
        // and each direct child is removed.
        for (int i=0;i< transform.childCount;i++)
        {
            UnityEngine.Object.Destroy(transform.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// 获得四角坐标
    /// 左上 左下 右上 右下
    /// </summary>
    /// <param name="go"></param>
    /// <returns></returns>
    public static UnityEngine.Vector4 GetWorldCorners(this GameObject go)
    {
        // 获得UI的四角坐标
        RectTransform transform = go.GetComponent<RectTransform>();
        if (transform == null)
        {
            return UnityEngine.Vector4.zero;
        }
        UnityEngine.Vector3[] v3 = new UnityEngine.Vector3[4];
        transform.GetWorldCorners(v3);
        // Unity lists the corners bottom-left, top-left, top-right, bottom-right, so the result is
        // (left, bottom, right, top), taken from corners 0 and 2.
        float minX = v3[0].x;
        float minY = v3[0].y;
        float maxX = v3[2].x;
        float maxY = v3[2].y;

        return new UnityEngine.Vector4(minX, minY, maxX, maxY);
    }

    public static void AddListener(this Button btn, UnityAction action)
    {
        // Clearing first leaves this as the only script-added listener; RemoveAllListeners does
        // not remove listeners set in the Inspector.
        btn.onClick.RemoveAllListeners();
        btn.onClick.AddListener(action);
    }

    public static void AddListener(this Toggle btn, UnityAction<bool> action)
    {
        btn.onValueChanged.RemoveAllListeners();
        btn.onValueChanged.AddListener(action);
    }


    public static void DelChildren(this Transform transform)
    {
        for (int i = 0; i < transform.childCount; i++)
        {
            UnityEngine.Object.Destroy(transform.GetChild(i).gameObject);
        }
    }
}
