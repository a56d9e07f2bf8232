/*
 * Queues task and result callback pairs and runs one pair per frame on a coroutine. The coroutine
 * starts in Init and stops in UnInit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TaskLoader : SingletonTemplate<TaskLoader>
{
    Queue<System.Action> actions = new Queue<System.Action>();
    Queue<System.Action> results = new Queue<System.Action>();
    Coroutine coroutine;

    // 添加任务
    public void AddTaskLoader(System.Action task, System.Action reuslt)
    {
        // The two queues stay paired because every add and every dispatch touches both in the same
        // order.
        actions.Enqueue(task);
        results.Enqueue(reuslt);
    }

    public IEnumerator Dispatch()
    {
        while (true)
        {
            if (actions.Count > 0)
            {
                System.Action excuteEvent = actions.Dequeue();
                // A task and its result run back to back in one frame, so the result sees the
                // task's effects; each further queued task waits one more frame.
                excuteEvent();

                System.Action resultEvent = results.Dequeue();
                resultEvent();
            }
            yield return null;
        }
    }
    public override void Init()
    {
        base.Init();

        coroutine = CoroutineMgr.Instance.StartCoroutine(EWorkType.Assets,Dispatch());
    }

    public override void UnInit()
    {
        base.UnInit();
        if(coroutine != null)
        {
            CoroutineMgr.Instance.StopCoroutine(EWorkType.Assets, coroutine);
        }
        // Pending tasks are dropped without running them or their results.
        actions.Clear();
        results.Clear();
    }

}
