using System.Collections.Generic;
using UnityEngine;

namespace CylaLin
{
    /// <summary>
    /// The adventure twin of ArcadeLevelsStorePostProcess: holds the tiles in registration order,
    /// offers the level after each unlocked one for sale and picks the tile selected on entry.
    /// </summary>
    public class PassableLevelStorePostprocess : MonoBehaviour
    {
        public static PassableLevelStorePostprocess instance;

        public List<PassableLevelsStoreItem> passableItems;
        private bool _isFirstPostprocess = true;

        private void Awake()
        {
            // The list exists before the tiles register in their Initialize.
            instance = this;

            passableItems = new List<PassableLevelsStoreItem>();
        }

        /// <summary>
        /// Runs once the tiles are built (LevelsStoreInstantiator's postprocess event) and after
        /// each purchase.
        /// </summary>
        public void PostprocessItems()
        {
            MakeAvailableNextAfterUnlocked();
            SelectCorrectItem();
        }

        void MakeAvailableNextAfterUnlocked()
        {
            // The last tile has no successor to offer.
            for (int i = 0; i < passableItems.Count - 1; i++)
            {
                if (passableItems[i].isUnlocked && !passableItems[i + 1].isUnlocked)
                {
                    passableItems[i + 1].MakeAvailableForPurchase();
                }
            }
        }

        void SelectCorrectItem()
        {
            // Only the first pass selects and turns the page; purchases leave both alone.
            if (_isFirstPostprocess)
            {
                _isFirstPostprocess = false;

                if (PassableStoreBookmark.instance != null)
                {
                    SelectItemFromBookmark();
                }
                else
                {
                    SelectLastUnlocked();
                }
            }
        }

        /// <summary>
        /// The bookmark is kept: the debrief and the navigation popup still read it. Its item can
        /// be one past the last tile after GoNextItem, so it is held to the last tile.
        /// </summary>
        void SelectItemFromBookmark()
        {
            SelectItem(Mathf.Min(PassableStoreBookmark.instance.item, passableItems.Count - 1));
        }

        void SelectLastUnlocked()
        {
            int _lastUnlocked = 0;

            for (int i = 0; i < passableItems.Count; i++)
            {
                if (passableItems[i].isUnlocked)
                {
                    _lastUnlocked = i;
                }
            }

            SelectItem(_lastUnlocked);
        }

        void SelectItem(int _index)
        {
            passableItems[_index].Select();
            // There are eight tiles per page, so tile 17 is on page 2.
            PageViewer.instance.GoToPage(_index / 8);
        }
    }
}
