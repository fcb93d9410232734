namespace CylaLin.GameEvents
{
    using System.Collections.Generic;
    using UnityEngine;
    using UnityEngine.Events;

    /// <summary>
    /// An event kept in an asset: the listeners that are enabled register their responses, and
    /// OnEvent invokes them.
    /// </summary>
    [CreateAssetMenu(fileName = "GameEvent", menuName = "Events/Game Event")]
    public class GameEvent : ScriptableObject
    {
        private List<UnityEvent> listeners = new List<UnityEvent>();

        public void OnEvent()
        {
            foreach (UnityEvent _listener in listeners.ToArray())
            {
                // A response may disable other listeners of this event; those are not invoked.
                if (listeners.Contains(_listener))
                {
                    _listener.Invoke();
                }
            }
        }

        public void RegisterListener(UnityEvent _listener)
        {
            listeners.Add(_listener);
        }

        public void UnregisterListener(UnityEvent _listener)
        {
            listeners.Remove(_listener);
        }
    }
}
