/*
 * Builds and runs the level selection menu. On start it splits the passable level sequence into
 * pages of up to eight levels and reads each level's saved stars. It then locks trailing pages the
 * player has not reached and instantiates page views, level items and page icons under shared
 * pivots. The current page index, the selected Page and the control flag are shared by the next,
 * previous and close handlers, which slide the pivot, fade the background colour and deactivate
 * off-screen pages. Button input is ignored until OnFadedIn runs, and closing either starts a
 * scene transition or plays the hide animation that ends in OnFadedOut.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace LevelsSelectingMenu
{
    public class LevelsMenu : MonoBehaviour
    {
        [Header("Settings")]
        public float levelItemsSpacing;
        public float pageIconsSpacing;
        public float pageIconsBottomSpacing;
        public const int MAX_PAGE_ITEMS = 8;
        /// <summary>
        /// Stays 1 until CalculatePagesSpacing overwrites it; it divides pagesSpacing, so 1 means
        /// no extra widening of the gap between pages.
        /// </summary>
        float screenAspect = 1;
        float pagesSpacing;
        public bool debugPagelist;
        public bool debugLockedPages;

        [Header("References")]
        public BoolParameter isArcadeEnabled;
        public Image backgroundImage;
        public Animator animatorComponent;
        public RectTransform pagesPivot;
        public RectTransform iconsPivot;
        public GameObject levelItemPrefab;
        public GameObject pageItemPrefab;
        public GameObject pageIconPrefab;
        public GameObject pageIconLockedPrefab;
        public GameObject buttonNext;
        public GameObject buttonPrevious;
        public Text labelOfStarsStatistics;
        public Color pageColorDefault;
        public Color pageColorLocked;

        /// <summary>
        /// Holds the localized level word plus a trailing space, and BuildPagesRepresentation
        /// prefixes it to each item's running number.
        /// </summary>
        string levelLabel = string.Empty;
        LevelsSelectingMenuDelegate onCloseDelegate;

        public LevelsSelectingMenuDelegate OnCloseDelegate
        {
            get { return onCloseDelegate; }
            set { onCloseDelegate = value; }
        }

        /// <summary>
        /// Pages in display order; indexOfCurrentPage indexes into this list and each page's
        /// position in it sets its horizontal offset.
        /// </summary>
        List<Page> pages;

        /// <summary>
        /// Starts false, so OnNextButton, OnPreviousButton and OnCloseButton do nothing until
        /// OnFadedIn or a finished page slide sets it true.
        /// </summary>
        bool isControlEnabled;
        int starsAchieved;

        Page selectedPage;

        int indexOfCurrentPage;

        /// <summary>
        /// Summed in GeneratePageList and shown by ProcessStarsStatistics as achieved over
        /// possible.
        /// </summary>
        int totalStarsAchieved;
        int totalStarsCount;

        #region System

        /// <summary>
        /// The order matters. Spacing must exist before pages are placed, the page list and lock
        /// states before views and icons are built, the label before items are configured, and
        /// icons before ProcessStartingPage selects a page. The selected page must also be set
        /// before HideUnselectedPages and FadeinElements.
        /// </summary>
        void Start()
        {
            CalculatePagesSpacing();
            GeneratePageList();
            PostprocessData();
            DebugData();
            DebugLockedPages();

            CacheLocalizedLabel();

            BuildPagesRepresentation();
            BuildPageIcons();

            ProcessStarsStatistics();

            ProcessStartingPage();
            ProcessCurlButtons();

            HideUnselectedPages();

            FadeinElements();
        }

        #endregion

        #region Logic

        void CalculatePagesSpacing()
        {
            pagesSpacing = 800;

            // Aspect is height over twice the width, capped at 1. For example, 1080x1920 gives
            // 1920/2160 = 0.889. Page views are placed at pagesSpacing/screenAspect apart, and
            // GetPagePosition scrolls by the same.
            screenAspect = (float)Screen.height / (Screen.width * 2);
            if (screenAspect > 1)
            {
                screenAspect = 1;
            }
        }

        /// <summary>
        /// Split passable levels into pages of MAX_PAGE_ITEMS ("8") items.
        /// Start a new page when the current one is full.
        /// </summary>
        void GeneratePageList()
        {
            // Counts items on the current page; when it reaches MAX_PAGE_ITEMS the loop opens a
            // new page and resets it.
            int _countOnPage = 0;
            // Starts at 1 because it numbers pages from 1 ("Page 1", "Page 2" and so on).
            int _pageNumber = 1;

            LevelSummary[] _summaries = CylaLin.LevelsSequence.GetPassableLevelsSequence();
            // Three stars are counted as possible per passable level, for example 19 levels give
            // 57.
            totalStarsCount = _summaries.Length * 3;

            // The first page is created before the loop, so an empty level sequence still leaves
            // one empty page in the list.
            Page _page = new Page();
            _page.Name = _pageNumber.ToString();

            pages = new List<Page>();
            pages.Add(_page);

            for (int i = 0; i < _summaries.Length; i++)
            {
                // A new page starts only when another item needs room, so 19 levels give pages of
                // 8, 8 and 3 with no trailing empty page.
                if (_countOnPage >= MAX_PAGE_ITEMS)
                {
                    _pageNumber++;
                    _countOnPage = 0;

                    Page _newPage = new Page();
                    _newPage.Name = _pageNumber.ToString();
                    pages.Add(_newPage);
                    _page = _newPage;
                }

                Item _item = new Item();
                _item.Summary = _summaries[i];
                AdventureLevelSerializableData _data = AdventureLevelSerializableData.Load(_item.Summary.filename);
                // With no saved data the item keeps the default star value of Item and adds
                // nothing to the totals or the completed count.
                if (_data != null)
                {
                    _item.StarsAchieved = _data.starsAchieved;
                    // A level counts as completed only with at least one star, so
                    // ItemsCompletedCount is the number of starred items on the page.
                    if (_data.starsAchieved > 0)
                    {
                        totalStarsAchieved += _data.starsAchieved;
                        _page.ItemsCompletedCount++;
                    }
                }
                _page.items.Add(_item);
                _countOnPage++;
            }
        }

        /// <summary>
        /// Locks trailing pages with no progress, walking backwards from the last page. A page with
        /// no completed items stays open only if the page before it is fully completed or has its
        /// last item starred. The walk stops at the first page that has progress or stays open. For
        /// example, with pages of 3, 0 and 0 completed and the first page's last item unstarred,
        /// pages 2 and 3 lock; with that last item starred, neither locks.
        /// </summary>
        void PostprocessData()
        {
            // The walk stops at index 1, so the first page is not examined and stays unlocked.
            for (int pageIndex = pages.Count - 1; pageIndex >= 1; pageIndex--)
            {
                Page _page = pages[pageIndex];

                if (_page.ItemsCompletedCount == 0)
                {
                    if ((pageIndex - 1 >= 0) && (pages[pageIndex - 1] != null))
                    {
                        // A full page of eight completed items opens the next page even if only
                        // some levels are starred elsewhere.
                        if (pages[pageIndex - 1].ItemsCompletedCount == MAX_PAGE_ITEMS)
                        {
                            // previous opened
                            break;
                        }
                        else if (pages[pageIndex - 1].IsLastItemPassed())
                        {
                            // previous opened
                            break;
                        }
                    }
                    // Reached when the previous page neither is full nor has its last item passed;
                    // the walk then continues to the page before.
                    _page.IsLocked = true;
                }
                else
                {
                    // The first page from the end with any progress ends the walk, so pages before
                    // it keep their unlocked state.
                    break;
                }
            }
        }

        /// <summary>
        /// When debugPagelist is set, logs each page's index and completed count followed by the
        /// scene name of each of its items.
        /// </summary>
        void DebugData()
        {
            if (debugPagelist)
            {
                for (int i = 0; i < pages.Count; i++)
                {
                    Debug.Log("------- PAGE " + i.ToString() + " -------------- " + pages[i].ItemsCompletedCount.ToString());
                    foreach (var _item in pages[i].items)
                    {
                        Debug.Log(_item.Summary.sceneName);
                    }
                }
            }
        }

        /// <summary>
        /// When debugLockedPages is set, logs each page name, appending the unlocked note only to
        /// pages that are not locked.
        /// </summary>
        void DebugLockedPages()
        {
            if (debugLockedPages)
            {
                foreach (Page _page in pages)
                {
                    string message = _page.Name;
                    if (!_page.IsLocked)
                    {
                        message += " is Unlocked";
                    }
                    Debug.Log(message);
                }
            }
        }

        #endregion

        #region Localization of "Level" label

        /// <summary>
        /// Must run before BuildPagesRepresentation, which builds every item caption from this
        /// cached text.
        /// </summary>
        void CacheLocalizedLabel()
        {
            levelLabel = ItemLocalizedLabel.GetLabel();
            levelLabel = levelLabel + " ";
        }

        #endregion

        #region Visualization

        /// <summary>
        /// Create page gameobjects.
        /// Create items on each page.
        /// </summary>
        void BuildPagesRepresentation()
        {
            int _pageIndex = 0;
            // Not reset per page, so level numbers run across pages: the first item of the second
            // page is numbered 9.
            int _levelLabelIndex = 1;

            foreach (var _page in pages)
            {
                GameObject _pageObject = Instantiate(pageItemPrefab);
                _pageObject.name = _page.Name;
                PageRepresentation _representation = _pageObject.GetComponent<PageRepresentation>();
                RectTransform _pageTransform = _pageObject.GetComponent<RectTransform>();

                _page.PageGameObject = _pageObject;
                _page.Representation = _representation;
                // The page index picks the difficulty title through
                // PageRepresentation.labelsScheme.
                _page.Representation.InitializeLabel(_pageIndex);

                _pageTransform.SetParent(pagesPivot);
                // Pages sit side by side at multiples of the widened spacing, for example
                // 800/0.889 ≈ 900 units apart, matching the offsets GetPagePosition scrolls by.
                _pageTransform.anchoredPosition = new Vector2((pagesSpacing / screenAspect) * _pageIndex, 0);
                _pageIndex++;

                int _itemIndex = 0;

                float _itemSpacing = levelItemsSpacing;
                // Centres the column of items, for example spacing 100 gives a top item at y 290
                // and following items at 190, 90 and down to -410 for eight items.
                float _bottomOffset = (_itemSpacing * 3.5f) - 60f;

                foreach (var _item in _page.items)
                {
                    GameObject _levelItem = Instantiate(levelItemPrefab);
                    _levelItem.name = _item.Summary.sceneName;
                    RectTransform _itemTransform = _levelItem.GetComponent<RectTransform>();
                    _itemTransform.SetParent(_pageTransform);
                    _itemTransform.anchoredPosition = new Vector2(0, _bottomOffset - (_itemSpacing * _itemIndex));

                    ItemRepresentation _itemRep = _levelItem.GetComponent<ItemRepresentation>();
                    // The page's lock state is passed to every item, so items on a locked page are
                    // configured as locked.
                    _itemRep.Configure(levelLabel + _levelLabelIndex.ToString(), _item.StarsAchieved, _page.IsLocked);
                    _item.Representation = _itemRep;

                    _itemIndex++;
                    _levelLabelIndex++;
                }

                // SetParent keeps world position by default, which can change the local scale
                // under a scaled pivot, so the scale is reset to 1 after parenting.
                _pageTransform.localScale = new Vector3(1, 1, 1);
            }
        }

        /// <summary>
        /// Lays page icons in a row centred on the icons pivot, for example three pages with
        /// spacing 40 give x positions -40, 0 and 40.
        /// </summary>
        void BuildPageIcons()
        {
            Vector2 _iconsPivotPos = iconsPivot.anchoredPosition;

            int _offsetCount = pages.Count - 1;
            float _offsetFromCenter = pageIconsSpacing * _offsetCount;
            float _xOffset = 0 - (_offsetFromCenter / 2);
            int _iconIndex = 0;

            foreach (Page _page in pages)
            {
                // Locked pages get the locked icon prefab, which is chosen once here and not
                // swapped later.
                GameObject _iconPrefab = pageIconPrefab;
                if (_page.IsLocked)
                {
                    _iconPrefab = pageIconLockedPrefab;
                }

                GameObject _item = Instantiate(_iconPrefab);
                RectTransform _representation = _item.GetComponent<RectTransform>();
                _representation.SetParent(iconsPivot);
                _representation.localScale = new Vector3(1f, 1f, 1f);
                _representation.anchoredPosition = new Vector2(_xOffset + (pageIconsSpacing * _iconIndex), 0);

                // Page.Select and Deselect call into this icon, so icons must exist before any
                // page is selected.
                _page.icon = _item.GetComponent<PageIcon>();

                _iconIndex++;
            }
        }

        void ProcessStarsStatistics()
        {
            // Shows for example "12/57" from the totals gathered in GeneratePageList.
            labelOfStarsStatistics.text = totalStarsAchieved + "/" + totalStarsCount;
        }

        #endregion

        #region Animations

        /// <summary>
        /// Only the selected page fades in, because the others are deactivated by
        /// HideUnselectedPages just before.
        /// </summary>
        void FadeinElements()
        {
            selectedPage.FadeInLabel();
            selectedPage.FadeInItems();
        }

        void FadeOutElements()
        {
            selectedPage.FadeOutLabel();
            selectedPage.FadeOutItems();
        }

        #endregion

        #region Menu Control

        /// <summary>
        /// Opens on the last page that has any completed item, or on the first page when nothing is
        /// completed.
        /// </summary>
        void ProcessStartingPage()
        {
            int _pageIndex = 0;
            for (int i = 0; i < pages.Count; i++)
            {
                if (pages[i].ItemsCompletedCount > 0)
                {
                    _pageIndex = i;
                }
            }

            indexOfCurrentPage = _pageIndex;

            // Selection runs before GoToPage, so the icon, background and active page match the
            // index the pivot jumps to.
            ProcessPagesSelecting();

            GoToPage(indexOfCurrentPage);
        }

        /// <summary>
        /// Deselects the previous page, selects the page at indexOfCurrentPage, starts the
        /// background colour change and activates the new page. Callers must update
        /// indexOfCurrentPage first.
        /// </summary>
        void ProcessPagesSelecting()
        {
            if (selectedPage != null)
            {
                selectedPage.Deselect();
            }

            selectedPage = pages[indexOfCurrentPage];
            selectedPage.Select();

            ChangeBackgroundColor(selectedPage);

            // The new page is activated before any slide so it is visible while moving in; the old
            // one is deactivated only after the slide ends.
            ShowSelectedPage();
        }

        #endregion

        #region Background Color

        void ChangeBackgroundColor(Page _currentPage)
        {
            if (_currentPage.IsLocked)
            {
                ChangeColor(pageColorLocked);
            }
            else
            {
                ChangeColor(pageColorDefault);
            }
        }

        /// <summary>
        /// Stops a running colour fade first, so quick page switches do not leave two coroutines
        /// pulling the background towards different colours.
        /// </summary>
        void ChangeColor(Color _targetColor)
        {
            if (pageColorCoroutine != null)
            {
                StopCoroutine(pageColorCoroutine);
            }
            pageColorCoroutine = CoroutineChangeBackgroundColor(_targetColor);
            StartCoroutine(pageColorCoroutine);
        }

        IEnumerator pageColorCoroutine;
        /// <summary>
        /// Each frame moves the background 10% of the remaining gap towards the target, for example
        /// a channel from 0 to 1 goes 0.1, 0.19, 0.271. Unity compares colours approximately, so
        /// the loop ends once the gap becomes tiny.
        /// </summary>
        IEnumerator CoroutineChangeBackgroundColor(Color _targetColor)
        {
            Color _color = backgroundImage.color;

            while (_color != _targetColor)
            {
                backgroundImage.color = Color.Lerp(backgroundImage.color, _targetColor, 0.1f);
                _color = backgroundImage.color;
                yield return null;
            }
            yield return null;
        }

        #endregion

        #region Callbacks

        /// <summary>
        /// The guard keeps the index below the last page, and the index is advanced before
        /// selection and the slide, which both read it.
        /// </summary>
        public void OnNextButton()
        {
            if ((isControlEnabled) && (indexOfCurrentPage < (pages.Count - 1)))
            {
                PlayButtonSound();

                indexOfCurrentPage++;
                ProcessPagesSelecting();

                StartCoroutine(CoroutineSwitchPage());
            }
        }

        /// <summary>
        /// Mirrors OnNextButton, stepping back only while the index is above 0.
        /// </summary>
        public void OnPreviousButton()
        {
            if ((isControlEnabled) && (indexOfCurrentPage > 0))
            {
                PlayButtonSound();

                indexOfCurrentPage--;
                ProcessPagesSelecting();

                StartCoroutine(CoroutineSwitchPage());
            }
        }

        /// <summary>
        /// Control is disabled at once, so repeated taps while a transition or hide animation
        /// starts are ignored.
        /// </summary>
        public void OnCloseButton()
        {
            if (!isControlEnabled)
            {
                return;
            }

            PlayButtonSound();
            isControlEnabled = false;

            // In arcade mode the game mode decides the exit. In endless mode a dead hero triggers
            // a reset and a return to the arcade scene, while a living hero just closes the menu.
            // Passable mode sets up endless messages and returns to the arcade scene.
            if (isArcadeEnabled.value)
            {
                switch (CylaLin.Handles.instance.gamemode)
                {
                    case GameMode.Endless:

                        if (!GameplayData.instance.isHeroAlive)
                        {
                            ProcessMonoInitializator();

                            LoadArcadeScene();
                        }
                        else
                        {
                            AnimatedDestroy();
                            Debug.Log("OnCloseButton");
                        }
                        break;

                    case GameMode.Passable:
                        ProcessSummaryMessages();
                        ProcessMonoInitializator();

                        LoadArcadeScene();
                        break;
                }
            }
            else
            {
                // Outside arcade mode, an existing FinishTrigger instance means leaving to the
                // adventure scene; otherwise the menu only hides itself.
                if (ShouldGoToAdventureMenu())
                {
                    LoadAdventureScene();
                }
                else
                {
                    AnimatedDestroy();
                }
            }
        }

        /// <summary>
        /// True only while a FinishTrigger instance exists.
        /// </summary>
        bool ShouldGoToAdventureMenu()
        {
            if (FinishTrigger.instance != null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Starts the hide animation and fades the selected page out; OnFadedOut finishes the
        /// close.
        /// </summary>
        void AnimatedDestroy()
        {
            isControlEnabled = false;

            animatorComponent.SetTrigger("hide");
            FadeOutElements();
        }

        /// <summary>
        /// Replaces any existing game mode and level summary messages with fresh ones for endless
        /// mode, built from the first level of the endless sequence.
        /// </summary>
        void ProcessSummaryMessages()
        {
            if (GameModeMessage.instance != null)
                GameModeMessage.instance.DestroyMessage();

            GameModeMessage.Create(GameMode.Endless);

            if (LevelSummaryMessage.instance != null)
                LevelSummaryMessage.instance.DeleteInstance();

            LevelSummary[] _summaries = CylaLin.LevelsSequence.GetEndlessLevelsSequence();
            LevelSummary _summary = _summaries[0];

            LevelSummaryMessage.GenerateLevelSummaryMessage(_summary);
        }

        /// <summary>
        /// If an initializator exists, marks its state so the next run starts as new.
        /// </summary>
        void ProcessMonoInitializator()
        {
            if (MonoInitializator.instance != null)
            {
                MonoInitializator.instance.statement = MonoEnumState.NextAsNew;
            }
        }

        void LoadArcadeScene()
        {
            Modules.instance.InstantiateTransitionBackToArcade();
        }

        void LoadAdventureScene()
        {
            Modules.instance.InstantiateTransitionBackToAdventure();
        }

        /// <summary>
        /// Invokes the close delegate, if set, and then destroys the whole menu object.
        /// </summary>
        public void OnFadedOut()
        {
            if (onCloseDelegate != null)
            {
                onCloseDelegate();
            }
            Destroy(gameObject);
        }

        /// <summary>
        /// The only place besides the end of a page slide that enables button input.
        /// </summary>
        public void OnFadedIn()
        {
            isControlEnabled = true;
        }

        /// <summary>
        /// Slides the pages pivot from its current position to the selected page's position, with
        /// input disabled for the duration.
        /// </summary>
        IEnumerator CoroutineSwitchPage()
        {
            isControlEnabled = false;
            // The arrow buttons are updated at the start, so the hidden arrow disappears before
            // the slide finishes.
            ProcessCurlButtons();
            // The start point is captured once and the pivot moves along a straight line from it.
            Vector2 _pivotPosition = pagesPivot.anchoredPosition;
            Vector2 _pagePosition = GetPagePosition();
            Vector2 _path = _pagePosition - _pivotPosition;

            float _t = 0;

            while (_t < 1)
            {
                // Progress grows at five units per second, so a slide takes about 0.2 seconds
                // whatever the frame rate, and the clamp makes it end exactly on the target.
                _t += Time.deltaTime * 5;
                if (_t > 1)
                {
                    _t = 1;
                }
                pagesPivot.anchoredPosition = _pivotPosition + (_path * _t);
                yield return null;
            }

            // Only after arriving are the other pages deactivated, including the page that just
            // slid out.
            HideUnselectedPages();
            isControlEnabled = true;

            yield return null;
        }

        /// <summary>
        /// Deactivates every page except the selected one, which must already be set.
        /// </summary>
        void HideUnselectedPages()
        {
            foreach (var _page in pages)
            {
                if (_page != selectedPage)
                {
                    _page.PageGameObject.SetActive(false);
                }
            }
        }

        void ShowSelectedPage()
        {
            selectedPage.PageGameObject.SetActive(true);
        }

        /// <summary>
        /// Hides the previous arrow on the first page and the next arrow on the last page, so with
        /// a single page both are hidden.
        /// </summary>
        void ProcessCurlButtons()
        {
            if (indexOfCurrentPage < 1)
            {
                buttonPrevious.SetActive(false);
            }
            else if ((indexOfCurrentPage > 0) && (!buttonPrevious.activeInHierarchy))
            {
                buttonPrevious.SetActive(true);
            }
            if (indexOfCurrentPage >= (pages.Count - 1))
            {
                buttonNext.SetActive(false);
            }
            else if ((indexOfCurrentPage < (pages.Count - 1)) && (!buttonNext.activeInHierarchy))
            {
                buttonNext.SetActive(true);
            }
        }

        #endregion

        #region Pages Switching

        /// <summary>
        /// Jumps the pivot straight to the current page's position with no animation; used for the
        /// starting page.
        /// </summary>
        void GoToPage(int _index)
        {
            pagesPivot.anchoredPosition = GetPagePosition();
        }

        /// <summary>
        /// The offset is negated so the selected page lands at the pivot's origin, for example
        /// index 2 with aspect 0.889 gives x ≈ -1800.
        /// </summary>
        Vector2 GetPagePosition()
        {
            return new Vector2(-(pagesSpacing / screenAspect) * indexOfCurrentPage, 27);
        }

        /// <summary>
        /// Plays the click only when an AudioController instance exists.
        /// </summary>
        void PlayButtonSound()
        {
            if (AudioController.instance != null)
            {
                AudioController.instance.PlayUIButtonClick();
            }
        }

        #endregion
    }
}
