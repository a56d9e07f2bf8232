/*
 * Singleton holding one current state. A change exits the old state, creates a new instance of the
 * requested type, enters it, then raises OnChangeState with the old and new states. Each Update
 * call forwards to the current state's OnExecute unless IsStop is set. It passes the data given at
 * the last change.
 */
using System;
using UnityEngine;

public class StateMachine : SingletonTemplate<StateMachine>
{
    IState currentState;

    public IState CurrentState
    {
        get { return currentState; }
    }

    IState previousState;

    public IState PreviousState
    {
        get { return previousState; }
    }

    StateEvent dataEvent;

    bool isStop;

    public bool IsStop
    {
        get { return isStop; }
        set { isStop = value; }
    }

    public Action<IState, IState> OnChangeState;

    public static void InitState<T>(StateEvent data = null) where T : IState, new()
    {
        SingletonTemplate<StateMachine>.Instance.ChangeState<T>(data);
    }

    /// <summary>
    /// 切换状态
    /// </summary>
    /// <typeparam name="T"></typeparam>
    public void ChangeState<T>(StateEvent data = null, StateEvent previousData = null) where T : IState, new()
    {
        ChangeState(typeof(T), data, previousData);

    }

    public void ChangeState(Type type, StateEvent data = null, StateEvent previousData = null)
    {
        if (currentState != null)
        {
            // Requesting the current type is ignored, so the state is not re-entered and its data
            // is not replaced.
            if (currentState.GetType().Equals(type))
            {
                return;
            }
        }

        previousState = currentState; // 记录上一个状态
        // previousData goes to the outgoing state's OnExit; data goes to the new state's OnEnter.
        if (previousState != null) previousState.OnExit(previousData);

        // A new instance is made through the parameterless constructor on every change; returning
        // to an earlier type does not reuse its old object.
        currentState = Activator.CreateInstance(type) as IState;
        dataEvent = data;
        currentState.OnEnter(data);

        OnChangeState?.Invoke(previousState, currentState);
    }


    public void Update()
    {
        if (currentState == null) return;
        if (IsStop) return;
        currentState.OnExecute(dataEvent);
    }

}
