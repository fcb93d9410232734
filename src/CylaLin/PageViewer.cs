/*
 * Keeps the list of level-store pages, tracks which one is current and moves a follow object
 * toward it each frame. It keeps the left and right arrows and the page label in step. Pages are
 * added after Awake and before InitializePageViewer, which must come first because it reads page
 * 0. Every page change runs OnChangePage and then eventOnChangePage.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

namespace CylaLin
{
    public class PageViewer : MonoBehaviour
    {
        public UnityEvent eventOnEndOfPages;
        public UnityEvent eventOnChangePage;

        /// <summary>
        /// Set in Awake, so other scripts can use it from their Start methods; the last PageViewer
        /// to wake replaces any earlier one.
        /// </summary>
        public static PageViewer instance;

        public List<Transform> pages;

        Transform currentPage;
        public int currentIndex;

        public Transform followObject;
        public float speedOfFollow;

        // arrows
        public GameObject arrowLeft;
        public GameObject arrowRight;

        public TextMesh labelPages;

        void Awake()
        {
            Singleton();
            InitializePages();
        }

        void Singleton()
        {
            instance = this;
        }

        void InitializePages()
        {
            pages = new List<Transform>();
        }

        public void InitializePageViewer()
        {
            SetStartingPage();
            CallEventOnChangePage();
        }

        void SetStartingPage()
        {
            currentIndex = 0;
            currentPage = pages[currentIndex];
        }

        public void GoToPage(int index)
        {
            // Indexes past the end are ignored; a valid one also snaps the follow object to the
            // page at once instead of letting Update glide it there.
            if (index >= pages.Count)
                return;

            currentIndex = index;
            currentPage = pages[currentIndex];
            CallEventOnChangePage();

            followObject.position = currentPage.position;
        }

        public void GoLeft()
        {
            currentIndex--;

            // Stepping past the first page clamps back to 0 and fires eventOnEndOfPages instead of
            // the swipe sound; the change event still runs.
            if (currentIndex < 0)
            {
                currentIndex = 0;
                CallEventOnEndOfPagesEvent();
            }
            else
            {
                PlaySwipeSound();
            }


            currentPage = pages[currentIndex];

            CallEventOnChangePage();
        }

        public void GoRight()
        {
            currentIndex++;

            // Same clamp at the far end: with 3 pages, index 3 goes back to 2.
            if (currentIndex > pages.Count - 1)
            {
                currentIndex = pages.Count - 1;
                CallEventOnEndOfPagesEvent();
            }
            else
            {
                PlaySwipeSound();
            }

            currentPage = pages[currentIndex];

            CallEventOnChangePage();
        }

        void PlaySwipeSound()
        {
            AudioController.instance.PlaySwipe();
        }

        void CallEventOnEndOfPagesEvent()
        {
            if (eventOnEndOfPages != null)
                eventOnEndOfPages.Invoke();
        }

        void CallEventOnChangePage()
        {
            OnChangePage();

            if (eventOnChangePage != null)
                eventOnChangePage.Invoke();
        }

        public void AddPage(Transform _page)
        {
            pages.Add(_page);
        }
        
        void Update()
        {
            FollowObject();
        }

        void FollowObject()
        {
            // Nothing to follow until a page is current, which happens in InitializePageViewer.
            if (currentPage == null)
                return;

            // Moves a fraction deltaTime * speedOfFollow of the remaining distance per frame: at
            // 60 fps with speed 6 that is a tenth, so the motion slows as it nears the page.
            followObject.transform.position = Vector3.Lerp(followObject.transform.position, currentPage.position, Time.deltaTime * speedOfFollow);
        }


        public void OnChangePage()
        {
            UpdateArrows();
            AssignLabelPages();
        }

        void UpdateArrows()
        {
            UpdateLeftArrow();
            UpdateRightArrow();
        }

        void UpdateLeftArrow()
        {
            if (instance.currentIndex > 0)
            {
                arrowLeft.SetActive(true);
            }
            else
            {
                arrowLeft.SetActive(false);
            }
        }

        void UpdateRightArrow()
        {
            // The right arrow hides on the last page; with one page both arrows are hidden.
            if (instance.currentIndex < instance.pages.Count - 1)
            {
                arrowRight.SetActive(true);
            }
            else
            {
                arrowRight.SetActive(false);
            }
        }

        void AssignLabelPages()
        {
            // One-based for display: index 1 of 3 pages reads 2 / 3.
            labelPages.text = (instance.currentIndex + 1) + " / " + instance.pages.Count;
        }
    } 
}
