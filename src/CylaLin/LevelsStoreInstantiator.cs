/*
 * Builds the level-store screen once at start and then removes itself. It picks a level list by
 * typeOfLevels and lays the levels out as item prefabs across horizontally spaced pages. Each page
 * is registered with PageViewer and each item with LevelItemsObserver. It then unlocks or offers
 * the first item, shows the first page and fires postprocessEvent. The call order in Start
 * matters: the observer must exist before items are added, and pages must be registered before the
 * page viewer reads page 0.
 */
using UnityEngine.Events;
using UnityEngine;
using System.Collections.Generic;

namespace CylaLin
{
    public class LevelsStoreInstantiator : MonoBehaviour
    {
        public LevelsType typeOfLevels;
        public float pageSpace;
        public int columns;
        public int rows;
        public float horizontalSpace;
        public float verticalSpace;
        public GameObject prefabOfItem;
        public UnityEvent postprocessEvent;

        /// <summary>
        /// Items in creation order, so element 0 is the first level; the unlock steps read it and
        /// assume at least one level was made.
        /// </summary>
        private List<AbstractLevelsStoreItem> _abstractItems;

        void Start()
        {
            _abstractItems = new List<AbstractLevelsStoreItem>();
            CreateObserver();
            GeneratePages();
            UnlockFirstItem();
            InitializePageViwer();
            Postprocess();
            DestroyInstantiator();
        }

        void CreateObserver()
        {
            LevelItemsObserver.Create();
        }

        void GeneratePages()
        {
            CreatePagesMatrix(GetLevelsSequence());
        }

        LevelSummary[] GetLevelsSequence()
        {
            switch (typeOfLevels)
            {
                // The hardcore levels sit in the passable sequence.
                case LevelsType.Hardcore:
                case LevelsType.Chicken:
                    return LevelsSequence.GetPassableLevelsSequence();
                case LevelsType.Arcade:
                    return LevelsSequence.GetEndlessLevelsSequence();
                default:
                    return null;
            }
        }

        void CreatePagesMatrix(LevelSummary[] _buffer)
        {
            // The page count assumes eight items per page: 20 levels give ceil(2.5) = 3 pages.
            // Index runs across all pages, so each page continues where the last one stopped.
            int numberOfPages = (int)Mathf.Ceil(_buffer.Length / 8f);
            int index = 0;

            for (int p = 0; p < numberOfPages; p++)
            {
                // Pages are new root objects, not children of this object, so they outlive the
                // Destroy at the end of Start; page p sits at x = pageSpace * p.
                GameObject newPage = new GameObject("Page " + p);
                newPage.transform.position = new Vector3(pageSpace * p, 0, 0);
                Transform currentPage = newPage.transform;
                PageViewer.instance.AddPage(newPage.transform);

                for (int y = 0; y < rows; y++)
                {
                    for (int x = 0; x < columns; x++)
                    {
                        // The break leaves only the column loop; every later row meets the same
                        // check, so no more items are made once the levels run out.
                        if (index >= _buffer.Length)
                            break;

                        GameObject newGameObject = Instantiate(prefabOfItem, currentPage);
                        AbstractLevelsStoreItem abstractItem = newGameObject.GetComponent<AbstractLevelsStoreItem>();
                        abstractItem.Initialize(_buffer[index]);
                        // Shown numbers start at 1 while the stored index starts at 0.
                        abstractItem.AssignItemNumber(index + 1);
                        abstractItem.AssignIndex(index);
                        // Columns go right by horizontalSpace and rows go down by verticalSpace
                        // within the page.
                        newGameObject.transform.localPosition = new Vector3((float)x * horizontalSpace, -(float)y * verticalSpace, 0);
                        _abstractItems.Add(abstractItem);
                        LevelItemsObserver.instance.AddItem(abstractItem);
                        index++;
                    }
                }
            }
        }

        /// <summary>
        /// Each helper returns early unless typeOfLevels matches it, so only one of them acts.
        /// </summary>
        void UnlockFirstItem()
        {
            UnlockFirstInChickenLevels();
            UnlockFirstItemInArcadeLevels();
            UnlockFirstItemInHardcoreLevels();
        }

        void UnlockFirstItemInHardcoreLevels()
        {
            if (typeOfLevels != LevelsType.Hardcore)
                return;

            // Hardcore items are not unlocked outright; a locked first item is only offered for
            // purchase.
            PassableLevelsStoreItem tmpPassableItem = _abstractItems[0].GetComponent<PassableLevelsStoreItem>();

            if (tmpPassableItem == null)
                return;

            if (!tmpPassableItem.isUnlocked)
                tmpPassableItem.MakeAvailableForPurchase();
        }

        void UnlockFirstItemInArcadeLevels()
        {
            if (typeOfLevels != LevelsType.Arcade)
                return;

            _abstractItems[0].UnlockInstantly();
        }

        void UnlockFirstInChickenLevels()
        {
            if (typeOfLevels != LevelsType.Chicken)
                return;

            _abstractItems[0].UnlockInstantly();
        }

        void Postprocess()
        {
            if (postprocessEvent != null)
                postprocessEvent.Invoke();
        }

        void InitializePageViwer()
        {
            PageViewer.instance.InitializePageViewer();
        }

        void DestroyInstantiator()
        {
            Destroy(gameObject);
        }
    } 
}
