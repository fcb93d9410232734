/*
 * Base for a store tile. It keeps its page and slot index, sends clicks and forced selections to
 * Catalogue, and guards OnSelect and OnDeselect so that each runs once per change of state. A
 * click that ends a drag is swallowed instead of picking the item.
 */
using UnityEngine;
using CylaLin.GameEvents;

namespace ItemsStore
{
    public abstract class PageItem : MonoBehaviour
    {
        public GameEvent onPageItemPicked;
        private int _index;
        private int _pageIndex;
        private bool _isSelected, _isDragging;
        
        public int Index
        {
            get
            {
                return _index;
            }
            set
            {
                _index = value;
            }
        }
        
        public int PageIndex
        {
            get
            {
                return _pageIndex;
            }
            set
            {
                _pageIndex = value;
            }
        }
        
        /// <summary>
        /// The next OnButtonClick clears this flag instead of picking, so releasing after a drag
        /// does not select the tile.
        /// </summary>
        public void OnDrag()
        {
            _isDragging = true;
        }

        public void ForceSelect()
        {
            // Unlike OnButtonClick, this ignores the drag flag and does not raise
            // onPageItemPicked.
            Catalogue.Instance.OnItemPicked(_pageIndex, _index, this);
        }
        
        public void OnButtonClick()
        {
            if (_isDragging == false)
            {
                Catalogue.Instance.OnItemPicked(_pageIndex, _index, this);
                onPageItemPicked.OnEvent();
            }
            else
            {
                _isDragging = false;
            }
        }
        
        public void BaseSelect()
        {
            // Selecting an item that is already selected is a no-op, so OnSelect never runs twice
            // in a row.
            if (_isSelected == false)
            {
                _isSelected = true;
                OnSelect();
            }
        }

        public void BaseDeselect()
        {
            if (_isSelected == true)
            {
                _isSelected = false;
                OnDeselect();
            }
        }

        public abstract void ProvideData(ItemData itemData);
        public abstract void UpdateAvailability(int amountOfCoins);
        public abstract void OnSelect();
        public abstract void OnDeselect();
    }
}
