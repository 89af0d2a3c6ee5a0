// The editor's part for a scene that was not kept: every serialized reference a component leaves empty gets
// a blank object of its type (a child object with that component, an empty sprite or clip, a prefab with the
// component its name says); content (a ScriptableObject, or a scene directory whose values are in
// src/Resources/<type>.json) is loaded; and a reference to a behaviour the scene holds once (one that refers
// to others) points at that one.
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

    // The scene's one instance of a behaviour, as references to it point at.
    public T Shared<T>() where T : Component => shared.TryGetValue(typeof(T), out var c) ? (T)c : null;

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
        if (!done.Add(target) || depth > 12) return;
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
                        array.SetValue(Make(type.GetElementType(), f.Name + i, owner, depth, false), i);
            }
            else if (typeof(Object).IsAssignableFrom(type))
            {
                if (value as Object == null) f.SetValue(target, Make(type, f.Name, owner, depth, true));
            }
            else if (value != null && !type.IsValueType && type.IsDefined(typeof(SerializableAttribute)) && !(value is IEnumerable))
                FillObject(value, owner, depth + 1);
        }
    }

    // A prefab field gets a blank prefab that carries the game's component its name says
    // (SpellUIPrefab: SpellUI, purchaseAnimPrefab: PurchaseAnimScript).
    GameObject Prefab(string name, int depth)
    {
        string kind = name.Substring(0, name.Length - "prefab".Length);
        var type = typeof(GameLoader).Assembly.GetTypes().FirstOrDefault(t => typeof(Component).IsAssignableFrom(t) && !t.IsAbstract
            && (t.Name.Equals(kind, StringComparison.OrdinalIgnoreCase) || t.Name.Equals(kind + "UI", StringComparison.OrdinalIgnoreCase) || t.Name.Equals(kind + "Script", StringComparison.OrdinalIgnoreCase)));
        return Prefab(name, type, depth);
    }

    public GameObject Prefab(string name, Type type, int depth = 0)
    {
        var prefab = StandIn.Prefab(name);
        if (type == null) return prefab;
        Blank(prefab);
        FillObject(AddComponent.MakeGenericMethod(type).Invoke(prefab, null), prefab.transform, depth + 1);
        return prefab;
    }

    // The blank art of a behaviour's object: a sprite, a hidden canvas for a screen, and the UI parts that the
    // game's behaviours look for on their own object (image, button, text, canvas group and its fade, a
    // pop-in, animator, event trigger).
    public static void Blank(GameObject go)
    {
        go.AddComponent<SpriteRenderer>();
        go.AddComponent<Canvas>().enabled = false;
        go.AddComponent<UnityEngine.UI.Image>();
        go.AddComponent<UnityEngine.UI.Button>();
        go.AddComponent<TMPro.TextMeshProUGUI>();
        var group = go.AddComponent<CanvasGroup>();
        StandIn.Set(go.AddComponent<FadeScript>(), "canvasGroup", group);
        go.AddComponent<EaseOutBackScale>();
        go.AddComponent<Animator>();
        go.AddComponent<UnityEngine.EventSystems.EventTrigger>();
    }

    // The scene names a scene change asks for, as the scenes' inspectors set them.
    public static void NameScenes(SceneTransition transition)
    {
        StandIn.Set(transition, "menuScene", "MainMenu");
        StandIn.Set(transition, "shopScene", "Shop");
        StandIn.Set(transition, "campaignScene", "Campaign");
    }

    // A behaviour that refers to other behaviours of the game (a list, a tab, a manager) is one in the scene.
    static bool Composite(Type type) => Fields(type).Any(f =>
        typeof(MonoBehaviour).IsAssignableFrom(f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType)
        && (f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType).Assembly == typeof(GameLoader).Assembly);

    Object Make(Type type, string name, Transform owner, int depth, bool single)
    {
        if (type == typeof(LerpComponent)) type = typeof(FadeScript);   // a blank animation
        if (type.IsAbstract || type == typeof(ObjectPool)) return null;   // pools are made by the code
        if (typeof(ScriptableObject).IsAssignableFrom(type) && type != typeof(TMPro.TMP_ColorGradient))
            return (Object)LoadContent.MakeGenericMethod(type).Invoke(null, new object[] { type.Name });
        if (type == typeof(Sprite) || type == typeof(AudioClip) || type == typeof(TMPro.TMP_ColorGradient))
            return (Object)Activator.CreateInstance(type);
        if (type == typeof(AnimationClip)) return new AnimationClip(0f, false);
        if (shared.TryGetValue(type, out var existing)) return existing;
        if (type == typeof(GameObject) && name.EndsWith("prefab", StringComparison.OrdinalIgnoreCase)) return Prefab(name, depth);
        var go = new GameObject { name = name };
        go.transform.SetParent(owner, false);
        if (type == typeof(GameObject))
        {
            go.AddComponent<TMPro.TextMeshProUGUI>();   // a blank object may show a text
            return go;
        }
        if (type == typeof(Transform) || type == typeof(RectTransform)) return go.transform;
        var component = (Component)AddComponent.MakeGenericMethod(type).Invoke(go, null);
        if (component is UnityEngine.UI.Selectable)   // a control's own image and label
        {
            go.AddComponent<UnityEngine.UI.Image>();
            go.AddComponent<TMPro.TextMeshProUGUI>();
        }
        if (System.IO.File.Exists(System.IO.Path.Combine(Resources.root, type.Name + ".json")))
        {
            Content.Fill(component, type.Name);
            shared[type] = component;
        }
        if (type.Assembly != typeof(Object).Assembly)
        {
            if (single && Composite(type)) shared[type] = component;
            Blank(go);
            FillObject(component, go.transform, depth + 1);
        }
        return component;
    }
}
