/*
 * Puts the chosen MonoBehaviour into a runtime set asset while this behaviour is enabled and takes
 * it out on disable.
 */
namespace CylaLin.Runtime
{
    using UnityEngine;

    public class RuntimeSetForMonobehaviour : MonoBehaviour
    {
        public RuntimeSetMonoBehaviour runtimeSet;
        public MonoBehaviour monoBehaviour;

        private void OnEnable()
        {
            runtimeSet.Add(monoBehaviour);
        }

        private void OnDisable()
        {
            runtimeSet.Remove(monoBehaviour);
        }
    }
}
