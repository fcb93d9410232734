/*
 * Asset holding a shared list of Components, where Add skips items already present and Remove
 * ignores absent ones.
 */
namespace CylaLin.Runtime
{
    using System.Collections.Generic;
    using UnityEngine;

    [CreateAssetMenu(fileName = "RuntimeSet Component", menuName = "CylaLin/Runtime Sets/RuntimeSet Component", order = 2)]
    public class RuntimeSetComponent : ScriptableObject
    {
        /// <summary>
        /// Because this list lives on an asset, everything that references the asset sees the same
        /// contents.
        /// </summary>
        public List<Component> Items = new List<Component>();

        public void Add(Component item)
        {
            if (!Items.Contains(item))
            {
                Items.Add(item);
            }
        }

        public void Remove(Component item)
        {
            if (Items.Contains(item))
            {
                Items.Remove(item);
            }
        }
    }
}
