// Stand-in for Unity's Instantiate copy: clones a GameObject hierarchy with its components, or a
// ScriptableObject, copying serialized data deeply; references into the copied hierarchy point at the copies.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    internal static class Cloner
    {
        internal static GameObject CloneHierarchy(GameObject source, Transform parent, bool worldSpace)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<(Component from, Component to)>();
            GameObject root = CopyObjects(source, map, pairs);
            foreach (var (from, to) in pairs) CopyFields(from, to, map);
            root.activeSelf = false;
            root.transform.SetParent(parent, worldSpace);
            if (!worldSpace)
            {
                root.transform.localPosition = source.transform.localPosition;
                root.transform.localRotation = source.transform.localRotation;
                root.transform.localScale = source.transform.localScale;
            }
            root.name = source.name + "(Clone)";
            root.SetActive(source.activeSelf);
            return root;
        }

        static GameObject CopyObjects(GameObject source, Dictionary<object, object> map, List<(Component, Component)> pairs)
        {
            var go = new GameObject(true) { name = source.name, layer = source.layer, tag = source.tag, activeSelf = source.activeSelf || source.prefab };
            map[source] = go;
            foreach (var c in source.components)
            {
                var copy = (Component)c.ShallowCopy();
                copy.gameObject = go;
                if (copy is MonoBehaviour mb) mb.coroutines = new List<Coroutine>();
                if (copy is Transform t) t.ResetChildren();
                go.components.Add(copy);
                map[c] = copy;
                pairs.Add((c, copy));
            }
            foreach (var child in source.transform.children)
            {
                var cg = CopyObjects(child.gameObject, map, pairs);
                cg.transform.SetParentRaw(go.transform);
            }
            return go;
        }

        static readonly HashSet<Type> core = new HashSet<Type> { typeof(object), typeof(Object), typeof(ScriptableObject),
            typeof(Component), typeof(Behaviour), typeof(MonoBehaviour), typeof(Transform), typeof(RectTransform) };

        /// <summary>
        /// Yields every instance field, public or private, serialized or not, so the clone gets the
        /// source's value for each one, whereas Unity's Instantiate copies only serialized fields
        /// and leaves the rest at their initial values.
        /// </summary>
        internal static IEnumerable<FieldInfo> Fields(Type type)
        {
            for (Type t = type; t != null && !core.Contains(t); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    yield return f;
        }

        static void CopyFields(object from, object to, Dictionary<object, object> map)
        {
            foreach (var f in Fields(from.GetType()))
                f.SetValue(to, Copy(f.GetValue(from), map, false));
        }

        // Copies a field value: objects of the copied hierarchy are remapped, serialized data is copied.
        internal static object Copy(object value, Dictionary<object, object> map, bool root)
        {
            if (value == null) return null;
            if (map.TryGetValue(value, out var mapped)) return mapped;
            Type type = value.GetType();
            if (type.IsPrimitive || type.IsEnum || value is string || value is Delegate) return value;
            if (value is Object uo)
            {
                if (!root || !(uo is ScriptableObject)) return value;
                var so = uo.ShallowCopy();
                map[value] = so;
                CopyFields(value, so, map);
                return so;
            }
            if (value is Events.UnityEventBase unityEvent)
            {
                var copy = unityEvent.CopyWith(map);
                map[value] = copy;
                return copy;
            }
            if (value is Array array)
            {
                var copy = (Array)array.Clone();
                map[value] = copy;
                for (int i = 0; i < array.Length; i++) copy.SetValue(Copy(array.GetValue(i), map, false), i);
                return copy;
            }
            // Dictionaries are copied deeply here, although Unity does not serialize Dictionary
            // fields, so its Instantiate does not carry their contents over.
            if (value is IDictionary dictionary && type.IsGenericType)
            {
                var copy = (IDictionary)Activator.CreateInstance(type);
                map[value] = copy;
                foreach (DictionaryEntry e in dictionary) copy[e.Key] = Copy(e.Value, map, false);
                return copy;
            }
            if (value is IList list && type.IsGenericType)
            {
                var copy = (IList)Activator.CreateInstance(type);
                map[value] = copy;
                foreach (var item in list) copy.Add(Copy(item, map, false));
                return copy;
            }
            if (type.IsDefined(typeof(SerializableAttribute), false) && !type.IsValueType
                && type.Assembly != typeof(Object).Assembly && type.Assembly != typeof(object).Assembly)
            {
                var copy = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(value, null);
                map[value] = copy;
                CopyFields(value, copy, map);
                return copy;
            }
            return value;
        }
    }
}
