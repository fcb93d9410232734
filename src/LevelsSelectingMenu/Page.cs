/*
 * Models one menu page: its level items, completion count and lock state, plus the view objects
 * LevelsMenu attaches after building them. It forwards fade and selection calls to those views, so
 * the game object, representation and icon must be assigned before those calls.
 */
using System.Collections.Generic;
using UnityEngine;

namespace LevelsSelectingMenu
{
    public class Page
    {
        public List<Item> items;

        string name;
        bool isLocked;
        int itemsCompletedCount;

        GameObject pageGameObject;
        bool isSelected;

        PageRepresentation representation;
        public PageIcon icon;

        public bool IsLocked
        {
            get { return isLocked; }
            set { isLocked = value; }
        }

        public int ItemsCompletedCount
        {
            get { return itemsCompletedCount; }
            set { itemsCompletedCount = value; }
        }

        public string Name
        {
            get { return name; }
            // The setter stores the value with a "Page " prefix, so assigning "2" gives "Page 2".
            set { name = "Page " + value; }
        }

        public GameObject PageGameObject
        {
            get { return pageGameObject; }
            set { pageGameObject = value; }
        }

        public PageRepresentation Representation
        {
            get { return representation; }
            set { representation = value; }
        }

        public Page()
        {
            items = new List<Item>();
            ItemsCompletedCount = 0;
            Name = string.Empty;
            IsLocked = false;
            isSelected = false;
        }

        /// <summary>
        /// Items fade in one after another, starting at 0.1 seconds and 0.05 apart, for example
        /// 0.1, 0.15, 0.2.
        /// </summary>
        public void FadeInItems()
        {
            float _time = 0.1f;

            foreach (var _item in items)
            {
                _item.Representation.Fadein(_time);
                _time += 0.05f;
            }
        }

        public void FadeInLabel()
        {
            representation.FadeInLabel();
        }

        /// <summary>
        /// The fade-out stagger starts at 0, so the first item begins leaving immediately.
        /// </summary>
        public void FadeOutItems()
        {
            float _time = 0;

            foreach (var _item in items)
            {
                _item.Representation.FadeOut(_time);
                _time += 0.05f;
            }
        }

        public void FadeOutLabel()
        {
            representation.FadeOutLabel();
        }

        /// <summary>
        /// Passed means the page's last item has at least one star.
        /// </summary>
        public bool IsLastItemPassed()
        {
            Item _item = items[items.Count - 1];
            if (_item.StarsAchieved > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The flag makes repeated calls harmless, so the icon is toggled only on a real change of
        /// state.
        /// </summary>
        public void Select()
        {
            if (!isSelected)
            {
                icon.Select();
                isSelected = true;
            }
        }

        public void Deselect()
        {
            if (isSelected)
            {
                icon.Deselect();
                isSelected = false;
            }
        }
    }
}
