/*
 * Serializable record of a named GameObject with an active flag, which the constructor sets to
 * true.
 */
namespace CylaLin.Containers.Internal
{
    using UnityEngine;

    [System.Serializable]
    public class InstantiatedObject
    {
        public bool isActive;

        public string name;

        public GameObject gameObject;

        public InstantiatedObject()
        {
            isActive = true;
        }
    }
}
