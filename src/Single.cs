/*
 * Two lazily created singleton bases: SingletonTemplate for plain classes and SingletonMono for
 * components on a persistent GameObject. Both build the instance on the first read of Instance,
 * inside a lock with a second null check, and run Init once for it. DestroyInstance runs UnInit
 * and clears the slot, so the next read builds a fresh instance.
 */
using System;
using UnityEngine;
using DG.Tweening;
public class SingletonTemplate<T> where T : class, new()
{
    private static object syncRoot = new UnityEngine.Object();
    private static volatile T instance;
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        // The instance is assigned before Init runs, so Init can read Instance
                        // without recursing; Init is skipped if T does not derive from this class.
                        instance = Activator.CreateInstance<T>();
                        (instance as SingletonTemplate<T>)?.Init();
                    }
                }
            }

            return instance;
        }
    }
    public static void CreateInstance()
    {
        T tmpInTemplate = Instance;
    }
    public static void DestroyInstance()
    {
        (instance as SingletonTemplate<T>)?.UnInit();
        instance = null;
    }

    public virtual void Init() { }
    public virtual void UnInit() { }

}





public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
    private static object syncRoot = new UnityEngine.Object();
    private static volatile T instance;
    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                lock (syncRoot)
                {
                    if (instance == null)
                    {
                        // When the search yields T objects, their GameObjects are destroyed before
                        // a new one is made.
                        T[] ts = FindObjectsOfType(typeof(T)) as T[];
                        if (ts != null)
                        {
                            for (int i = 0; i < ts.Length; i++)
                            {
                                Destroy(ts[i].gameObject);
                            }
                        }

                        GameObject singleton = new GameObject();
                        singleton.name = typeof(T).Name;
                        // AddComponent runs Awake immediately while instance is still null, so
                        // Awake registers the component and calls Init.
                        instance = singleton.AddComponent<T>();
                        if(Application.isPlaying)
                            DontDestroyOnLoad(singleton);
                    }
                }
            }

            return instance;
        }
    }

    public virtual void Awake()
    {
        // Only the first component to wake registers and gets Init; subclasses that override Awake
        // must call this base method to keep that behavior.
        if (instance == null)
        {
            instance = this as T;
            gameObject.name = typeof(T).Name;
            if (Application.isPlaying)
                DontDestroyOnLoad(gameObject);
            Init();
        }
    }

    public virtual void Init() { }
    public virtual void UnInit() { }
    public static void CreateInstance()
    {
        T tmpInTemplate = Instance;

    }

    public static void DestroyInstance()
    {
        (instance as SingletonMono<T>)?.UnInit();
        if (instance != null)
        {
            GameObject.Destroy(instance.gameObject);
        }

        instance = null;
    }
}
