using UnityEngine;

namespace GameplayEvents
{
    /// <summary>
    /// Told by EventManager of the events it was added for.
    /// </summary>
    public interface IEventListener
    {
        void OnEvent(EVENT_TYPE _eventType, Component _sender, Object _param);
    }
}
