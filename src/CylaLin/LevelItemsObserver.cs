using System.Collections.Generic;
using UnityEngine;

namespace CylaLin
{
    /// <summary>
    /// The tiles of the open levels store, so a tile being selected can deselect all the others.
    /// Belongs to its scene.
    /// </summary>
    public class LevelItemsObserver : MonoBehaviour
    {
        public static LevelItemsObserver instance;

        public List<AbstractLevelsStoreItem> items;

        /// <summary>
        /// AddComponent runs Awake at once, so instance is ready when this returns.
        /// </summary>
        public static void Create()
        {
            new GameObject("Level items observer").AddComponent<LevelItemsObserver>();
        }

        void Awake()
        {
            instance = this;
            items = new List<AbstractLevelsStoreItem>();
        }

        public void AddItem(AbstractLevelsStoreItem _item)
        {
            items.Add(_item);
        }

        public void DeselectAll()
        {
            foreach (AbstractLevelsStoreItem _item in items)
            {
                _item.Deselect();
            }
        }
    }
}
