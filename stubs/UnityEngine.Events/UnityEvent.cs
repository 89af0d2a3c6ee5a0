// Stand-in for UnityEngine.Events: UnityAction delegates and UnityEvents that call their listeners.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    [Serializable]
    public abstract class UnityEventBase
    {
        internal List<Delegate> calls = new List<Delegate>();

        public void RemoveAllListeners() => calls.Clear();

        protected void InvokeAll(params object[] args)
        {
            foreach (var call in calls.ToArray()) call.DynamicInvoke(args);
        }

        // A copy for Instantiate: listeners on objects of the copied hierarchy point at the copies.
        internal UnityEventBase CopyWith(IDictionary<object, object> map)
        {
            var copy = (UnityEventBase)MemberwiseClone();
            copy.calls = calls.Select(d => d.Target != null && map.TryGetValue(d.Target, out var target)
                ? Delegate.CreateDelegate(d.GetType(), target, d.Method) : d).ToList();
            return copy;
        }
    }

    [Serializable]
    public class UnityEvent : UnityEventBase
    {
        public UnityEvent() { }
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveListener(UnityAction call) => calls.Remove(call);
        public void Invoke() => InvokeAll();
    }

    [Serializable]
    public class UnityEvent<T0> : UnityEventBase
    {
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        /// <summary>
        /// Internal here, while Unity's Invoke is public, so only code in this assembly can raise a
        /// one-argument event.
        /// </summary>
        internal void Invoke(T0 arg0) => InvokeAll(arg0);
    }
}
