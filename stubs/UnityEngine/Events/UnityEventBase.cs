// Stand-in for Unity's UnityEventBase (UnityEngine.Events): the listener list of every UnityEvent.
using System;
using System.Collections.Generic;

namespace UnityEngine.Events
{
    [Serializable]
    public abstract class UnityEventBase
    {
        readonly List<Delegate> listeners = new List<Delegate>();

        internal void AddCall(Delegate call)
        {
            if (call != null) listeners.Add(call);
        }

        /// <summary>A copy, so a listener may add listeners while the event is invoked.</summary>
        internal Delegate[] Calls()
        {
            return listeners.ToArray();
        }
    }
}
