/*
 * Gives every test a fresh start. The constructor resets the Host player, destroys the instance of
 * each class derived directly from SingletonTemplate, empties EventManager's static events and
 * dictionaries, points persistent data at a new temporary folder, reloads PlayerPrefs, sends web
 * requests to a new GameServerHandler and collects log messages; Dispose unhooks the log and
 * resets Host again. The helpers start the game through its Launcher and find, tap and read
 * objects by path. Parallel test runs are turned off because all of this is static state shared
 * across tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts each test from an empty player, fresh game singletons and a fresh game server.</summary>
public abstract class Harness : IDisposable
{
    protected readonly GameServer.GameServerHandler Server = new GameServer.GameServerHandler();
    protected readonly List<string> Logs = new List<string>();

    protected Harness()
    {
        Host.Reset();
        // Only non-generic classes whose direct base is SingletonTemplate<T> are found;
        // DestroyInstance is static on that closed base, so it is invoked without a target.
        foreach (var t in typeof(PanelMgr).Assembly.GetTypes().Where(t => !t.IsGenericType && t.BaseType is Type b && b.IsGenericType && b.GetGenericTypeDefinition() == typeof(SingletonTemplate<>)))
            t.BaseType.GetMethod("DestroyInstance").Invoke(null, null);
        foreach (var f in typeof(EventManager).GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            if (f.GetValue(null) is IResease e) e.RemoveAllListeners(); else (f.GetValue(null) as System.Collections.IDictionary)?.Clear();
        // A new folder named after a GUID keeps files saved by one test out of the next.
        Application.persistentDataPath = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
        PlayerPrefs.Reload();
        UnityEngine.Networking.UnityWebRequest.MessageHandler = Server;
        Android.HGRiskControlSystemCenter.RealNameAuthenticated = false;   // each test is a first start
        Application.logMessageReceived += OnLog;
    }

    /// <summary>
    /// Plain logs are stored as their text; other types get a prefix, as in "Error: text" or
    /// "Warning: text".
    /// </summary>
    void OnLog(string text, string stack, LogType type) => Logs.Add(type == LogType.Log ? text : type + ": " + text);

    public void Dispose()
    {
        Application.logMessageReceived -= OnLog;
        Host.Reset();
    }

    /// <summary>Does what the start does: Launcher with its UIMgr prefab, then frames.</summary>
    protected void Launch(float seconds = 3)
    {
        var launcher = new GameObject("Launcher");
        // The component is added while the object is inactive, so uimgr is set before Unity runs
        // its Awake and OnEnable on activation.
        launcher.SetActive(false);
        launcher.AddComponent<Launcher>().uimgr = Resources.Load<GameObject>("Prefabs/UIMgr");
        launcher.SetActive(true);
        Host.Wait(seconds);
    }

    protected static GameObject Find(string path, int n = 1) => Host.Find(path, n);

    protected static void Tap(string path, int n = 1)
    {
        var go = Find(path, n);
        // A failed find or a failed tap fails the test with the path. The frame after a tap lets
        // its effects show before the next assertion.
        Assert.True(go != null, "no active " + path);
        Assert.True(Host.Tap(go), "nothing to tap on " + path);
        Host.Frame();
    }

    protected static string TextOf(string path, int n = 1)
    {
        var go = Find(path, n);
        // TextMeshPro text is read first and UnityEngine.UI.Text second; a missing object or
        // component gives null.
        return go?.GetComponent<TMPro.TMP_Text>()?.text ?? go?.GetComponent<UnityEngine.UI.Text>()?.text;
    }

    /// <summary>The toasts on screen, the newest last.</summary>
    protected static string[] Toasts => Host.Roots.SelectMany(r => r.GetComponentsInChildren<TMPro.TMP_Text>())
        .Where(t => t.transform.parent.name == "FlapScreen(Clone)").Select(t => t.text).ToArray();

    /// <summary>
    /// Only the Exception and Error prefixes count, so warnings and asserts logged by the game do
    /// not fail a test.
    /// </summary>
    protected void NoErrors() =>
        Assert.DoesNotContain(Logs, l => l.StartsWith("Exception") || l.StartsWith("Error"));
}
