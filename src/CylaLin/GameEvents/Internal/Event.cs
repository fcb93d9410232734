/*
 * Serializable pairing of a GameEvent with the UnityEvent response registered to it.
 */
namespace CylaLin.GameEvents.Internal
{
    using UnityEngine;
    using UnityEngine.Events;

    [System.Serializable]
    public class Event
    {
        [HideInInspector]
        public string name;

        public GameEvent gameEvent;
        public UnityEvent responce;
    }
}
