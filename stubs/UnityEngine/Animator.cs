// Stand-in for UnityEngine.Animator and AnimationClip: parameters, layer weight and speed, and animation
// events. The controller is plain asset data given by the start or a test: `clips` maps a trigger or bool
// name (or "" for the entry state) to a clip whose events call a method on the object at their time (an event
// that sets its own clip again plays it again from its start); a clip plays at the value of the float parameter
// that its speedParameter names (the state's multiplier), if set.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class AnimationClip : Object
    {
        public float length { get; }
        internal readonly bool loop;
        internal readonly (float time, string function)[] events;
        internal string speedParameter;

        // Stand-in: a clip of the given length whose events call the named methods at their times.
        public AnimationClip(float length, bool loop, params (float time, string function)[] events)
        {
            this.length = length; this.loop = loop; this.events = events;
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        readonly Dictionary<int, float> layerWeights = new Dictionary<int, float>();
        // Stand-in: the controller, trigger or bool name -> clip; "" is the entry state.
        public Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        internal AnimationClip playing;
        internal string state = "";
        float elapsed = -1;

        public float speed { get; set; } = 1f;

        /// <summary>
        /// Here the trigger stays set and its clip starts at once. Unity clears a trigger once a
        /// transition uses it.
        /// </summary>
        public void SetTrigger(string name) { parameters[name] = true; Play(name); }
        public void SetBool(string name, bool value) { parameters[name] = value; if (value) Play(name); }
        public void SetFloat(string name, float value) => parameters[name] = value;
        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) && v is int i ? i : 0;
        /// <summary>
        /// The weight is stored here but never read. In Unity it blends the layer.
        /// </summary>
        public void SetLayerWeight(int layer, float weight) => layerWeights[layer] = weight;

        // Enabled again (as a pooled object is): back to the entry state, or the state a bool holds.
        internal void Rewind() { playing = null; state = ""; elapsed = -1; }

        void Play(string name)
        {
            if (!clips.TryGetValue(name, out var clip)) return;
            state = name; playing = clip; elapsed = 0;
        }

        internal static void StepAll(float dt)
        {
            foreach (var a in Scene.objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Animator>()))
                if (a.enabled) a.Step(dt);
        }

        void Step(float dt)
        {
            if (playing == null && elapsed < 0)
                Play(parameters.Where(p => p.Value is true && clips.ContainsKey(p.Key)).Select(p => p.Key).FirstOrDefault() ?? "");
            if (playing == null) return;
            var clip = playing;
            float multiplier = clip.speedParameter != null && parameters.TryGetValue(clip.speedParameter, out var m) && m is float f ? f : 1f;
            float from = elapsed, to = elapsed + dt * speed * multiplier;
            foreach (var e in clip.events)
                if ((e.time > from || (from == 0 && e.time == 0)) && e.time <= to)
                {
                    Scene.SendMessage(gameObject, e.function);
                    if (playing != clip || elapsed != from || destroyed) return;
                }
            elapsed = to;
            if (elapsed >= clip.length)
            {
                if (clip.loop) elapsed = clip.length > 0 ? elapsed % clip.length : 0;
                else if (state != "" && clips.ContainsKey("")) Play("");
                else playing = null;
            }
        }
    }
}
