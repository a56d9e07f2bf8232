/*
 * Runs a callback a set number of times, or forever, on a MonoBehaviour's coroutine, after an
 * optional delay and with a fixed interval between calls. Get builds and registers an instance.
 * SetDaley and SetComplate must be called before StartScheduler, since the coroutine reads them as
 * it runs. A static list keeps schedulers so StopAllCoroutine can halt them; a run that finishes
 * removes itself.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 调度工具类
/// </summary>
public class Scheduler
{
    private static List<Scheduler> s_container = new List<Scheduler>();

    MonoBehaviour _go;

    int _time; //调用次数 -1:一直调用
    float _duration; //调用间隔
    Action _cb; //调用回调
    Coroutine _co;
    float _daley;
    Action _complate;
    bool isStart = false;

    public static Scheduler Get(MonoBehaviour go,int time,float duration,Action cb)
    {
        Scheduler s = new Scheduler();
        s._go = go;
        // Scaled by timeScale at creation, and WaitForSeconds counts scaled time. For example, 2
        // at timeScale 0.5 stores 1, which lasts about 2 real seconds while the scale stays 0.5.
        // At timeScale 0 the interval becomes 0 and calls come every frame.
        s._duration = duration*Time.timeScale;
        s._time = time;
        s._cb = cb; 
        s_container.Add(s);
        return s;
    }

    public static Scheduler DaleyScheduler(float daley,Action cb)
    {
        // One-shot call hosted on CoroutineMgr.Instance with no interval, started immediately.
        Scheduler s = Scheduler.Get(CoroutineMgr.Instance,1,0,cb).SetDaley(daley);
        s.StartScheduler();
        return s;
    }

    public static void StopAllCoroutine()
    {
        foreach(var s in s_container)
        {
            s.StopScheduler();
        }
        s_container.Clear();
    }

    public Scheduler StartScheduler()
    {
        // Prevents a second start from launching another coroutine.
        if (!isStart)
        {
            if(_go != null && _go.gameObject.activeInHierarchy)
            {
                _co = _go.StartCoroutine(UpdateScheduler());
            }
            else
            {
                Debug.LogWarning("Scheduler go is not active");
                // Nothing starts and isStart stays false, so a later call can retry; the instance
                // stays in s_container.
                return this;
            }
        }
        isStart = true;
        return this;
    }

    public Scheduler SetDaley(float d)
    {
        _daley = d;
        return this;
    }

    public Scheduler SetComplate(Action comp)
    {
        _complate = comp; 
        return this;
    }

    public Scheduler StopScheduler()
    {
        if (isStart&&_go!=null)
        {
            if (!_go.gameObject.activeInHierarchy)
            {
                //这里会抛出MissingReferenceException: The object of type 'GameObject' has been destroyed but you are still trying to access it.报错
                isStart = false;
                // With the host inactive only the flag is cleared; StopCoroutine is not called.
                return this;
            }
            _go.StopCoroutine(_co);
            isStart = false;
        }
        return this;
    }

    IEnumerator UpdateScheduler()
    {
        yield return WaitForSecondsCache.GetWaitForSeconds(_daley);
        int count = _time;

        // count starts at _time and counts down, while -1 never changes. For example, 3 runs the
        // callback three times. 0, or any negative value other than -1, skips straight to
        // completion.
        while (count > 0 || count ==-1)
        {
            if(count != -1)
                count--;
            if (_cb != null)
                _cb();
            if(_duration>0)
            {
                yield return WaitForSecondsCache.GetWaitForSeconds(_duration);
            }
            else
            {
                // With no positive interval, the next call comes one frame later.
                yield return null;
            }
        }

        if(_complate != null)
        {
            _complate();
        }

        // Removal happens only on natural completion; a scheduler stopped by StopScheduler stays
        // listed until StopAllCoroutine clears it.
        if (s_container.Contains(this))
        {
            s_container.Remove(this);
        }
    }
}
