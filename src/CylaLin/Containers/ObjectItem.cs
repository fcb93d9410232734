/*
 * Serializable pairing of a name with any Unity Object reference.
 */
namespace CylaLin.Containers
{
    using UnityEngine;

    [System.Serializable]
    public class ObjectItem
    {
        public string name;
        public Object obj;
    }
}
