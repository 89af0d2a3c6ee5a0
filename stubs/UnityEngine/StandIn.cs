// Stand-in calls, not Unity API: what the start and the tests use to drive the stand-in engine in place of
// the Unity player and its editor (step the frame loop, set the pointer and keys, set an inspector field,
// quit, clear the scene).
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class StandIn
    {
        // One frame of the given length.
        public static void Step(float seconds = 1f / 30f) => Scene.Frame(seconds);

        // Frames of the given length until the time has passed.
        public static void Run(float seconds, float frame = 1f / 30f)
        {
            for (float t = 0; t < seconds - 1e-4f; t += frame) Scene.Frame(frame);
        }

        // The pointer at a screen point, with the main button held or not (press and release are seen for a frame).
        public static void Pointer(Vector3 screenPoint, bool held)
        {
            Input.pointer = screenPoint;
            if (held && !Input.held[0]) Input.down[0] = true;
            if (!held && Input.held[0]) Input.up[0] = true;
            Input.held[0] = held;
        }

        // The pointer over a world point, as the main camera sees it.
        public static void PointerAtWorld(Vector3 world, bool held)
        {
            var cam = Camera.main;
            float unit = 2f * cam.orthographicSize / Screen.height;
            Vector3 c = cam.transform.position;
            Pointer(new Vector3((world.x - c.x) / unit + Screen.width / 2f, (world.y - c.y) / unit + Screen.height / 2f, 0), held);
        }

        public static void PressKey(KeyCode key) => Input.keysDown.Add(key);

        // The inspector's part: sets a serialized field (public or private, in a base class too).
        public static T Set<T>(T target, string field, object value)
        {
            for (var t = target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f == null) continue;
                f.SetValue(target, value);
                return target;
            }
            throw new System.MissingFieldException(target.GetType().Name, field);
        }

        // Reads a field the same way (for a check); a Type reads a static field.
        public static object Get(object target, string field)
        {
            for (var t = target as System.Type ?? target.GetType(); t != null; t = t.BaseType)
            {
                var f = t.GetField(field, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                if (f != null) return f.GetValue(target is System.Type ? null : target);
            }
            throw new System.MissingFieldException(target.GetType().Name, field);
        }

        // A new inactive GameObject with the given components; SetActive(true) wakes them, as a loaded scene does.
        public static GameObject Build(string name, params System.Type[] components)
        {
            var go = new GameObject { name = name };
            go.activeSelf = false;
            foreach (var c in components) go.AddComponent(c);
            return go;
        }

        // A prefab: an object outside the scene that Instantiate copies; its components wake in the copies.
        public static GameObject Prefab(string name, params System.Type[] components)
        {
            var go = new GameObject { name = name };
            Scene.objects.Remove(go);
            go.prefab = true;
            foreach (var c in components) go.AddComponent(c);
            return go;
        }

        // The animation event of a clip: calls the method on every behaviour of the object that has it.
        public static void SendMessage(GameObject go, string method) => Scene.SendMessage(go, method);

        // The player leaves the app or comes back to it: OnApplicationFocus on every running behaviour.
        public static void Focus(bool focus) => Scene.Focus(focus);

        // Quitting: OnApplicationQuit on every running behaviour.
        public static void Quit() => Scene.Quit();

        // A new, empty scene: every object destroyed, time and input reset.
        public static void Clear()
        {
            Scene.Clear();
            Input.EndFrame();
            Input.held[0] = Input.held[1] = Input.held[2] = false;
        }
    }

}
