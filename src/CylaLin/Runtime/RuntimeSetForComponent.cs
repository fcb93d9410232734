/*
 * Puts the chosen component into a runtime set asset while this behaviour is enabled and takes it
 * out on disable.
 */
namespace CylaLin.Runtime
{
    using UnityEngine;

    public class RuntimeSetForComponent : MonoBehaviour
    {
        public RuntimeSetComponent runtimeSet;
        public Component component;

        private void OnEnable()
        {
            runtimeSet.Add(component);
        }

        private void OnDisable()
        {
            runtimeSet.Remove(component);
        }
    }
}
