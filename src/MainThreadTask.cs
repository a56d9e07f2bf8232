/*
 * An ITask that finishes at once, so TaskQueue.Dispatch runs the callback as soon as it reaches
 * this task.
 */
using UnityEngine.Events;
using System;

public class MainThreadTask : ITask
{
    Action callBack;
    public MainThreadTask(Action cb)
    {
        this.callBack=cb;   
    }
    public bool work()
    {
        return true;
    }

    public void workComplate()
    {
        callBack?.Invoke();
    }
}
