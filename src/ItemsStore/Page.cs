/*
 * One store page. NewPage creates a RectTransform under the pivot, shifted sideways by the page's
 * offset. AddItem collects item data, and BuildPageItems then places one view per item in a grid
 * of horizontalItems columns, filling each row from the left, starting with the top row. Each view
 * comes from the factory in PageSettings and gets its slot index and page index, which PageItem
 * sends back when it is picked.
 */
using System;
using System.Collections.Generic;

using UnityEngine;

namespace ItemsStore
{
    public class Page : MonoBehaviour
    {
        private PageSettings _settings;
        private RectTransform _rectTransform;
        private List<ItemData> _dataItems;
        private List<PageItem> _pageItems;
        private int _index;
        
        public List<PageItem> PageItems { get { return _pageItems; } }
        
        public static Page NewPage(RectTransform pivot, float horizontalOffset, int index, PageSettings settings)
        {
            GameObject pageObject = new GameObject();
            RectTransform rt = pageObject.AddComponent<RectTransform>();
            // The page takes the pivot's size, so cell sizes in BuildPageItems come from the
            // pivot's dimensions.
            rt.parent = pivot;
            rt.localScale = new Vector3(1,1,1);
            rt.sizeDelta = pivot.sizeDelta;
            rt.anchoredPosition = new Vector2(horizontalOffset, 0);

            Page page = pageObject.AddComponent<Page>();
            page._rectTransform = rt;
            page._settings = settings;
            page.InitializeItemsList();
            page._index = index;

            return page;
        }

        private void InitializeItemsList()
        {
            _dataItems = new List<ItemData>();
        }

        public void AddItem(ItemData item)
        {
            _dataItems.Add(item);
        }

        public void BuildPageItems()
        {
            _pageItems = new List<PageItem>();
            // Example: a 600×400 page with 3 columns and 2 rows gives cells 200 wide and 200 high.
            float widthPerItem = _rectTransform.sizeDelta.x / _settings.horizontalItems.value;
            float heightPerItem = _rectTransform.sizeDelta.y / _settings.verticalItems.value;

            Vector2 rtSize = _rectTransform.sizeDelta;
            // With the example above, initialX = -300 + 100 = -200 and initialY = 200 - 100 = 100.
            // Cell centres are therefore x = -200, 0, 200 and y = 100, -100 around the page
            // centre.
            float initialX = 0f - rtSize.x/2f + widthPerItem/2f;
            float initialY = (_rectTransform.sizeDelta.y / 2f) - heightPerItem / 2f;
            
            int hOffsetIndex = 0;
            int vOffsetIndex = 0;
            
            for (int i = 0; i < _dataItems.Count; i++)
            {
                CreatePageItem(_dataItems[i], new Vector2(initialX + hOffsetIndex * widthPerItem, 
                                                            initialY + vOffsetIndex * heightPerItem), i);
                hOffsetIndex++;
                if (hOffsetIndex >= _settings.horizontalItems.value)
                {
                    hOffsetIndex = 0;
                    // Rows go downward. Catalogue never gives a page more items than columns ×
                    // rows, so vOffsetIndex stays within the page.
                    vOffsetIndex--;
                }
            }
        }

        private void CreatePageItem(ItemData itemData, Vector2 position, int itemIndex)
        {
            PageItem pageItem = _settings.factory.CreatePageItem();
            // The index counts slots within this page, not across the whole catalogue.
            pageItem.Index = itemIndex;
            pageItem.PageIndex = _index;
			
            RectTransform rt = pageItem.GetComponent<RectTransform>();
            rt.parent = _rectTransform;
            rt.anchoredPosition = position;
            rt.localScale = new Vector3(1,1,1);
            // Data is provided after the view is parented and positioned, so a model spawned in
            // ProvideData appears on the placed tile.
            pageItem.ProvideData(itemData);
            _pageItems.Add(pageItem);
        }
    }
}
