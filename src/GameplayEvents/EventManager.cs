using System.Collections.Generic;

using UnityEngine;

namespace GameplayEvents
{
    /// <summary>
    /// Relays gameplay events to the listeners added for them. The gameplay scene creates one on
    /// every load, so listeners are kept for that scene only.
    /// </summary>
    public class EventManager : MonoBehaviour
    {
        private static EventManager instance;

        public static EventManager Instance { get { return instance; } }

        private Dictionary<EVENT_TYPE, List<IEventListener>> listeners = new Dictionary<EVENT_TYPE, List<IEventListener>>();

        void Awake()
        {
            instance = this;
        }

        public void AddListener(EVENT_TYPE _eventType, IEventListener _listener)
        {
            List<IEventListener> _list;
            if (!listeners.TryGetValue(_eventType, out _list))
            {
                _list = new List<IEventListener>();
                listeners.Add(_eventType, _list);
            }
            _list.Add(_listener);
        }

        public void OnEvent(EVENT_TYPE _eventType, Component _sender, Object _param)
        {
            List<IEventListener> _list;
            if (!listeners.TryGetValue(_eventType, out _list))
            {
                return;
            }
            foreach (IEventListener _listener in _list)
            {
                _listener.OnEvent(_eventType, _sender, _param);
            }
        }
    }
}
