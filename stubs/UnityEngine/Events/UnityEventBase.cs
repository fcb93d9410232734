// Stand-in for Unity's UnityEventBase (UnityEngine.Events): the listener list of every UnityEvent.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        readonly List<Delegate> listeners = new List<Delegate>();

        public void RemoveAllListeners()
        {
            listeners.Clear();
        }

        internal void AddCall(Delegate call)
        {
            if (call != null) listeners.Add(call);
        }

        internal void RemoveCall(Delegate call)
        {
            listeners.RemoveAll(l => l.Equals(call));
        }

        /// <summary>A copy, so a listener may add or remove listeners while the event is invoked.</summary>
        internal Delegate[] Calls()
        {
            return listeners.ToArray();
        }
    }
}
