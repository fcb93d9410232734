using UnityEngine;

namespace CylaLin
{
    /// <summary>
    /// A tile of a levels store, as LevelsStoreInstantiator builds it and LevelItemsObserver
    /// deselects it.
    /// </summary>
    public abstract class AbstractLevelsStoreItem : MonoBehaviour
    {
        /// <summary>
        /// Zero-based place of the tile in the store.
        /// </summary>
        public abstract void AssignIndex(int _index);

        /// <summary>
        /// One-based number shown on the tile.
        /// </summary>
        public abstract void AssignItemNumber(int _number);

        public abstract void Initialize(LevelSummary _levelSummary);

        public abstract void Deselect();

        /// <summary>
        /// Unlocks the level free of charge.
        /// </summary>
        public abstract void UnlockInstantly();
    }
}
