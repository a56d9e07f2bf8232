/*
 * Typed events built on a multicast delegate, one class for each arity from zero to four
 * arguments. Listeners are combined with += and removed with -=. Broadcast invokes them in the
 * order added and does nothing when none are attached. Register adds a listener and returns an
 * EventHelper holding this event and the delegate. A caller can undo the registration later
 * through the abstract Resease without knowing the argument types.
 */
using System;
using UnityEngine;

public class FEvent<T> : IResease
{
    /// <summary>
    /// Null while no listener is attached, and null again once the last one is removed.
    /// </summary>
    Action<T> _action;

    public void BroadcastMessage(T t)
    {
        _action?.Invoke(t);
    }

    public void AddEventListener(Action<T> action)
    {
        // Adding the same delegate twice makes it run twice per broadcast; each removal takes out
        // one occurrence, the most recently added.
        _action += action;
    }

    public void RemoveListener(Action<T> action)
    {
        _action -= action;
    }

    /// <summary>
    /// Drops every listener at once; the event remains in IResease.eventList and can take new
    /// listeners.
    /// </summary>
    public override void RemoveAllListeners()
    {
        _action = null;
    }

    /// <summary>
    /// The helper keeps the exact delegate instance. This matters for lambdas: a lambda written
    /// again elsewhere is a different delegate and would not be removed.
    /// </summary>
    public EventHelper Register(Action<T> action)
    {
        AddEventListener(action);
        EventHelper helper = new EventHelper();
        helper.obj = this;
        helper.func = action;

        return helper;
    }
    
    
    /// <summary>
    /// func is cast with as; a delegate of another type becomes null, and removing null leaves the
    /// listeners unchanged.
    /// </summary>
    public override void Resease(object func)
    {
        RemoveListener(func as Action<T>);
    }
}

/// <summary>
/// Same pattern as the one-argument event, with two arguments.
/// </summary>
public class FEvent<T, T1> : IResease
{
    Action<T, T1> _action;

    public void BroadcastMessage(T t, T1 t1)
    {
        _action?.Invoke(t, t1);
    }

    public void AddEventListener(Action<T, T1> action)
    {
        _action += action;
    }

    public void RemoveListener(Action<T, T1> action)
    {
        _action -= action;
    }

    public override void RemoveAllListeners()
    {
        _action = null;
    }

    public EventHelper Register(Action<T,T1> action)
    {
        AddEventListener(action);
        EventHelper helper = new EventHelper();
        helper.obj = this;
        helper.func = action;

        return helper;
    }
    
    
    public override void Resease(object func)
    {
        RemoveListener(func as Action<T,T1>);
    }
}

/// <summary>
/// Same pattern with three arguments.
/// </summary>
public class FEvent<T, T1, T2> : IResease
{
    Action<T, T1, T2> _action;

    public void BroadcastMessage(T t, T1 t1, T2 t2)
    {
        _action?.Invoke(t, t1, t2);
    }

    public void AddEventListener(Action<T, T1, T2> action)
    {
        _action += action;
    }

    public void RemoveListener(Action<T, T1, T2> action)
    {
        _action -= action;
    }

    public override void RemoveAllListeners()
    {
        _action = null;
    }

    public EventHelper Register(Action<T,T1,T2> action)
    {
        AddEventListener(action);
        EventHelper helper = new EventHelper();
        helper.obj = this;
        helper.func = action;

        return helper;
    }
    
    
    public override void Resease(object func)
    {
        RemoveListener(func as Action<T,T1,T2>);
    }
}

/// <summary>
/// Same pattern with four arguments.
/// </summary>
public class FEvent<T, T1, T2, T3> : IResease
{
    Action<T, T1, T2,T3> _action;

    public void BroadcastMessage(T t, T1 t1, T2 t2, T3 t3)
    {
        _action?.Invoke(t, t1, t2, t3);
    }

    public void AddEventListener(Action<T, T1, T2,T3> action)
    {
        _action += action;
    }

    public void RemoveListener(Action<T, T1, T2,T3> action)
    {
        _action -= action;
    }

    public override void RemoveAllListeners()
    {
        _action = null;
    }

    public EventHelper Register(Action<T,T1,T2,T3> action)
    {
        AddEventListener(action);
        EventHelper helper = new EventHelper();
        helper.obj = this;
        helper.func = action;

        return helper;
    }
    
    
    public override void Resease(object func)
    {
        RemoveListener(func as Action<T,T1,T2,T3>);
    }
}

/// <summary>
/// Argument-free variant, used for the plain notifications in EventManager.
/// </summary>
public class FEvent : IResease
{
    Action _action;

    public void BroadcastMessage()
    {
        _action?.Invoke();
    }

    public void AddEventListener(Action action)
    {
        _action += action;
    }

    public void RemoveListener(Action action)
    {
        _action -= action;
    }

    public override void RemoveAllListeners()
    {
        _action = null;
    }

    public EventHelper Register(Action action)
    {
        AddEventListener(action);
        EventHelper helper = new EventHelper();
        helper.obj = this;
        helper.func = action;
        
        return helper;
    }
    
    public override void Resease(object func)
    {
        RemoveListener(func as Action);
    }
}
