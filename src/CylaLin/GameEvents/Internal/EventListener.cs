/*
 * Registers its UnityEvent response with a GameEvent in OnEnable and unregisters it in OnDisable,
 * so the registration follows the component's enabled state.
 */
namespace CylaLin.GameEvents.Internal
{
    using UnityEngine;
    using UnityEngine.Events;

    public class EventListener : MonoBehaviour
    {
        public GameEvent gameEvent;

        public UnityEvent responce;

        private void OnEnable()
        {
            gameEvent.RegisterListener(responce);
        }

        private void OnDisable()
        {
            gameEvent.UnregisterListener(responce);
        }
    }
}
