/*
 * Runs queued ITask objects one at a time; SdkMain calls Dispatch every frame. A task stays
 * current until its work returns true, then workComplate runs and the next task is tried in the
 * same call. A task whose work returns false blocks the tasks behind it until a later Dispatch.
 */
using System.Collections;
using System.Collections.Generic;


public class TaskQueue : SingletonTemplate<TaskQueue>
{
    Queue<ITask> tasks = new Queue<ITask>();
    ITask currentTask;
    public void PushTask(ITask task)
    {
        // Only tasks already waiting in the queue are checked, so the current task can be queued
        // again.
        if (!tasks.Contains(task))
        {
            tasks.Enqueue(task);
        }
    }
    public void Dispatch()
    {
        try
        {
            if (currentTask == null && tasks.Count == 0)
            {
                return;
            }

            if (currentTask == null)
            {
                currentTask = tasks.Dequeue();
            }

            if (currentTask == null)
            {
                Dispatch();
                return;
            }

            if (currentTask.work())
            {
                currentTask.workComplate();
                currentTask = null;
                Dispatch();
            }
        }
        catch (System.Exception e)
        {
            // A task that throws is logged and dropped, and dispatch moves on to the next task; a
            // DefaultTask built with a null work delegate, for example, ends up here.
            UnityEngine.Debug.LogError(e.ToString());
            currentTask = null;
            Dispatch();
        }
    }


}
public class DefaultTask : ITask
{

    public delegate bool WorkCb();

    public delegate void WorkComplateCB();
    WorkCb workCb;
    WorkComplateCB workComplateCB;

    public DefaultTask(WorkCb _work, WorkComplateCB _workComplate = null)
    {
        this.workCb = _work;
        this.workComplateCB = _workComplate;
    }

    public bool work()
    {
        return workCb();
    }

    public void workComplate()
    {
        workComplateCB?.Invoke();
    }
}
