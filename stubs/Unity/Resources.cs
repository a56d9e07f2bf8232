// Stand-in for the Unity engine: Resources (prefab JSON files, data files, assets, blank art),
// PlayerPrefs and JsonUtility.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public string text { get; internal set; }
        /// <summary>
        /// Re-encodes the text as UTF-8, and files are read as text, so a binary .bytes file does
        /// not come back byte for byte as it does from Unity's bytes.
        /// </summary>
        public byte[] bytes => System.Text.Encoding.UTF8.GetBytes(text);
        public override string ToString() => text;
    }
    public class Sprite : Object { }
    public class AudioClip : Object { }
    public class ScriptableObject : Object
    {
        /// <summary>
        /// Only constructs the object; Unity's CreateInstance also calls the new object's Awake and
        /// OnEnable.
        /// </summary>
        public static T CreateInstance<T>() where T : ScriptableObject => (T)Activator.CreateInstance(typeof(T), true);
    }

    public static class Resources
    {
        /// <summary>The folder that stands for Assets/Resources: Resources beside the program.</summary>
        public static string Root = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object => Load(path, typeof(T)) as T;
        public static Object Load(string path) => Load(path, typeof(Object));
        public static Object Load(string path, Type type)
        {
            if (path == null) return null;
            string[] exts =
                typeof(GameObject) == type || typeof(Component).IsAssignableFrom(type) ? new[] { ".prefab" } :
                typeof(TextAsset) == type ? new[] { ".json", ".txt", ".bytes" } :
                typeof(Sprite) == type ? new[] { ".png" } :
                typeof(ScriptableObject).IsAssignableFrom(type) ? new[] { ".asset" } :
                typeof(AudioClip) == type ? new[] { ".wav", ".mp3", ".ogg" } :
                new[] { ".prefab", ".json", ".txt", ".bytes", ".png", ".asset", ".wav", ".mp3", ".ogg" };
            // Unity loads from the built Resources assets; here the path is tried against files
            // under Root with the extensions above, in that order, and the first file that exists
            // is used.
            var file = exts.Select(e => Path.Combine(Root, path + e)).FirstOrDefault(File.Exists);
            if (file == null) return null;
            if (!cache.TryGetValue(file, out var asset) || asset == null)
            {
                asset = Read(file, type);
                if (asset == null) return null;
                asset.name = Path.GetFileNameWithoutExtension(file);
                cache[file] = asset;
            }
            if (asset is GameObject go && typeof(Component).IsAssignableFrom(type)) return go.GetComponent(type);
            return type.IsInstanceOfType(asset) ? asset : null;
        }

        static Object Read(string file, Type type)
        {
            switch (Path.GetExtension(file))
            {
                case ".prefab": return Prefab.Load(File.ReadAllText(file), o => cache[file] = o);
                case ".json": case ".txt": case ".bytes": return new TextAsset { text = File.ReadAllText(file) };
                // Image and sound files give empty Sprite and AudioClip objects that hold none of
                // the file's data.
                case ".png": return new Sprite();
                case ".wav": case ".mp3": case ".ogg": return new AudioClip();
                case ".asset":
                    var t = typeof(ScriptableObject).IsAssignableFrom(type) && !type.IsAbstract && type != typeof(ScriptableObject) ? type : null;
                    if (t == null) return null;
                    var so = (ScriptableObject)Activator.CreateInstance(t, true);
                    JsonUtility.FromJsonOverwrite(File.ReadAllText(file), so);
                    return so;
            }
            return null;
        }

        /// <summary>
        /// Does nothing here, and the cache keeps the asset, while Unity frees the asset's memory.
        /// </summary>
        public static void UnloadAsset(Object asset) { }
        /// <summary>
        /// Gives only components on active scene objects, as FindObjectsOfType does; Unity's
        /// version also returns inactive objects, assets and hidden objects.
        /// </summary>
        public static T[] FindObjectsOfTypeAll<T>() where T : Object => Object.FindObjectsOfType<T>();
    }

    /// <summary>Builds a prefab template from its JSON file (see DESIGN.md, "Prefabs").</summary>
    internal static class Prefab
    {
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        internal static GameObject Load(string json, Action<GameObject> early)
        {
            var pending = new List<(Component, JObject)>();
            var root = Build(JObject.Parse(json), pending);
            early(root);
            foreach (var (c, fields) in pending)
                foreach (var p in fields.Properties()) Set(c, p.Name, p.Value, root);
            return root;
        }

        static GameObject Build(JObject j, List<(Component, JObject)> pending)
        {
            var go = new GameObject((string)j["name"] ?? "GameObject", true);
            if (j["active"] != null) go.SetActive((bool)j["active"]);
            if (j["tag"] != null) go.tag = (string)j["tag"];
            if (j["position"] is JArray pos) go.transform.localPosition = (Vector3)Convert(pos, typeof(Vector3), null);
            var rt = (RectTransform)go.transform;
            var size = j["size"] as JArray;
            if (size != null) rt.sizeDelta = new Vector2((float)size[0], (float)size[1]);
            if (j["components"] is JObject comps)
                foreach (var p in comps.Properties())
                {
                    var type = FindType(p.Name);
                    var c = typeof(Transform).IsAssignableFrom(type) ? go.transform : go.AddComponent(type);
                    pending.Add((c, (JObject)p.Value));
                }
            if (size != null) foreach (var col in go.GetComponents<Collider>()) col.size = new Vector3(rt.sizeDelta.x, rt.sizeDelta.y, 1);
            if (j["children"] is JArray children)
                foreach (JObject child in children) Build(child, pending).transform.SetParentQuiet(go.transform);
            return go;
        }

        internal static Type FindType(string name)
        {
            if (types.TryGetValue(name, out var t)) return t;
            t = AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic)
                .SelectMany(a => { try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(x => x != null); } })
                .FirstOrDefault(x => x.Name == name && typeof(Component).IsAssignableFrom(x))
                ?? throw new Exception("Prefab: no component type " + name);
            return types[name] = t;
        }

        static void Set(object target, string name, JToken value, GameObject root)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                var f = t.GetField(name, all);
                if (f != null) { f.SetValue(target, Convert(value, f.FieldType, root)); return; }
                var p = t.GetProperty(name, all);
                if (p != null && p.CanWrite) { p.SetValue(target, Convert(value, p.PropertyType, root)); return; }
            }
            throw new Exception($"Prefab: {target.GetType().Name} has no field {name}");
        }

        static object Convert(JToken v, Type type, GameObject root)
        {
            if (v.Type == JTokenType.Null) return null;
            if (typeof(Object).IsAssignableFrom(type))
            {
                var s = (string)v;
                if (s.StartsWith("@")) return Resources.Load(s.Substring(1), type) ?? throw new Exception("Prefab: no asset " + s);
                var t = s == "." ? root.transform : root.transform.Find(s) ?? throw new Exception("Prefab: no object " + s + " in " + root.name);
                if (type == typeof(GameObject)) return t.gameObject;
                return t.gameObject.GetComponent(type) ?? throw new Exception($"Prefab: {s} has no {type.Name}");
            }
            if (type.IsArray)
            {
                var items = ((JArray)v).Select(x => Convert(x, type.GetElementType(), root)).ToArray();
                var a = Array.CreateInstance(type.GetElementType(), items.Length);
                Array.Copy(items, a, items.Length);
                return a;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var x in (JArray)v) list.Add(Convert(x, type.GetGenericArguments()[0], root));
                return list;
            }
            if (type.IsEnum) return Enum.Parse(type, (string)v);
            if (type == typeof(Color))
            {
                var c = ((JArray)v).Select(x => (float)x).ToArray();
                return new Color(c[0], c[1], c[2], c.Length > 3 ? c[3] : 1);
            }
            if (type == typeof(Vector3) || type == typeof(Vector2))
            {
                var c = ((JArray)v).Select(x => (float)x).ToArray();
                var v3 = new Vector3(c[0], c[1], c.Length > 2 ? c[2] : 0);
                return type == typeof(Vector3) ? v3 : (object)(Vector2)v3;
            }
            return v.ToObject(type, JsonSerializer.Create(JsonUtility.settings));
        }
    }

    public static class PlayerPrefs
    {
        static Dictionary<string, JToken> data;
        /// <summary>
        /// Values are kept in a JSON file under persistentDataPath and are written only by Save,
        /// while Unity keeps them in a platform store.
        /// </summary>
        static string File => Path.Combine(Application.persistentDataPath, "PlayerPrefs.json");
        static Dictionary<string, JToken> Data
        {
            get
            {
                if (data == null)
                    data = System.IO.File.Exists(File) ? JsonConvert.DeserializeObject<Dictionary<string, JToken>>(System.IO.File.ReadAllText(File)) : new Dictionary<string, JToken>();
                return data;
            }
        }
        /// <summary>Forgets the values in memory, so the next read comes from the saved file.</summary>
        public static void Reload() => data = null;

        public static void DeleteKey(string key) => Data.Remove(key);
        public static void SetString(string key, string value) => Data[key] = value;
        public static string GetString(string key, string defaultValue = "") => Data.TryGetValue(key, out var v) && v.Type == JTokenType.String ? (string)v : defaultValue;
        public static void Save()
        {
            Directory.CreateDirectory(Application.persistentDataPath);
            System.IO.File.WriteAllText(File, JsonConvert.SerializeObject(Data));
        }
    }

    /// <summary>Unity's JsonUtility on Newtonsoft.Json: public and [SerializeField] fields only.</summary>
    public static class JsonUtility
    {
        class FieldsOnly : DefaultContractResolver
        {
            protected override List<MemberInfo> GetSerializableMembers(Type t) =>
                Clone.SerializedFields(t).Where(f => !typeof(Delegate).IsAssignableFrom(f.FieldType)).Cast<MemberInfo>().ToList();
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization ms)
            {
                var p = base.CreateProperty(member, ms);
                p.Readable = p.Writable = true;
                if (p.PropertyType == typeof(string)) p.ValueProvider = new NullAsEmpty(p.ValueProvider);
                return p;
            }
        }
        class NullAsEmpty : IValueProvider
        {
            readonly IValueProvider inner;
            public NullAsEmpty(IValueProvider inner) { this.inner = inner; }
            public object GetValue(object target) => inner.GetValue(target) ?? "";
            public void SetValue(object target, object value) => inner.SetValue(target, value);
        }
        internal static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            ContractResolver = new FieldsOnly(),
            ReferenceLoopHandling = ReferenceLoopHandling.Ignore,
            ObjectCreationHandling = ObjectCreationHandling.Replace,
        };
        public static string ToJson(object obj) => ToJson(obj, false);
        public static string ToJson(object obj, bool prettyPrint) =>
            obj == null ? "" : JsonConvert.SerializeObject(obj, prettyPrint ? Formatting.Indented : Formatting.None, settings);
        public static T FromJson<T>(string json) => JsonConvert.DeserializeObject<T>(json, settings);
        public static object FromJson(string json, Type type) => JsonConvert.DeserializeObject(json, type, settings);
        public static void FromJsonOverwrite(string json, object target) => JsonConvert.PopulateObject(json, target, settings);
    }
}
