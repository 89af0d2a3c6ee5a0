// Stand-in for UnityEngine.Input, Camera and Screen: the pointer and keys are set by the start or a test
// (StandIn), as a player's would be; the camera maps screen points to the world orthographically.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum KeyCode { DownArrow, Escape, F1, O, P, R, UpArrow, V, X, Z }

    public static class Input
    {
        internal static Vector3 pointer;
        internal static readonly bool[] held = new bool[3];
        internal static readonly bool[] down = new bool[3];
        internal static readonly bool[] up = new bool[3];
        internal static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();

        public static Vector3 mousePosition => pointer;
        public static bool GetMouseButton(int button) => held[button];
        public static bool GetMouseButtonDown(int button) => down[button];
        public static bool GetMouseButtonUp(int button) => up[button];
        public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);

        internal static void EndFrame()
        {
            for (int i = 0; i < 3; i++) down[i] = up[i] = false;
            keysDown.Clear();
        }
    }

    public static class Screen
    {
        public static int width { get; internal set; } = 1920;
        public static int height { get; internal set; } = 1080;
    }

    public class Camera : Behaviour
    {
        internal float orthographicSize = 5f;

        /// <summary>
        /// In Unity, Camera.main is the first enabled camera tagged MainCamera; this stub ignores
        /// tags and returns the first enabled Camera on any active object.
        /// </summary>
        public static Camera main => Scene.objects.ToArray().Where(g => g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = 2f * orthographicSize / Screen.height;
            Vector3 c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * unit, c.y + (p.y - Screen.height / 2f) * unit, p.z + c.z);
        }
    }
}
