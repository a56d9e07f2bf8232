/*
 * Central static registry of events: named game events as fixed fields, plus one single-argument
 * event per message class, created on first use. Every event adds itself to IResease.eventList
 * when constructed. ClearAllEvent therefore clears listeners on all of them, while
 * ClearAllSprotoEvent clears only the per-type ones. Both keep the event objects, so later
 * registrations still work.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventManager
{
    public static FEvent<int, string> OnNetProtocolError = new FEvent<int, string>();

    public static FEvent OnCallUpsetWord = new FEvent();
    public static FEvent OnNextLevel = new FEvent();
    public static FEvent OnGamePass = new FEvent();
    public static FEvent<string> OnChangeTile = new FEvent<string>();
    public static FEvent<string> OnChangeContent = new FEvent<string>();

    public static FEvent<float,bool> OnSendCompleteWord = new FEvent<float, bool>();

    public static FEvent OnCostPhyscial = new FEvent();

    public static FEvent OnCreateOneRedPacket = new FEvent();
    public static FEvent OnRedPackeGameBeClicked = new FEvent();
    public static FEvent OnCommonCashPanelOver = new FEvent();
    
    /// <summary>
    /// Keyed by message class; each value is the FEvent&lt;ST&gt; for that same type, which the
    /// as-cast in CreateSprotoEvent relies on.
    /// </summary>
    static Dictionary<Type, IResease> sprotoEventList = new Dictionary<Type, IResease>();

    /// <summary>
    /// Returns the stored event for ST or creates and stores one, so broadcast, register and
    /// unregister share one instance per type.
    /// </summary>
    public static FEvent<ST> CreateSprotoEvent<ST>() where ST : class
    {
        if (sprotoEventList.ContainsKey(typeof(ST)))
        {
            return sprotoEventList[typeof(ST)] as FEvent<ST>;
        }

        FEvent<ST> e = new FEvent<ST>();
        sprotoEventList.Add(typeof(ST), e);
        return e;
    }
    
    /// <summary>
    /// Broadcasting a type with no listeners still creates its event; listeners run synchronously
    /// before this returns.
    /// </summary>
    public static void SprotoBroadcastMessage<ST>(ST st) where ST :class
    {
        FEvent<ST> e = CreateSprotoEvent<ST>();
        e.BroadcastMessage(st);
    }
    
    /// <summary>
    /// 监听
    /// </summary>
    /// <param name="action"></param>
    public static void RegSprotoEvent<ST>(Action<ST> action) where ST :class
    {
        FEvent<ST> e = CreateSprotoEvent<ST>();
        e.AddEventListener(action);
    }
    
    /// <summary>
    /// 取消监听
    /// </summary>
    /// <param name="action"></param>
    public static void UnRegSprotoEvent<ST>(Action<ST> action) where ST :class
    {
        // Unregistering a type never seen creates an empty event for it.
        FEvent<ST> e = CreateSprotoEvent<ST>();
        e.RemoveListener(action);
    }

    public static void ClearAllSprotoEvent()
    {
        foreach (var item in sprotoEventList)
        {
            item.Value.RemoveAllListeners();
        }
    }

    /// <summary>
    /// Also covers the per-type events, since their constructors added them to the same list.
    /// </summary>
    public static void ClearAllEvent()
    {
        foreach (var item in IResease.eventList)
        {
            item.RemoveAllListeners();
        }
    }
}
