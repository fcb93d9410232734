using System.Collections.Generic;

using UnityEngine;
using UnityEngine.UI;

namespace ItemsStore
{
    /// <summary>
    /// One mark per catalogue page, in a row centred on the pivot; the mark of the current page
    /// takes the selected colour.
    /// </summary>
    public class Bookmarks : MonoBehaviour
    {
        public RectTransform pivot;
        public GameObject bookmarkPrefab;
        public float spacing;
        public IntParameter currentPageParameter;
        public Color colorDefault;
        public Color colorSelected;

        private List<Image> _bookmarks;

        /// <summary>
        /// Called by the Catalogue once its pages exist.
        /// </summary>
        public void Build()
        {
            _bookmarks = new List<Image>();
            int amountOfPages = Catalogue.Instance.Pages.Count;
            // For example 3 pages at spacing 40 sit at -40, 0 and 40.
            float xOffset = 0f - spacing * (amountOfPages - 1) / 2f;

            for (int i = 0; i < amountOfPages; i++)
            {
                GameObject _item = Instantiate(bookmarkPrefab);
                RectTransform _rectTransform = _item.GetComponent<RectTransform>();
                _rectTransform.SetParent(pivot);
                // Reset after SetParent, which keeps the world scale.
                _rectTransform.localScale = new Vector3(1, 1, 1);
                _rectTransform.anchoredPosition = new Vector2(xOffset + spacing * i, 0);
                _bookmarks.Add(_item.GetComponent<Image>());
            }

            OnPageSelected();
        }

        /// <summary>
        /// Response to the catalogue's page-selected event; reads the page from the shared
        /// parameter.
        /// </summary>
        public void OnPageSelected()
        {
            for (int i = 0; i < _bookmarks.Count; i++)
            {
                if (i == currentPageParameter.value)
                {
                    _bookmarks[i].color = colorSelected;
                }
                else
                {
                    _bookmarks[i].color = colorDefault;
                }
            }
        }
    }
}
