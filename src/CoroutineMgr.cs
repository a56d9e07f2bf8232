/*
 * Tracks started coroutines in per-EWorkType lists so a whole group can be stopped at once.
 * StartCoroutine runs the enumerator through the inherited StartCoroutine and files the returned
 * handle under its type. StopCoroutine(type, handle) and ClearCoroutines stop handles and drop
 * them from the grouping, and UnInit stops every group. The lists only shrink through those calls.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 协程管理
/// </summary>
public class CoroutineMgr : Single<CoroutineMgr>
{

    //用dic 储存每一个类型分类的协程
    public Dictionary<EWorkType, List<Coroutine>> dic = new Dictionary<EWorkType, List<Coroutine>>();


    public override void UnInit()
    {
        base.UnInit();
        Clear();
    }


    public Coroutine StartCoroutine(EWorkType type, IEnumerator enumerator)
    {
        Coroutine coroutine = this.StartCoroutine(enumerator);
        GetCoroutineList(type).Add(coroutine);
        return coroutine;
    }

    public void StopCoroutine(EWorkType type, Coroutine coroutine)
    {
        if (coroutine == null)
        {
            return;
        }

        this.StopCoroutine(coroutine);
        GetCoroutineList(type).Remove(coroutine);
    }

    /// <summary>
    /// Creates the list on first use, so every lookup yields a list, even for a type that was never
    /// started.
    /// </summary>
    private List<Coroutine> GetCoroutineList(EWorkType type)
    {
        if (!dic.ContainsKey(type))
        {
            dic.Add(type, new List<Coroutine>());
        }

        return dic[type];
    }

    public void ClearCoroutines(EWorkType type)
    {
        List<Coroutine> coroutineList = GetCoroutineList(type);
        foreach (Coroutine coroutine in coroutineList)
        {
            if (coroutine != null)
            {
                StopCoroutine(coroutine);
            }
        }

        //清空分类中的协程列表
        dic.Remove(type);
    }

    public void Clear()
    {
        // Keys are copied first because ClearCoroutines removes entries from dic, and removing
        // entries while iterating the live key collection would break the loop.
        foreach (var key in new List<EWorkType>(dic.Keys))
        {
            ClearCoroutines(key);
        }
    }
}
