/*
 * Drives one level card in the passable level store. Initialize stores the level summary,
 * registers the card with PassableLevelStorePostprocess and loads its saved state from a file
 * named by the summary. isUnlocked and isAvailable then choose between locked, purchasable and
 * default graphics, each in a selected and unselected form. Selecting goes through
 * LevelItemsObserver so that other cards are deselected first, and buying spends coins and saves
 * the unlock. Playing hands the summary to the characters store scene together with a bookmark of
 * this card's position.
 */
using UnityEngine;

namespace CylaLin
{
    public class PassableLevelsStoreItem : AbstractLevelsStoreItem
    {
        /// <summary>
        /// Passed into the bookmark when the play button is used.
        /// </summary>
        public bool isHardLevelItem;

        public Animation idleAnimationComponent;
        public Animation selectAnimationComponent;

        public GameObject defaultGraphics;
        public GameObject defaultSelectedGraphics;
        public GameObject defaultUnselectedGraphics;
        
        public GameObject lockedGraphics;
        public GameObject purchasingGraphics;
        public GameObject purchasingSelectedGraphics;
        public GameObject purchasingUnselectedGraphics;

        public GameObject crownObject;

        public GameObject newIcnObject;

        public LevelSummary summary;

        public TextMesh labelNumber;
        public TextMesh labelName;

        public SpriteRenderer[] stars;
        public Sprite emptyStarSprite;
        public Sprite starSprite;

        public TextMesh labelPrice;
        public AlignObjectWithTextMesh labelPriceAlignmentComponent;

        /// <summary>
        /// Saved and loaded together with starsAchieved through Save and Load.
        /// </summary>
        public bool isUnlocked;
        public int starsAchieved;

        /// <summary>
        /// Set only by MakeAvailableForPurchase; lets a locked card be selected and show its price.
        /// </summary>
        public bool isAvailable;
        public bool isSelected;

        /// <summary>
        /// Zero-based position across all pages, set by the instantiator and used for the bookmark.
        /// </summary>
        int index;

        public override void AssignIndex(int _index)
        {
            index = _index;
        }

        /// <summary>
        /// The level summary message is created first, then the click sound, the scene switch and
        /// the bookmark with this card's index, level kind and the observer's item count.
        /// </summary>
        public void OnPlayButton()
        {
            CreateLevelSummaryMessage();
            PlayButtonSound();
            OpenCharactersStore();
            CreateBookmark();
        }

        void CreateBookmark()
        {
            int numberOfItems = LevelItemsObserver.instance.items.Count;
            PassableStoreBookmark.CreatePassableStoreBookmark(index, isHardLevelItem, numberOfItems);
        }

        void CreateLevelSummaryMessage()
        {
            LevelSummaryMessage.GenerateLevelSummaryMessage(summary);
        }

        void OpenCharactersStore()
        {
            TransitionController.Instance.SwitchScene(Scenes.CharactersStore);
        }

        void PlayButtonSound()
        {
            if (AudioController.instance != null)
                AudioController.instance.PlayUIButtonClick();
        }

        public void OnPurchaseButton()
        {
            // Coins equal to the price are enough: with 100 coins and a price of 100 the level
            // unlocks and the balance drops to 0, after which the coin label is refreshed.
            if (IsCoinsEnought())
            {
                Unlock();
                SpendCoins();
                UpdateCoinsLabel();
                PlayPurchasingSound();
            }
            else
            {
                OnNotEnoughtCoins();
            }
        }

        bool IsCoinsEnought()
        {
            if (CoinsStorage.instance.GetCoins() >= summary.price)
                return true;
            else
                return false;
        }

        void SpendCoins()
        {
            CoinsStorage.instance.SpendCoins(summary.price);
        }

        void UpdateCoinsLabel()
        {
            LevelsStoreManager.instance.UpdateCoinsLabel();
        }

        /// <summary>
        /// The card is marked unlocked before Selecting so that it picks the default selected
        /// graphics; then PassableLevelStorePostprocess is asked to postprocess items and the state
        /// is saved.
        /// </summary>
        void Unlock()
        {
            if (isUnlocked == false)
            {
                isUnlocked = true;
                Selecting();
                PassableLevelStorePostprocess.instance.PostprocessItems();
                Save();
            }
                
        }

        void PlayPurchasingSound()
        {
            AudioController.instance.PlayPurchasingLevel();
        }

        void OnNotEnoughtCoins()
        {
            LevelsStoreManager.instance.OnNotEnoughtCoins();
        }

        public void SelectWithTap()
        {
            // The sound plays only for a card that is not yet selected, so tapping the selected
            // card again is silent.
            if (isSelected == false)
                PlaySelectingSound();

            Select();

        }

        public void Select()
        {
            // An already selected card is left alone; a locked card that is not for sale only
            // plays the shake.
            if (isSelected == false)
            {
                if (isUnlocked == true)
                {
                    Selecting();
                    return;
                }

                if (isAvailable == true)
                {
                    Selecting();
                    return;
                }

                SelectLocked();
            }
        }

        void PlaySelectingSound()
        {
            if (AudioController.instance != null)
                AudioController.instance.PlayUISoftButtonClick();
        }

        void SelectLocked()
        {
            selectAnimationComponent.Play("short_shake");
        }

        void Selecting()
        {
            selectAnimationComponent.Play("short_shake");
            // Other cards are cleared through the observer before isSelected is set, so the flag
            // set here is not undone by that pass.
            DeselectAll();
            isSelected = true;
            PlayIdleAnimation();

            // A card that is neither unlocked nor available keeps its current graphics; Select
            // does not route such cards here.
            if (isUnlocked == true)
            {
                ShowDefaultSelectedGraphics();
                return;
            }

            if (isAvailable == true)
            {
                ShowAvailableSelectedGraphics();
                return;
            }

        }

        void PlayIdleAnimation()
        {
            idleAnimationComponent.Play("item_idle");
        }

        void StopIdleAnimation()
        {
            // Stopping is done by playing a separate clip rather than calling Stop.
            idleAnimationComponent.Play("item_stop");
        }

        public override void Deselect()
        {
            if (isSelected)
            {
                isSelected = false;


                // A locked card that is not for sale keeps its locked graphics on deselect.
                if (isUnlocked == true)
                    ShowDefaultGraphics();
                else if (isAvailable == true)
                {
                    ShowAvailableGraphics();
                }

                StopIdleAnimation();
            }
        }

        void DeselectAll()
        {
            LevelItemsObserver.instance.DeselectAll();
        }

        public void MakeAvailableForPurchase()
        {
            isAvailable = true;

            ShowAvailableGraphics();
        }

        public void MarkAsNew()
        {
            Debug.Log("mark as new");
            newIcnObject.SetActive(true);
        }

        /// <summary>
        /// PassableLevelStorePostprocess.instance must already exist, since the card adds itself to
        /// its list before loading.
        /// </summary>
        public override void Initialize(LevelSummary _levelSummary)
        {
            summary = _levelSummary;

            PassableLevelStorePostprocess.instance.passableItems.Add(this);

            Load();
        }

        void Load()
        {
            // The save file path is the persistent data folder plus the summary's filename.
            AdventureLevelSerializableData loadedData = Serializer.Deserialize<AdventureLevelSerializableData>(Application.persistentDataPath + "/" + summary.filename);

            // Without saved data the card shows locked graphics and keeps isUnlocked and
            // starsAchieved as they were.
            if (loadedData == null)
            {
                ShowLockedGraphics();
                return;
            }

            ApplyLoadedData(loadedData);

        }

        void ShowLockedGraphics()
        {
            lockedGraphics.SetActive(true);
            defaultGraphics.SetActive(false);
            purchasingGraphics.SetActive(false);
        }

        void ApplyLoadedData(AdventureLevelSerializableData _loadedData)
        {
            isUnlocked = _loadedData.isUnlocked;
            starsAchieved = _loadedData.starsAchieved;

            // Any loaded record switches to default graphics; AssignStars fills stars and the
            // crown only when the record says unlocked.
            ShowDefaultGraphics();
        }

        void ShowDefaultGraphics()
        {
            defaultGraphics.SetActive(true);
            defaultUnselectedGraphics.SetActive(true);
            defaultSelectedGraphics.SetActive(false);
            lockedGraphics.SetActive(false);
            purchasingGraphics.SetActive(false);
            AssignName();
            AssignStars();
        }

        void ShowDefaultSelectedGraphics()
        {
            defaultGraphics.SetActive(true);
            defaultUnselectedGraphics.SetActive(false);
            defaultSelectedGraphics.SetActive(true);
            lockedGraphics.SetActive(false);
            purchasingGraphics.SetActive(false);
            AssignName();
            AssignStars();
        }

        void ShowAvailableGraphics()
        {
            purchasingGraphics.SetActive(true);
            purchasingUnselectedGraphics.SetActive(true);
            purchasingSelectedGraphics.SetActive(false);
            AssingPrice();
            defaultGraphics.SetActive(false);
            lockedGraphics.SetActive(false);
        }

        void AssingPrice()
        {
            // The price text is set first and the aligned object is re-aligned after it.
            labelPrice.text = summary.price.ToString();
            AlignPrice();
        }

        void AlignPrice()
        {
            labelPriceAlignmentComponent.Align();
        }

        void ShowAvailableSelectedGraphics()
        {
            purchasingGraphics.SetActive(true);
            purchasingUnselectedGraphics.SetActive(false);
            purchasingSelectedGraphics.SetActive(true);
            defaultGraphics.SetActive(false);
            lockedGraphics.SetActive(false);
        }

        void AssignName()
        {
            labelName.text = summary.storeName;
        }

        void AssignStars()
        {
            // Locked cards keep whatever star sprites and crown state they already have.
            if (!isUnlocked)
                return;

            for (int s = 0; s < stars.Length; s++)
            {
                // With three star renderers and starsAchieved = 2, the first two get starSprite
                // and the third emptyStarSprite.
                if (s < starsAchieved)
                {
                    stars[s].sprite = starSprite;
                }
                else
                {
                    stars[s].sprite = emptyStarSprite;
                }
            }

            ShowCrownBasedOnStars();

        }

        void ShowCrownBasedOnStars()
        {

            // The crown needs more than two stars, so 3 or above shows it.
            if (starsAchieved > 2)
            {
                crownObject.SetActive(true);
                return;
            }


            crownObject.SetActive(false);

        }

        public override void AssignItemNumber(int _number)
        {
            labelNumber.text = _number.ToString();
        }

        public override void UnlockInstantly()
        {
            // Only a card that is not yet unlocked is reset to zero stars and saved, so stars
            // loaded for an unlocked card are kept.
            if (!isUnlocked)
            {
                isUnlocked = true;
                starsAchieved = 0;
                Save();
                ShowDefaultGraphics();
            }
        }

        void Save()
        {
            // Writes both fields to the same path Load reads from.
            Serializer.Serialize(new AdventureLevelSerializableData { isUnlocked = isUnlocked, starsAchieved = starsAchieved }, Application.persistentDataPath + "/" + summary.filename);
        }

    }
}
