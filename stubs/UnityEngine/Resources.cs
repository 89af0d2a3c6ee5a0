// Stand-in for Unity's content loading: Resources.Load<T>(path) reads <root>/<path>.json (the game's
// src/Resources/, copied beside the build) into a new ScriptableObject, and JsonUtility.FromJsonOverwrite
// fills an object's serialized fields (public and [SerializeField] private): numbers, strings, enums (by
// value or name), Vector2/3, Color, arrays, lists and nested [Serializable] classes. A field that holds a
// ScriptableObject takes a nested JSON object (its "$type" may name a subclass) or a string, the path of
// another resource. Other engine objects (prefabs, sprites, clips) are not data and stay empty.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.Json;

namespace UnityEngine
{
    public static class Resources
    {
        public static string root = Path.Combine(AppContext.BaseDirectory, "Resources");
        static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static T Load<T>(string path) where T : Object => (T)Load(path, typeof(T));

        internal static Object Load(string path, Type type)
        {
            if (cache.TryGetValue(path, out var cached)) return cached;
            string file = Path.Combine(root, path + ".json");
            if (!File.Exists(file)) return null;
            using var doc = JsonDocument.Parse(File.ReadAllText(file));
            var obj = (Object)JsonUtility.Read(doc.RootElement, type);
            obj.name = Path.GetFileName(path);
            cache[path] = obj;
            return obj;
        }
    }

    public static class JsonUtility
    {
        public static void FromJsonOverwrite(string json, object target)
        {
            using var doc = JsonDocument.Parse(json);
            Fill(doc.RootElement, target);
        }

        // Stand-in: the fields Unity serializes for a type (public, or [SerializeField] private).
        public static IEnumerable<FieldInfo> SerializedFieldsOf(Type type) => SerializedFields(type);

        internal static IEnumerable<FieldInfo> SerializedFields(Type type) =>
            Cloner.Fields(type).Where(f => !f.IsNotSerialized && !f.IsInitOnly && (f.IsPublic || f.IsDefined(typeof(SerializeField), false)));

        // As Unity's serializer leaves them: no serialized field holds null data (a [Serializable] class,
        // array, list or string); engine object references may be empty.
        internal static void InitSerialized(object target, int depth = 0)
        {
            if (depth > 8) return;
            foreach (var f in SerializedFields(target.GetType()))
            {
                var type = f.FieldType;
                var current = f.GetValue(target);
                if (current != null && !type.IsValueType && type.IsDefined(typeof(SerializableAttribute), false) && !(current is System.Collections.IEnumerable))
                    InitSerialized(current, depth + 1);
                if (current != null || typeof(Object).IsAssignableFrom(type) || type.IsValueType) continue;
                if (type == typeof(string)) f.SetValue(target, "");
                else if (type.IsArray) f.SetValue(target, Array.CreateInstance(type.GetElementType(), 0));
                else if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>)) f.SetValue(target, Activator.CreateInstance(type));
                else if (type.IsDefined(typeof(SerializableAttribute), false) && !type.IsAbstract && type.GetConstructor(Type.EmptyTypes) != null
                         && !typeof(Delegate).IsAssignableFrom(type))
                {
                    var value = Activator.CreateInstance(type);
                    InitSerialized(value, depth + 1);
                    f.SetValue(target, value);
                }
            }
        }

        static void Fill(JsonElement json, object target)
        {
            var fields = SerializedFields(target.GetType()).ToList();
            foreach (var prop in json.EnumerateObject())
            {
                var f = fields.FirstOrDefault(x => x.Name == prop.Name);
                if (f != null) f.SetValue(target, Read(prop.Value, f.FieldType));
            }
        }

        internal static object Read(JsonElement json, Type type)
        {
            if (json.ValueKind == JsonValueKind.Null) return null;
            if (type == typeof(string)) return json.GetString();
            if (type == typeof(bool)) return json.GetBoolean();
            if (type.IsEnum)
                return json.ValueKind == JsonValueKind.String ? Enum.Parse(type, json.GetString()) : Enum.ToObject(type, json.GetInt32());
            if (type.IsPrimitive || type == typeof(decimal)) return Convert.ChangeType(json.GetDouble(), type);
            if (type == typeof(Vector2)) return new Vector2(Num(json, "x"), Num(json, "y"));
            if (type == typeof(Vector3)) return new Vector3(Num(json, "x"), Num(json, "y"), Num(json, "z"));
            if (type == typeof(Color)) return new Color(Num(json, "r"), Num(json, "g"), Num(json, "b"), json.TryGetProperty("a", out _) ? Num(json, "a") : 1f);
            if (type.IsArray)
            {
                var items = json.EnumerateArray().Select(e => Read(e, type.GetElementType())).ToArray();
                var array = Array.CreateInstance(type.GetElementType(), items.Length);
                for (int i = 0; i < items.Length; i++) array.SetValue(items[i], i);
                return array;
            }
            if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>))
            {
                var list = (IList)Activator.CreateInstance(type);
                foreach (var e in json.EnumerateArray()) list.Add(Read(e, type.GetGenericArguments()[0]));
                return list;
            }
            if (typeof(Object).IsAssignableFrom(type))
            {
                if (json.ValueKind == JsonValueKind.String) return Resources.Load(json.GetString(), type);
                if (!typeof(ScriptableObject).IsAssignableFrom(type) && !json.TryGetProperty("$type", out _)) return null;
            }
            if (json.ValueKind != JsonValueKind.Object) return null;
            Type concrete = json.TryGetProperty("$type", out var t) ? FindType(t.GetString()) : type;
            // Objects are made through their constructor, private ones included, even for a
            // ScriptableObject, which Unity makes only through ScriptableObject.CreateInstance.
            object value = Activator.CreateInstance(concrete, true);
            if (!concrete.IsValueType) InitSerialized(value);
            Fill(json, value);
            return value;
        }

        static float Num(JsonElement json, string name) => json.TryGetProperty(name, out var v) ? (float)v.GetDouble() : 0f;

        static Type FindType(string name) => AppDomain.CurrentDomain.GetAssemblies()
            .Select(a => a.GetType(name)).FirstOrDefault(t => t != null) ?? throw new ArgumentException("No type " + name);
    }
}
