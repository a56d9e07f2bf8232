// Stand-in for the Unity engine: Instantiate's deep copy. Serialized fields (public or
// [SerializeField]) are copied; a reference into the copied hierarchy points to the copy.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    internal static class Clone
    {
        internal static GameObject GameObjectOf(Object o) => o is GameObject g ? g : (o as Component)?.gameObject;

        internal static Object Instantiate(Object original, Transform parent, bool worldPositionStays)
        {
            if (original is ScriptableObject so)
            {
                var copy = (ScriptableObject)Activator.CreateInstance(so.GetType(), true);
                CopyFields(so, copy, new Dictionary<Object, Object>());
                copy.name = so.name + "(Clone)";
                return copy;
            }
            var src = GameObjectOf(original) ?? throw new ArgumentException("The Object you want to instantiate is null.");
            var map = new Dictionary<Object, Object>();
            var root = CopyTree(src, map);
            foreach (var pair in map.ToList())
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, pair.Value, map);
            root.name = src.name + "(Clone)";
            root.transform.localPosition = src.transform.position;
            var before = Lifecycle.Snapshot(root);      // all inactive while being built
            foreach (var t in root.transform.Walk()) { t.gameObject.template = false; Host.Register(t.gameObject); }
            var p = parent;
            if (p != null)
            {
                root.transform.SetParent(p, worldPositionStays);
                if (!worldPositionStays) root.transform.localPosition = src.transform.localPosition;
            }
            Lifecycle.Transition(before);
            return map[original];
        }

        static GameObject CopyTree(GameObject src, Dictionary<Object, Object> map)
        {
            var go = new GameObject(src.name, true) { tag = src.tag, layer = src.layer };
            go.SetActive(src.activeSelf);
            var st = (RectTransform)src.transform; var dt = (RectTransform)go.transform;
            dt.localPosition = st.localPosition; dt.localRotation = st.localRotation; dt.localScale = st.localScale;
            dt.sizeDelta = st.sizeDelta; dt.pivot = st.pivot;
            map[src] = go; map[st] = dt;
            foreach (var c in src.components.Skip(1))
            {
                var copy = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.gameObjectRef = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in src.transform.children)
            {
                var cc = CopyTree(child.gameObject, map);
                cc.transform.SetParentQuiet(dt);
            }
            return go;
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (var t = type; t != null && t != typeof(Object); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField)) ) && !f.IsNotSerialized && !f.IsInitOnly)
                        yield return f;
        }

        internal static void CopyFields(object src, object dst, Dictionary<Object, Object> map)
        {
            foreach (var f in SerializedFields(src.GetType()))
                if (TryCopy(f.GetValue(src), f.FieldType, map, out var v)) f.SetValue(dst, v);
        }

        static bool TryCopy(object v, Type type, Dictionary<Object, Object> map, out object result)
        {
            result = v;
            // A null field stays null in the copy, for lists, arrays and [Serializable] classes
            // too; Unity's serializer gives such fields an empty list or array or a new instance.
            if (v == null) return !typeof(Delegate).IsAssignableFrom(type) && !typeof(Events.UnityEventBase).IsAssignableFrom(type);
            if (v is Object o) { result = map.TryGetValue(o, out var m) ? m : o; return true; }
            var t = v.GetType();
            // Every struct is copied, [Serializable] or not; Unity leaves fields of a
            // non-serializable struct type of the game's own at their default in the clone.
            if (t.IsPrimitive || t.IsEnum || v is string || t.IsValueType) return true;
            if (v is Array a)
            {
                var copy = Array.CreateInstance(t.GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) if (TryCopy(a.GetValue(i), t.GetElementType(), map, out var e)) copy.SetValue(e, i);
                result = copy;
                return true;
            }
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(t);
                foreach (var item in (IList)v) list.Add(TryCopy(item, t.GetGenericArguments()[0], map, out var e) ? e : null);
                result = list;
                return true;
            }
            if (t.IsDefined(typeof(SerializableAttribute)) && !typeof(Delegate).IsAssignableFrom(t) && !(v is Events.UnityEventBase) && !(v is IDictionary))
            {
                var copy = Activator.CreateInstance(t, true);
                CopyFields(v, copy, map);
                result = copy;
                return true;
            }
            return false;
        }
    }

}
