/*
 * A ScriptableObject asset holding a list of prefab entries. Instantiate walks the list in order
 * and creates one copy of each entry that is marked active and has a prefab assigned; the asset
 * keeps no state from a call.
 */
namespace CylaLin.Containers
{
    using System.Collections.Generic;
    using UnityEngine;
    using CylaLin.Containers.Internal;

    /// <summary>
    /// Prefabs that are instantiated together; entries that are not active are skipped.
    /// </summary>
    [CreateAssetMenu(fileName = "InstantiationSet", menuName = "Containers/Instantiation Set")]
    public class InstantiationSet : ScriptableObject
    {
        public List<InstantiatedObject> objects = new List<InstantiatedObject>();

        public void Instantiate()
        {
            foreach (InstantiatedObject _object in objects)
            {
                if (_object.isActive && _object.gameObject != null)
                {
                    // Object.Instantiate with only the prefab puts the copy at the prefab's own
                    // position with no parent, and the returned copy is not kept.
                    Instantiate(_object.gameObject);
                }
            }
        }
    }
}
