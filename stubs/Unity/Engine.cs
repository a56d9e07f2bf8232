// Stand-in for the Unity engine: attributes, Debug, Application, Screen, Input, cameras,
// colliders and physics raycasts, renderers, audio, events and scene management.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Class)] public sealed class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
    [AttributeUsage(AttributeTargets.Field)] public sealed class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)] public sealed class RequireComponent : Attribute { public RequireComponent(Type type) { } }
    [AttributeUsage(AttributeTargets.Class)] public sealed class CreateAssetMenuAttribute : Attribute { public string menuName, fileName; }
    [AttributeUsage(AttributeTargets.Method)] public sealed class ContextMenu : Attribute { public ContextMenu(string name) { } }

    public enum LogType { Error, Assert, Warning, Log, Exception }

    public static class Debug
    {
        public static bool isDebugBuild = true;
        static void Write(LogType type, object message)
        {
            var text = message?.ToString() ?? "Null";
            Console.WriteLine(type == LogType.Log ? text : type + ": " + text);
            // The stack trace passed on is always empty, where Unity passes one.
            Application.Raise(text, type);
        }
        public static void Log(object message) => Write(LogType.Log, message);
        public static void LogWarning(object message) => Write(LogType.Warning, message);
        public static void LogError(object message) => Write(LogType.Error, message);
        public static void LogException(Exception e) => Write(LogType.Exception, e);
    }

    public static class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);
        public static event LogCallback logMessageReceived;
        internal static void Raise(string text, LogType type) => logMessageReceived?.Invoke(text, "", type);

        public static bool isPlaying = true;
        public static string version = "1.0.0";
        public static string persistentDataPath = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "game-player");
        /// <summary>
        /// Only logs and clears isPlaying; Unity's Quit closes the player.
        /// </summary>
        public static void Quit() { Debug.Log("Application.Quit"); isPlaying = false; }
        /// <summary>
        /// Only logs the URL; Unity opens it.
        /// </summary>
        public static void OpenURL(string url) => Debug.Log("OpenURL " + url);
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed, writable numbers, where Unity reports the display's size.
        /// </summary>
        public static int width = 1080, height = 1920;
    }

    public struct Touch { public Vector2 position; public TouchPhase phase; public int fingerId; }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    /// <summary>The host sets the mouse for one frame (see Host.Touch).</summary>
    public static class Input
    {
        internal static bool down;
        public static Vector3 mousePosition;
        /// <summary>
        /// Never any touches; Unity reports the fingers on the screen.
        /// </summary>
        public static int touchCount => 0;
        public static Touch GetTouch(int index) => new Touch { position = mousePosition };
        public static bool GetMouseButtonDown(int button) => button == 0 && down;
        internal static void Clear() => down = false;
    }

    /// <summary>The clipboard; a copy is printed, as OpenURL is.</summary>
    public static class GUIUtility
    {
        static string copied = "";
        /// <summary>
        /// Kept in this field and logged, never put on the system clipboard as Unity does.
        /// </summary>
        public static string systemCopyBuffer { get => copied; set => Debug.Log("systemCopyBuffer " + (copied = value)); }
    }

    /// <summary>An orthographic camera: world units to screen pixels around the camera's position.</summary>
    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault(c => c.enabled && c.CompareTag("MainCamera"));
        float PixelsPerUnit => Screen.height / (2 * orthographicSize);
        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            // Camera rotation and the orthographic flag are ignored; Unity projects through the
            // camera's full transform.
            var d = (p - transform.position) * PixelsPerUnit;
            return new Vector3(d.x + Screen.width / 2f, d.y + Screen.height / 2f, p.z - transform.position.z);
        }
        public Vector3 ScreenToWorldPoint(Vector3 s) =>
            transform.position + new Vector3((s.x - Screen.width / 2f) / PixelsPerUnit, (s.y - Screen.height / 2f) / PixelsPerUnit, s.z);
        public Ray ScreenPointToRay(Vector3 s)
        {
            var o = ScreenToWorldPoint(new Vector3(s.x, s.y, 0));
            return new Ray(o, Vector3.forward);
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
        /// <summary>The box around the object's position (the prefab's "size").</summary>
        public Vector3 size = Vector3.one;
    }
    public class BoxCollider : Collider { }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public float distance;
        public Transform transform => collider?.transform;
    }

    public static class Physics
    {
        /// <summary>Hits the nearest active collider whose box the ray (along z) passes through.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance = float.PositiveInfinity)
        {
            hit = default;
            float best = float.PositiveInfinity;
            foreach (var c in Object.FindObjectsOfType<Collider>())
            {
                if (!c.enabled) continue;
                var p = c.transform.position;
                var s = new Vector3(c.size.x * c.transform.localScale.x, c.size.y * c.transform.localScale.y);
                if (Math.Abs(ray.origin.x - p.x) > s.x / 2 || Math.Abs(ray.origin.y - p.y) > s.y / 2) continue;
                // With an absolute z distance and the ray's direction ignored, a collider behind
                // the origin can be hit; Unity's Raycast finds only colliders ahead along the
                // direction.
                float d = Math.Abs(p.z - ray.origin.z);
                if (d < best && d <= maxDistance) { best = d; hit = new RaycastHit { collider = c, point = new Vector3(ray.origin.x, ray.origin.y, p.z), distance = d }; }
            }
            return hit.collider != null;
        }
        /// <summary>
        /// The layer mask is ignored; Unity skips colliders on layers outside it.
        /// </summary>
        public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance, int layerMask) => Raycast(ray, out hit, maxDistance);
    }

    public static class RectTransformUtility
    {
        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            // The rectangle is ignored and the result is always true; Unity intersects the ray
            // with the rectangle's plane and returns false when it misses.
            worldPoint = cam != null ? cam.ScreenToWorldPoint(screenPoint) : (Vector3)screenPoint;
            return true;
        }
    }

    /// <summary>
    /// Any name gives a new Shader; Unity's Find gives null for a shader it cannot find.
    /// </summary>
    public class Shader : Object { public static Shader Find(string name) => new Shader { name = name }; }
    public class Material : Object
    {
        readonly Dictionary<string, object> values = new Dictionary<string, object>();
        public Shader shader;
        public Color color = Color.white;
        public Material(Shader shader) { this.shader = shader; }
        public Material(Material source) { shader = source.shader; color = source.color; values = new Dictionary<string, object>(source.values); }
        public void SetFloat(string name, float value) => values[name] = value;
        public void SetVector(string name, Vector4 value) => values[name] = value;
        public float GetFloat(string name) => values.TryGetValue(name, out var v) ? (float)v : 0;
    }
    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Vector4 zero => new Vector4();
        public static implicit operator Vector4(Vector3 v) => new Vector4(v.x, v.y, v.z, 0);
        public static implicit operator Vector4(Vector2 v) => new Vector4(v.x, v.y, 0, 0);
    }

    public class Renderer : Component { public bool enabled = true; public int sortingOrder; public Material material; }
    public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// No sound plays, so isPlaying stays true until Stop or Pause, where in Unity it goes
        /// false when the clip ends.
        /// </summary>
        public void Play() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
        public void Pause() => isPlaying = false;
        /// <summary>
        /// Does nothing; Unity plays the clip.
        /// </summary>
        public void PlayOneShot(AudioClip c) { }
    }

    public delegate void AndroidJavaRunnable();
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);
    public delegate void UnityAction<T0, T1>(T0 arg0, T1 arg1);

    public abstract class UnityEventBase { }
    public class UnityEvent : UnityEventBase
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke() { foreach (var c in calls.ToList()) c(); }
    }
    public class UnityEvent<T0> : UnityEventBase
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveListener(UnityAction<T0> call) => calls.Remove(call);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke(T0 arg) { foreach (var c in calls.ToList()) c(arg); }
    }
}

namespace UnityEngine.SceneManagement
{
    using UnityEngine.Events;
    public struct Scene { public string name { get; internal set; } }
    public enum LoadSceneMode { Single, Additive }

    /// <summary>Scenes are not written: a loaded scene is empty. The load happens at the end of the frame.</summary>
    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;
        internal static void RaiseLoaded(Scene s) => sceneLoaded?.Invoke(s, LoadSceneMode.Single);
        public static void LoadScene(string name) => Host.pendingScene = name;
        /// <summary>There are no build settings: a scene's build index stands for its name.</summary>
        public static void LoadScene(int index) => LoadScene(index.ToString());
        public static AsyncOperation LoadSceneAsync(int index) => LoadSceneAsync(index.ToString());
        public static AsyncOperation LoadSceneAsync(string name)
        {
            Host.pendingScene = name;
            return Host.pendingLoad = new AsyncOperation();
        }
        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }
    public interface IBeginDragHandler : IEventSystemHandler { void OnBeginDrag(PointerEventData eventData); }
    public interface IDragHandler : IEventSystemHandler { void OnDrag(PointerEventData eventData); }
    public interface IEndDragHandler : IEventSystemHandler { void OnEndDrag(PointerEventData eventData); }
    public interface IDropHandler : IEventSystemHandler { void OnDrop(PointerEventData eventData); }

    public class EventSystem : MonoBehaviour
    {
        static EventSystem s_Current;
        /// <summary>
        /// A first read creates an EventSystem; Unity's current is null while no EventSystem is
        /// active.
        /// </summary>
        public static EventSystem current { get => s_Current ??= new EventSystem(); set => s_Current = value; }
        /// <summary>True only while the host's current input is on a UI object.</summary>
        public bool IsPointerOverGameObject() => Host.pointerOverUI;
        public bool IsPointerOverGameObject(int pointerId) => Host.pointerOverUI;
    }
    public class BaseEventData { public BaseEventData(EventSystem eventSystem) { } }
    public struct RaycastResult { public GameObject gameObject; public Vector3 worldPosition; }
    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
        public Vector2 position, delta, pressPosition;
        public RaycastResult pointerCurrentRaycast, pointerPressRaycast;
        public GameObject pointerEnter, pointerDrag, pointerPress;
        public Camera enterEventCamera, pressEventCamera;
    }
}

// Namespaces the game imports and uses nothing from.
namespace Unity.Jobs { internal static class Namespace { } }
namespace UnityEngine.SocialPlatforms { internal static class Namespace { } }
