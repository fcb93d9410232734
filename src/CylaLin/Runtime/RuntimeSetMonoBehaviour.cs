/*
 * Asset holding a shared list of MonoBehaviours, where Add never inserts a duplicate and Remove
 * ignores items not present.
 */
namespace CylaLin.Runtime
{
    using System.Collections.Generic;
    using UnityEngine;

    [CreateAssetMenu(fileName = "RuntimeSet MonoBehaviour", menuName = "CylaLin/Runtime Sets/RuntimeSet MonoBehaviour", order = 1)]
    public class RuntimeSetMonoBehaviour : ScriptableObject
    {
        public List<MonoBehaviour> Items = new List<MonoBehaviour>();

        /// <summary>
        /// Contains scans the list linearly, so each Add costs time proportional to the set's size.
        /// </summary>
        public void Add(MonoBehaviour item)
        {
            if (!Items.Contains(item))
            {
                Items.Add(item);
            }
        }

        public void Remove(MonoBehaviour item)
        {
            if (Items.Contains(item))
            {
                Items.Remove(item);
            }
        }
    }
}
