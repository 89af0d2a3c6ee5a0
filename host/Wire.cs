// The editor's part for a scene that was not kept: every serialized reference a component leaves empty
// gets a blank object of its type (a child object with that component, an empty sprite or clip); content
// (a ScriptableObject, or a scene directory whose values are in src/Resources/<type>.json) is loaded; and a
// reference to a behaviour the scene holds once points at that one.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

public class Wire
{
    readonly Dictionary<Type, Component> shared = new Dictionary<Type, Component>();
    static readonly MethodInfo LoadContent = typeof(Resources).GetMethod(nameof(Resources.Load));
    static readonly MethodInfo AddComponent = typeof(GameObject).GetMethod(nameof(GameObject.AddComponent));
    readonly HashSet<object> done = new HashSet<object>(ReferenceEqualityComparer.Instance);

    // Components that the scene holds once, which other references share.
    public void Share(params Component[] components)
    {
        foreach (var c in components) shared[c.GetType()] = c;
    }

    public T Fill<T>(T component) where T : Component
    {
        FillObject(component, component.transform, 0);
        return component;
    }

    static IEnumerable<FieldInfo> Fields(Type type)
    {
        for (var t = type; t != null && t.Assembly != typeof(Object).Assembly && t != typeof(object); t = t.BaseType)
            foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                if (f.IsPublic || f.IsDefined(typeof(SerializeField)))
                    yield return f;
    }

    void FillObject(object target, Transform owner, int depth)
    {
        if (!done.Add(target) || depth > 6) return;
        foreach (var f in Fields(target.GetType()))
        {
            var type = f.FieldType;
            var value = f.GetValue(target);
            if (type.IsArray && typeof(Object).IsAssignableFrom(type.GetElementType()))
            {
                var array = (Array)value;
                if (array == null) continue;
                for (int i = 0; i < array.Length; i++)
                    if (array.GetValue(i) as Object == null)
                        array.SetValue(Make(type.GetElementType(), f.Name + i, owner, depth), i);
            }
            else if (typeof(Object).IsAssignableFrom(type))
            {
                if (value as Object == null) f.SetValue(target, Make(type, f.Name, owner, depth));
            }
            else if (value != null && !type.IsValueType && type.IsDefined(typeof(SerializableAttribute)) && !(value is IEnumerable))
                FillObject(value, owner, depth + 1);
        }
    }

    Object Make(Type type, string name, Transform owner, int depth)
    {
        if (type == typeof(LerpComponent)) type = typeof(FadeScript);   // a blank animation
        if (type.IsAbstract || type == typeof(ObjectPool)) return null;   // pools are made by the code
        if (typeof(ScriptableObject).IsAssignableFrom(type) && type != typeof(TMPro.TMP_ColorGradient))
            return (Object)LoadContent.MakeGenericMethod(type).Invoke(null, new object[] { type.Name });
        if (type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(TMPro.TMP_ColorGradient))
            return (Object)Activator.CreateInstance(type);
        if (type == typeof(AnimationClip)) return new AnimationClip(0f, false);
        if (shared.TryGetValue(type, out var existing)) return existing;
        var go = new GameObject { name = name };
        go.transform.SetParent(owner, false);
        if (type == typeof(GameObject)) return go;
        if (type == typeof(Transform) || type == typeof(RectTransform)) return go.transform;
        var component = (Component)AddComponent.MakeGenericMethod(type).Invoke(go, null);
        if (System.IO.File.Exists(System.IO.Path.Combine(Resources.root, type.Name + ".json")))
        {
            Content.Fill(component, type.Name);
            shared[type] = component;
        }
        if (type.Assembly != typeof(Object).Assembly)
        {
            go.AddComponent<SpriteRenderer>();   // its blank art, and a hidden canvas for a screen
            go.AddComponent<Canvas>().enabled = false;
            FillObject(component, go.transform, depth + 1);
        }
        return component;
    }
}
