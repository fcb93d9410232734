/*
 * Serializable pairing of a name with a GameObject, editable in the Inspector.
 */
namespace CylaLin.Containers
{
    using UnityEngine;

    [System.Serializable]
    public class GameObjectItem
    {
        public string name;
        public GameObject gameObject;
    }
}
