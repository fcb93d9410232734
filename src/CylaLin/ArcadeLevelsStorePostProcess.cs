/*
 * Holds the ordered list of arcade store slots and, after a purchase, re-derives which slots are
 * purchasable or unlocked, then on its first run selects and pages to the slot to show. Slots add
 * themselves to arcadeItems from their Initialize, and a purchase in a slot calls
 * PostprocessItems. On Start it also connects the services manager when auto-login is enabled.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CylaLin {
    public class ArcadeLevelsStorePostProcess : MonoBehaviour {
        public static ArcadeLevelsStorePostProcess instance;

        public List<ArcadeLevelsStoreItem> arcadeItems;
        private bool _isFirstPostprocess = true;
        private int _lastUnlockedItem;

        private void Awake()
        {
            instance = this;

            // The list is created here, so slots can only register after this Awake has run.
            arcadeItems = new List<ArcadeLevelsStoreItem>();
        }

        private void Start()
        {
            ProcessAndroidAutologin();
        }

        void ProcessAndroidAutologin()
        {
            if (ServicesManager.instance != null)
            {
                if (ServicesManager.instance.IsAutoLoginEnabled())
                {
                    ServicesManager.instance.Connect();
                }
            }
        }

        /// <summary>
        /// Order matters: availability is spread first, then gaps below the highest unlocked slot
        /// are filled, and that second step sets the index that SelectCorrectItem may use.
        /// </summary>
        public void PostprocessItems()
        {
            MakeAvailableNextAfterUnlocked();
            MakeAvailableBetweenUnlocked();
            SelectCorrectItem();
        }

        /// <summary>
        /// Each unlocked slot makes its immediate successor purchasable if it is still locked; with
        /// [unlocked, locked, locked] only slot 1 becomes available.
        /// </summary>
        void MakeAvailableNextAfterUnlocked()
        {
            for (int i = 0; i < arcadeItems.Count; i++)
            {
                if (IsLevelUnlocked(arcadeItems[i]))
                {
                    MakeAvailableNextLocked(i);
                }
            }
        }

        private bool IsLevelUnlocked(ArcadeLevelsStoreItem item)
        {
            if (item.isUnlocked)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        void UnlockNextLockedLevel(int _index)
        {
            if ((_index < arcadeItems.Count - 1) && (arcadeItems[_index].isUnlocked))
            {
                _lastUnlockedItem = _index + 1;
                arcadeItems[_index + 1].UnlockInstantly();
            }
        }

        void MakeAvailableNextLocked(int _index)
        {
            if ((_index < arcadeItems.Count - 1) && !arcadeItems[_index + 1].isUnlocked)
            {
                arcadeItems[_index + 1].MakeAvailableForPurchase();
            }
        }

        // Open all previous locked levels from last unlocked
        void MakeAvailableBetweenUnlocked()
        {
            // With no unlocked slot the index stays 0. For [unlocked, locked, unlocked, locked] it
            // becomes 2, and slot 1 is unlocked instantly and marked new.
            int lastUnlockedItemIndex = 0;

            for (int i = 0; i < arcadeItems.Count; i++)
            {
                if (arcadeItems[i].isUnlocked)
                {
                    lastUnlockedItemIndex = i;
                }
            }
            _lastUnlockedItem = lastUnlockedItemIndex;

            for (int i = 0; i < lastUnlockedItemIndex; i++)
            {
                if (!arcadeItems[i].isUnlocked)
                {
                    arcadeItems[i].UnlockInstantly();
                    arcadeItems[i].MarkAsNew();
                }
            }
        }

        void SelectCorrectItem()
        {
            // Selection and paging happen only on the first post-process, so later purchases keep
            // the current selection.
            if (_isFirstPostprocess)
            {
                _isFirstPostprocess = false;

                if (ArcadeStoreBookmark.instance != null)
                {
                    SelectItemFromBookmark();
                }
                else
                {
                    SelectLastUnlocked();
                }
            }
        }

        void SelectItemFromBookmark()
        {
            arcadeItems[ArcadeStoreBookmark.instance.item].Select();
            // Pages hold eight slots, so slot 19 lands on page 2; the bookmark object is then
            // destroyed so it is used once.
            int page = ArcadeStoreBookmark.instance.item / 8;
            PageViewer.instance.GoToPage(page);

            Destroy(ArcadeStoreBookmark.instance.gameObject);
        }

        void SelectLastUnlocked()
        {
            arcadeItems[_lastUnlockedItem].Select();
            int page = _lastUnlockedItem / 8;
            PageViewer.instance.GoToPage(page);
        }
    }
}
