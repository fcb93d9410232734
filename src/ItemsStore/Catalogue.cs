/*
 * Lays out store items as a horizontal row of pages under one pivot rect, and tracks which page
 * and which item are selected. BuildPages splits the item list into pages of horizontalItems ×
 * verticalItems slots and gives each page's offset to SwipeControl. It then has every page create
 * its item views, and finally raises onCatalogueCreated. Selection flows both ways: a picked
 * PageItem calls OnItemPicked, which swipes to that item's page and swaps the highlighted item,
 * while SwipeControl reports the page it settles on through OnPageSelected, which is hooked up in
 * Awake. BuildPages must run before OnPageSelected, GotoPage or Pages are used, because _pages is
 * only created there.
 */
using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

namespace ItemsStore
{
    public class Catalogue : MonoBehaviour
    {
        /// <summary>
        /// Set only by the first Catalogue to wake; any later instance leaves it unchanged.
        /// PageItem and Postprocess reach the catalogue through Instance.
        /// </summary>
        private static Catalogue instance;

        public RectTransform pivot;
        public IntParameter currentPageParameter;
        public IntParameter amountOfPagesParameter;
        public CylaLin.GameEvents.GameEvent onPageSelectedEvent;
        public CylaLin.GameEvents.GameEvent onCatalogueCreated;
        public FloatParameter pagesSpacing;
        public PageSettings pageSettings;

        public SwipeControl swipeControl;

        public Bookmarks bookmarks;

        private Page _selectedPage;
        private List<Page> _pages;
        private PageItem _lastSelectedItem;

        public List<Page> Pages { get { return _pages; } }
        public static Catalogue Instance { get { return instance; } }

        private void Awake()
        {
            Singleton();
            // The pivot's Image is only hidden; its RectTransform still gives the page size used
            // in BuildPages.
            pivot.GetComponent<Image>().enabled = false;
            // Assigning replaces any delegate already set, so this catalogue is SwipeControl's
            // only page listener.
            swipeControl.onPageSelected = OnPageSelected;
        }
        
        private void Singleton()
        {
            if (instance == null)
            {
                instance = this;
            }
        }
        
        public void OnItemPicked(int pageIndex, int itemIndex, PageItem _pageItem)
        {
            // Picking the item that is already selected does nothing: no swipe and no
            // deselect/select pair.
            if (_pageItem == _lastSelectedItem)
            {
                return;
            }
            
            swipeControl.SwipeToPage(pageIndex);
            if (_lastSelectedItem != null)
            {
                _lastSelectedItem.BaseDeselect();
            }
            _lastSelectedItem = _pageItem;
            _pageItem.BaseSelect();
        }

        public void BuildPages(List<ItemData> items)
        {
            float initialPageWidth = pivot.sizeDelta.x;
            // Worked example: a pivot 600 wide with a spacing of 0.1 gives 660 units between page
            // origins.
            float pageWidthWithPadding = initialPageWidth + initialPageWidth * pagesSpacing.value;
            int itemsAtPage = pageSettings.horizontalItems.value * pageSettings.verticalItems.value;

            
            // Ceiling division. With 10 items and 3×2 = 6 slots, 10 / 6 = 1 and the remainder of 4
            // adds a second page. An empty list gives 0 pages, and zero slots per page throws
            // DivideByZeroException.
            int amountOfPages = items.Count / itemsAtPage;
            if (items.Count % itemsAtPage > 0)
            {
                amountOfPages++;
            }

			// Initialize starts a new position list, so each page position added below lines up
			// with the same index in _pages.
			swipeControl.Initialize();
            
            _pages = new List<Page>();
            for (int i = 0; i < amountOfPages; i++)
            {
                // SwipeControl gets the same x offset as the page, so centring on page i moves the
                // content by exactly that page's offset.
                _pages.Add(Page.NewPage(pivot, i * pageWidthWithPadding, i, pageSettings));
				swipeControl.AddPagePosition(new Vector3(i * pageWidthWithPadding, 0, 0));
            }
            
            int pageNumber = 0;
            int itemsAdded = 0;
            for (int i = 0; i < items.Count; i++)
            {
                // Items fill pages in list order. The counter resets after each full page, so with
                // 6 slots items 0–5 go to page 0 and 6–9 to page 1.
                _pages[pageNumber].AddItem(items[i]);
                itemsAdded++;

                if (itemsAdded >= itemsAtPage)
                {
                    itemsAdded = 0;
                    pageNumber++;
                }
            }
            
            // Item views are created only after every page has all of its data.
            for (int i = 0; i < amountOfPages; i++)
            {
                _pages[i].BuildPageItems();
            }
            
            bookmarks.Build();

            amountOfPagesParameter.value = amountOfPages;
            onCatalogueCreated.OnEvent();
        }

        public void GotoPage(int index)
        {
            swipeControl.GotoPage(index);
        }

        public void OnPageSelected(int page)
        {
            currentPageParameter.value = page;
            onPageSelectedEvent.OnEvent();
            
            // The page index must lie within _pages; an index out of range throws before the
            // comparison.
            if (_pages[page] != _selectedPage)
            {
                _selectedPage = _pages[page];
            }
        }
    }
}
