using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace LevelsSelectingMenu
{
    /// <summary>
    /// Sets a page's difficulty title from its index and slides that title in and out vertically.
    /// FadeInLabel starts from the title's current position, drops it in from 400 units above after
    /// half a second, and FadeOutLabel lifts it 400 units up from wherever it is.
    /// </summary>
    public class PageRepresentation : MonoBehaviour
    {
        public Text label;

        /// <summary>
        /// Each row maps a page index to a label index in PageLabelsLocalized.labels and a number
        /// suffix, where 0 means no number.
        /// </summary>
        public int[,] labelsScheme =
        {
            {0, 0},
            {1, 0},
            {2, 0},

            {3, 1},
            {3, 2},
            {3, 3},

            {4, 1},
            {4, 2},
            {4, 3},
            {4, 4},

            {5, 1},
            {5, 2},
            {5, 3},
            {5, 4}
        };

        public void InitializeLabel(int _pageIndex)
        {
            // The page index selects the row directly, so the scheme decides which title each page
            // gets.
            int _index = labelsScheme[_pageIndex, 0];
            int _prefix = labelsScheme[_pageIndex, 1];

            string _text = PageLabelsLocalized.labels[_index].GetLocalized();
            if (_prefix > 0)
            {
                // For example page index 4 reads row {3, 2} and becomes "MEDIUM 2" in English,
                // while index 0 gives "BEGINNER" with no number.
                _text = _text + " " + _prefix.ToString();
            }

            label.text = _text;
        }

        #region Animations

        public void FadeInLabel()
        {
            StartCoroutine(CoroutineFadeInLabel());
        }

        IEnumerator CoroutineFadeInLabel()
        {
            RectTransform _labelTransform = label.GetComponent<RectTransform>();
            Vector2 _initialPosition = _labelTransform.anchoredPosition;
            Vector2 _hidePosition = _initialPosition + new Vector2(0, 400);
            Vector2 _path = _hidePosition - _initialPosition;

            float _time = 1;
            // The label jumps to the hidden position at once, so it is out of view during the
            // half-second wait before it slides down.
            _labelTransform.anchoredPosition = _hidePosition;

            yield return new WaitForSeconds(0.5f);

            while (_time > 0)
            {
                // The time runs from 1 to 0 at five units per second, so the drop takes about 0.2
                // seconds and ends exactly at the original position.
                _time -= Time.deltaTime * 5;

                if (_time < 0)
                {
                    _time = 0;
                }
                _labelTransform.anchoredPosition = _initialPosition + (_path * _time);
                yield return null;
            }

            yield return null;
        }

        public void FadeOutLabel()
        {
            StartCoroutine(CoroutineFadeOutLabel());
        }

        /// <summary>
        /// Mirrors the fade-in, moving the label from its current position 400 units up over about
        /// 0.2 seconds and leaving it there.
        /// </summary>
        IEnumerator CoroutineFadeOutLabel()
        {
            RectTransform _labelTransform = label.GetComponent<RectTransform>();
            Vector2 _initialPosition = _labelTransform.anchoredPosition;
            Vector2 _hidePosition = _initialPosition + new Vector2(0, 400);
            Vector2 _path = _hidePosition - _initialPosition;

            float _time = 0;

            while (_time < 1)
            {
                _time += Time.deltaTime * 5;

                if (_time > 1)
                {
                    _time = 1;
                }
                _labelTransform.anchoredPosition = _initialPosition + (_path * _time);
                yield return null;
            }

            yield return null;
        }

        #endregion
    }
}
