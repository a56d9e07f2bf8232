// Stand-in for the Unity player: the scene's objects, simulated frames and time, coroutines,
// end-of-frame destroys, scene loads, and the host's input (tap, touch, drag).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Host
    {
        internal static readonly List<GameObject> SceneObjects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Object> toDestroy = new List<Object>();
        static readonly List<(Object obj, double at)> timedDestroys = new List<(Object, double)>();
        internal static string activeScene = "", pendingScene;
        internal static AsyncOperation pendingLoad;
        internal static bool pointerOverUI;

        /// <summary>The length of one simulated frame in seconds.</summary>
        public static float FrameLength = 1f / 30f;

        internal static void Register(GameObject go) { if (!SceneObjects.Contains(go)) SceneObjects.Add(go); }

        /// <summary>Runs one frame: Start of new behaviours (before coroutines, as Unity), due coroutines, Update, tweens, then destroys and scene loads.</summary>
        public static void Frame()
        {
            Time.Advance(FrameLength);
            foreach (var mb in SceneObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
                if (!mb.started && mb.isActiveAndEnabled && !mb.destroyed) { mb.started = true; Lifecycle.Call(mb, "Start"); }
            // Coroutines that are due resume here, before any Update runs. In Unity, coroutines
            // waiting on yield null or WaitForSeconds resume after all Update calls of the frame,
            // so code that depends on that order can behave differently under this stub.
            foreach (var co in coroutines.ToList())
            {
                if (co.finished) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.finished = true; continue; }
                if (co.Due()) Step(co);
            }
            coroutines.RemoveAll(c => c.finished);
            foreach (var mb in SceneObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
                if (mb.started && !mb.destroyed && mb.isActiveAndEnabled) Lifecycle.Call(mb, "Update");
            DG.Tweening.DOTween.Tick(Time.deltaTime);
            EndOfFrame();
            Input.Clear();
        }

        /// <summary>Runs frames for the given simulated seconds.</summary>
        public static void Wait(float seconds)
        {
            var end = Time.timeAsDouble + seconds - FrameLength / 2;
            do Frame(); while (Time.timeAsDouble < end);
        }

        static void EndOfFrame()
        {
            foreach (var (obj, at) in timedDestroys.ToList())
                if (at <= Time.timeAsDouble) { timedDestroys.Remove((obj, at)); toDestroy.Add(obj); }
            while (toDestroy.Count > 0)
            {
                var o = toDestroy[0];
                toDestroy.RemoveAt(0);
                DestroyNow(o);
            }
            if (pendingScene != null)
            {
                var name = pendingScene;
                pendingScene = null;
                foreach (var go in SceneObjects.Where(g => g.transform.parent == null && !g.keep).ToList()) DestroyNow(go);
                activeScene = name;
                if (pendingLoad != null) pendingLoad.isDone = true;
                pendingLoad = null;
                SceneManager.RaiseLoaded(new Scene { name = name });
            }
        }

        /// <summary>Destroys every object and stops everything, so a test starts from an empty player.</summary>
        public static void Reset()
        {
            foreach (var go in SceneObjects.Where(g => g.transform.parent == null).ToList()) DestroyNow(go);
            coroutines.Clear(); toDestroy.Clear(); timedDestroys.Clear();
            pendingScene = null; activeScene = "";
            DG.Tweening.DOTween.KillAll();
            Input.Clear();
        }

        internal static void DestroyAtEndOfFrame(Object obj) { if (!toDestroy.Contains(obj)) toDestroy.Add(obj); }
        internal static void DestroyAt(Object obj, double at) => timedDestroys.Add((obj, at));

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject go)
            {
                var all = go.transform.Walk().Select(t => t.gameObject).ToList();
                foreach (var g in all)
                    foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                    {
                        StopCoroutines(mb);
                        if (g.activeInHierarchy && mb.enabled) Lifecycle.Call(mb, "OnDisable");
                    }
                foreach (var g in all)
                    foreach (var mb in g.components.OfType<MonoBehaviour>().ToList())
                        if (mb.awoken) Lifecycle.Call(mb, "OnDestroy");
                go.transform.SetParentQuiet(null);
                foreach (var g in all)
                {
                    foreach (var c in g.components) c.destroyed = true;
                    g.destroyed = true;
                    SceneObjects.Remove(g);
                }
            }
            else if (obj is Component c)
            {
                // Destroying a Transform is ignored here with no message, while Unity refuses it
                // and logs an error.
                if (c is Transform) return;
                if (c is MonoBehaviour mb)
                {
                    StopCoroutines(mb);
                    if (mb.isActiveAndEnabled) Lifecycle.Call(mb, "OnDisable");
                    if (mb.awoken) Lifecycle.Call(mb, "OnDestroy");
                }
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, root = routine };
            co.stack.Push(routine);
            coroutines.Add(co);
            Step(co);
            return co;
        }
        internal static void StopCoroutine(Coroutine co) { if (co != null) co.finished = true; }
        internal static void StopCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            foreach (var co in coroutines.Where(c => c.owner == owner && c.root == routine)) co.finished = true;
        }
        internal static void StopCoroutines(MonoBehaviour owner, bool invokesOnly = false)
        {
            foreach (var co in coroutines.Where(c => ReferenceEquals(c.owner, owner)))
                if (!invokesOnly || co.root.GetType().Name.Contains("InvokeLater")) co.finished = true;
        }

        static void Step(Coroutine co)
        {
            while (!co.finished)
            {
                var top = co.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); co.finished = true; return; }
                if (co.finished) return;
                if (!moved)
                {
                    co.stack.Pop();
                    if (co.stack.Count == 0) co.finished = true;
                    continue;
                }
                var y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.Wait(y);
                return;
            }
        }

        /// <summary>The app goes to the background (true) or comes back (false), as the phone tells the player.</summary>
        public static void ApplicationPause(bool paused)
        {
            foreach (var mb in SceneObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<MonoBehaviour>().ToList())
            {
                Lifecycle.Call(mb, "OnApplicationFocus", !paused);
                Lifecycle.Call(mb, "OnApplicationPause", paused);
            }
        }

        // ---- the host's input ----

        /// <summary>Clicks a UI object: the nearest Button, Toggle or click handler on it or its parents.</summary>
        public static bool Tap(GameObject go)
        {
            pointerOverUI = true;
            try
            {
                for (var t = go.transform; t != null; t = t.parent)
                {
                    var g = t.gameObject;
                    var button = g.GetComponent<UI.Button>();
                    if (button != null && button.isActiveAndEnabled)
                    {
                        if (button.interactable) button.onClick.Invoke();
                        return button.interactable;
                    }
                    var toggle = g.GetComponent<UI.Toggle>();
                    if (toggle != null && toggle.isActiveAndEnabled)
                    {
                        toggle.isOn = !toggle.isOn || toggle.group != null;
                        return true;
                    }
                    var handlers = g.GetComponents<IPointerClickHandler>();
                    if (handlers.Length > 0)
                    {
                        foreach (var h in handlers) h.OnPointerClick(Pointer(go));
                        return true;
                    }
                }
                return false;
            }
            finally { pointerOverUI = false; }
        }

        /// <summary>A finger at a world position for one frame: the mouse goes down there.</summary>
        public static void Touch(Vector3 world)
        {
            var cam = Camera.main;
            Input.mousePosition = cam != null ? cam.WorldToScreenPoint(world) : world;
            Input.down = true;
            Frame();
        }

        /// <summary>Begins, drags and ends a drag on an object with the pointer over another.</summary>
        public static void Drag(GameObject go, GameObject onto)
        {
            var data = Pointer(onto);
            data.pointerDrag = go;
            T Handler<T>() where T : class
            {
                for (var t = go.transform; t != null; t = t.parent)
                    if (t.gameObject.GetComponent<T>() is T h) return h;
                return null;
            }
            Handler<IBeginDragHandler>()?.OnBeginDrag(data);
            Handler<IDragHandler>()?.OnDrag(data);
            Handler<IEndDragHandler>()?.OnEndDrag(data);
            if (onto != null) onto.GetComponentInParent<IDropHandler>()?.OnDrop(data);
        }

        static PointerEventData Pointer(GameObject over)
        {
            var pos = over == null ? Vector3.zero : over.transform.position;
            var cam = Camera.main;
            return new PointerEventData(EventSystem.current)
            {
                position = cam != null ? (Vector2)cam.WorldToScreenPoint(pos) : (Vector2)pos,
                pointerCurrentRaycast = new RaycastResult { gameObject = over },
                pointerPressRaycast = new RaycastResult { gameObject = over },
                pointerEnter = over,
                enterEventCamera = cam,
                pressEventCamera = cam,
            };
        }

        /// <summary>The Nth active object whose name, or path of names, ends with the given path.</summary>
        public static GameObject Find(string path, int n = 1)
        {
            var parts = path.Split('/');
            return Roots.SelectMany(r => r.GetComponentsInChildren<Transform>()).Where(t =>
            {
                var p = t;
                for (int i = parts.Length - 1; i >= 0; i--, p = p.parent)
                    if (p == null || p.name != parts[i]) return false;
                return true;
            }).Select(t => t.gameObject).Skip(n - 1).FirstOrDefault();
        }

        /// <summary>The active scene objects, in hierarchy order.</summary>
        public static IEnumerable<GameObject> Roots => SceneObjects.Where(g => g.transform.parent == null).ToList();
    }

    public class YieldInstruction { }
    public sealed class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator root;
        internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
        internal bool finished;
        object waitFor;
        double resumeAt;

        internal void Wait(object y)
        {
            waitFor = y;
            if (y is WaitForSeconds w) resumeAt = Time.timeAsDouble + w.seconds;
        }

        internal bool Due() => waitFor switch
        {
            WaitForSeconds _ => Time.timeAsDouble >= resumeAt - 1e-6,
            AsyncOperation op => op.isDone,
            Coroutine other => other.finished,
            _ => true,
        };
    }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        /// <summary>
        /// Progress jumps from 0 to 1 when the load completes at the end of a frame. Unity reports
        /// values in between while a load runs.
        /// </summary>
        public float progress => isDone ? 1f : 0f;
    }

    public static class Time
    {
        internal static double now, real;
        public static float timeScale = 1f;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time => (float)now;
        public static double timeAsDouble => now;
        public static float realtimeSinceStartup => (float)real;
        public static double realtimeSinceStartupAsDouble => real;

        internal static void Advance(float dt)
        {
            unscaledDeltaTime = dt;
            deltaTime = dt * timeScale;
            now += deltaTime;
            real += dt;
        }
    }
}
