// Stand-in for Unity's rendering, canvas and audio components and assets: plain state holders
// (SpriteRenderer, Renderer, Canvas, CanvasGroup, Sprite, AudioSource that records what it played, ...).
using System.Collections.Generic;

namespace UnityEngine
{
    public class Sprite : Object { }
    public class AudioClip : Object { }

    public class Renderer : Component
    {
        MaterialPropertyBlock block = new MaterialPropertyBlock();
        public void GetPropertyBlock(MaterialPropertyBlock dest) => dest.colors = new Dictionary<string, Color>(block.colors);
        public void SetPropertyBlock(MaterialPropertyBlock properties) => block.colors = new Dictionary<string, Color>(properties.colors);
    }

    public class MaterialPropertyBlock
    {
        internal Dictionary<string, Color> colors = new Dictionary<string, Color>();
        public MaterialPropertyBlock() { }
        public void SetColor(string name, Color value) => colors[name] = value;
    }

    public class SpriteRenderer : Renderer
    {
        public Color color { get; set; } = Color.white;
        public Sprite sprite { get; set; }
    }

    public class Canvas : Behaviour { }

    public class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;
        public bool blocksRaycasts { get; set; } = true;
    }

    public class AudioSource : Behaviour
    {
        // Stand-in: every clip this source has played, in order.
        public readonly List<AudioClip> played = new List<AudioClip>();
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        /// <summary>
        /// Stays true until Pause or Stop, since nothing plays in this stub; Unity's turns false
        /// once the clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; played.Add(clip); }
        public void Pause() => isPlaying = false;
        public void UnPause() => isPlaying = clip != null;
        public void Stop() => isPlaying = false;
        public void PlayOneShot(AudioClip clip) => played.Add(clip);
        /// <summary>
        /// volumeScale is ignored in this stub; Unity scales the one-shot's loudness by it.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale) => played.Add(clip);
    }

    public class AudioListener : Behaviour
    {
        public static float volume { get; set; } = 1f;
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        /// <summary>
        /// Gizmos draw nothing in this stub; in Unity they draw in the Scene view during gizmo
        /// callbacks.
        /// </summary>
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawSphere(Vector3 center, float radius) { }
    }

    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class SerializeField : System.Attribute { }
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class HideInInspector : System.Attribute { }
    [System.AttributeUsage(System.AttributeTargets.Field)]
    public sealed class TextAreaAttribute : System.Attribute { public TextAreaAttribute(int minLines, int maxLines) { } }
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class ExecuteInEditMode : System.Attribute { }
    [System.AttributeUsage(System.AttributeTargets.Class)]
    public sealed class CreateAssetMenuAttribute : System.Attribute
    {
        public string fileName { get; set; }
        public string menuName { get; set; }
    }
}

namespace UnityEngine.Serialization
{
    [System.AttributeUsage(System.AttributeTargets.Field, AllowMultiple = true)]
    public sealed class FormerlySerializedAsAttribute : System.Attribute { public FormerlySerializedAsAttribute(string oldName) { } }
}

// Unity's UI Toolkit: the game only imports the namespace.
namespace UnityEngine.UIElements { internal class Namespace { } }
