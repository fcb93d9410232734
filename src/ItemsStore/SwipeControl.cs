/*
 * Moves the content rect sideways so that one page sits centred, and reports the chosen page
 * through onPageSelected. Catalogue calls Initialize and then AddPagePosition once per page; page
 * i is shown by placing the rect at its initial position minus page i's offset. Each mouse press
 * starts a drag coroutine that follows the pointer until release. It then chooses a page — the
 * neighbouring page on a quick flick, otherwise the nearest one — and starts a centring coroutine
 * that eases there. GotoPage snaps at once; SwipeToPage eases.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace ItemsStore
{
    public class SwipeControl : MonoBehaviour
    {
        public RectTransform parent;
        public RectTransform rectTransform;
        private Vector2 _initialPosition;
        
        private List<Vector3> _pagePositions;
        /// <summary>
        /// 300 milliseconds.
        /// </summary>
        private System.TimeSpan minGestureTime = new System.TimeSpan(0, 0, 0, 0, 300);
        private int _currentPageIndex;

        public OnPageSelected onPageSelected;
        private IEnumerator _ienumeratorCentering;
        private IEnumerator _ienumeratorDragging;
        
        public void Initialize()
        {
            _pagePositions = new List<Vector3>();
            // The anchored position at this moment is taken as "page 0 centred"; every target is
            // measured from it.
            _initialPosition = rectTransform.anchoredPosition;
        }
        
        public void AddPagePosition(Vector3 pagePosition)
        {
            _pagePositions.Add(pagePosition);
        }

        public void GotoPage(int index)
        {
            _currentPageIndex = index;
            // The cast drops z. Example: with an initial position of (0,0) and page 2 at x = 1320,
            // the rect goes to x = -1320.
            var pagePosition = (Vector2) _pagePositions[_currentPageIndex];
            Vector2 targetPosition = _initialPosition - pagePosition;
            rectTransform.anchoredPosition = targetPosition;
            // onPageSelected must be assigned (Catalogue does this in Awake); invoking a null
            // delegate throws NullReferenceException.
            onPageSelected(index);
        }
        
        public void SwipeToPage(int index)
        {
            // Asking for the current page is a no-op, so a drag or centring already running is
            // left alone.
            if (_currentPageIndex != index)
            {
                CancelDraggingCoroutine();
                CancelCenteringCoroutine();

                _currentPageIndex = index;
                _ienumeratorCentering = CoroutineCentering(_currentPageIndex);
                StartCoroutine(_ienumeratorCentering);
            }
        }
        
        private void CancelCenteringCoroutine()
        {
            if (_ienumeratorCentering != null)
            {
                StopCoroutine(_ienumeratorCentering);
            }
        }

        private void CancelDraggingCoroutine()
        {
            if (_ienumeratorDragging != null)
            {
                StopCoroutine(_ienumeratorDragging);
            }
        }

        
        
        private void Update() 
        {
            if (Input.GetMouseButtonDown(0)) 
            {
                // A press anywhere on screen, not only over the catalogue, starts a drag.
                _ienumeratorDragging = CoroutineDragging();
                StartCoroutine(_ienumeratorDragging);
            }
        }

        IEnumerator CoroutineDragging()
        {
            // Wall-clock time is used here, so the flick test below ignores Unity's time scale.
            DateTime beginTime = System.DateTime.Now;
            
            float begin_x = Input.mousePosition.x;
            // The gap between the content and the pointer keeps the grabbed point under the
            // pointer while dragging.
            Vector3 offset = GetPointOffset();
            
            CancelCenteringCoroutine();
            // GetMouseButtonUp is true only in the frame of release. The loop checks it once per
            // frame and exits on that frame.
            while (Input.GetMouseButtonUp(0) == false)
            {
                // Only x follows the pointer; y stays at the initial position.
                Vector3 pos = _initialPosition;
                pos.x = GetRelativePointerPosition().x + offset.x;
                rectTransform.anchoredPosition = pos;
                yield return null;
            }
            
            bool fastSwipe = false;
            // A flick is a release within 300 ms that moved more than 10% of the screen width.
            // Example: 120 px on a 1080-wide screen is 0.11, so it counts. A rightward move steps
            // back one page and a leftward move steps forward, clamped at both ends.
            if ((System.DateTime.Now - beginTime) < minGestureTime)
            {
                float dx = Input.mousePosition.x - begin_x;
                if (Mathf.Abs(dx) / Screen.width > 0.1f)
                {
                    fastSwipe = true;
                    if (dx > 0)
                    {
                        if(_currentPageIndex > 0)
                            _currentPageIndex--;
                    }
                    else
                    {
                        if (_currentPageIndex < _pagePositions.Count - 1)
                            _currentPageIndex++;
                    }
                }
            }

            if (!fastSwipe)
            {
                // Slower or shorter gestures settle on whichever page is nearest to the centre.
                _currentPageIndex = IndexOfNearestToCenter(_pagePositions);
            }
            
            _ienumeratorCentering = CoroutineCentering(_currentPageIndex);
            StartCoroutine(_ienumeratorCentering);
            yield return null;
        }

        private Vector3 GetPointOffset()
        {
            // Both positions are expressed in the parent's local space, so their difference is an
            // offset in anchored units.
            return (Vector3)rectTransform.anchoredPosition - GetRelativePointerPosition();
        }

        private Vector3 GetRelativePointerPosition()
        {
            // The depth of 10 sets where the screen point is projected; Camera.main must exist.
            Vector3 pointerWorldPosition = 
                Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
            return parent.InverseTransformPoint(pointerWorldPosition);
        }


        private IEnumerator CoroutineCentering(int pageIndex)
        {
            // The page is reported when easing starts, not when it arrives.
            onPageSelected(pageIndex);
            var pagePosition = (Vector2) _pagePositions[pageIndex];
            Vector2 target = _initialPosition - pagePosition;
            
            
            bool complete = false;
            while (complete == false)
            {
                // Each frame covers deltaTime × 10 of the remaining gap, about a sixth at 60 fps.
                // Once within 2 units, the rect snaps exactly to the target.
                rectTransform.anchoredPosition = Vector2.Lerp(rectTransform.anchoredPosition, target, Time.deltaTime * 10f);
                if (Vector2.Distance(rectTransform.anchoredPosition, target) <= 2f)
                {
                    complete = true;
                    rectTransform.anchoredPosition = target;
                }
                yield return null;
            }

            yield return null;
        }
        
        private int IndexOfNearestToCenter(List<Vector3> positions)
        {
            // The "centre" is world x = 0 at the content's own height, so this assumes the
            // viewport is centred on the world origin.
            Vector3 p = rectTransform.TransformPoint(Vector3.zero);
            Vector3 containerCenter = new Vector3(0, p.y, 0);
            int result = 0;
            float distance = 0f;
            
            for (int i = 0; i < positions.Count; i++)
            {
                // Each page offset is turned from content-local into world space and measured
                // against that centre. The smallest distance wins, ties keep the earlier page, and
                // an empty list returns 0.
                float pDistance = Vector3.Distance(rectTransform.TransformPoint(positions[i]), containerCenter);
                if (i == 0)
                {
                    distance = pDistance;
                }
                else if (pDistance < distance)
                {
                    distance = pDistance;
                    result = i;
                }
            }
            return result;
        }
        
    }
}
