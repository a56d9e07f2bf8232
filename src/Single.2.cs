using UnityEngine;

/// <summary>
/// Singleton MonoBehaviour. Instances are found or created lazily and kept across scene loads.
/// </summary>
public class Single<T> : MonoBehaviour where T : MonoBehaviour
{
    private static volatile T instance;

    private static object syncRoot = new Object();

    /// <summary>
    /// Retrieves the current instance of the singleton. Creates a new instance
    /// if one does not already exist.
    /// </summary>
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
                        // Objects of T already in the scene but not yet registered are destroyed,
                        // so the new GameObject is the only instance.
                        T[] _instances = (T[])FindObjectsOfType(typeof(T));

                        if (_instances != null)
                        {
                            for (int i = 0; i < _instances.Length; i++)
                            {
                                Destroy(_instances[i].gameObject);
                            }
                        }

                        GameObject go = new GameObject();

                        go.name = typeof(T).Name;

                        instance = go.AddComponent<T>();

                        // DontDestroyOnLoad works only in play mode, so edit-time access skips it.
                        if (Application.isPlaying) DontDestroyOnLoad(go);
                    }
                }
            }

            return instance;
        }
    }

    /// <summary>
    /// The MonoSingleton's instance getter.
    /// </summary>
    /// <returns>The current instance.</returns>
    public static T GetInstance()
    {
        return Instance;
    }

    /// <summary>
    /// Awake this instance. DontDestroyed on load if application is running.
    /// </summary>
    public virtual void Awake()
    {
        // The first Awake wins and runs Init. Later copies keep running without registering.
        if (instance == null)
        {
            instance = this as T;
            gameObject.name = typeof(T).Name;

            if (Application.isPlaying) DontDestroyOnLoad(gameObject);

            Init();
        }
    }

    /// <summary>
    /// Initialize this instance.
    /// </summary>
    public virtual void Init()
    {
    }

    /// <summary>
    /// Uninitializes the instance.
    /// </summary>
    public virtual void UnInit()
    {
    }

    /// <summary>
    /// Creates the instance.
    /// </summary>
    public static void CreateInstance()
    {
        $"{Single<T>.Instance}".ToString();
    }

    /// <summary>
    /// Destroies the instance.
    /// </summary>
    public static void DestroyInstance()
    {
        (instance as Single<T>)?.UnInit();

        if (instance != null) Destroy(instance.gameObject);

        instance = null;
    }
}
