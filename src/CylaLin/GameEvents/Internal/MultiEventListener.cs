/*
 * Registers each entry's response with its paired GameEvent when enabled, and unregisters every
 * entry when disabled.
 */
namespace CylaLin.GameEvents.Internal
{
    using System.Collections.Generic;
    using UnityEngine;

    public class MultiEventListener : MonoBehaviour
    {
        public List<Event> events;

        private void OnEnable()
        {
            foreach (var item in events)
            {
                item.gameEvent.RegisterListener(item.responce);
            }
        }

        private void OnDisable()
        {
            // Walks the same list as OnEnable, so each pair is unregistered from the event it was
            // registered with.
            foreach (var item in events)
            {
                item.gameEvent.UnregisterListener(item.responce);
            }
        }
    }
}
