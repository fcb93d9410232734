/*
 * Drives one level slot in the arcade levels store. It loads the slot's saved unlock state and
 * highscore, picks which of three graphic sets to show (locked, purchasable or unlocked), and
 * handles taps to select, buy or play the level. Items register themselves with
 * ArcadeLevelsStorePostProcess in Initialize, and a purchase calls back into that post-process so
 * neighbouring slots can be made available or unlocked. Selection is exclusive: selecting one slot
 * first asks LevelItemsObserver to deselect all items. Playing records a bookmark of this slot's
 * index so the store can return to it later.
 */
using UnityEngine;

namespace CylaLin {
    public class ArcadeLevelsStoreItem : AbstractLevelsStoreItem {
        [Header("Animations")]
        public Animation idleAnimationComponent;
        public Animation selectAnimationComponent;

        [Header("GameObjects")]
        public GameObject defaultGraphics;
        public GameObject defaultSelectedGraphics;
        public GameObject defaultUnselectedGraphics;
        public GameObject lockedGraphics;

        public GameObject purchasingGraphics;
        public GameObject purchasingSelectedGraphics;
        public GameObject purchasingUnselectedGraphics;

        public GameObject newIcnObject;

        public LevelSummary summary;

        [Header("Labels")]
        public TextMesh labelNumber;
        public TextMesh labelScore;
        public TextMesh labelName;
        public TextMesh labelPrice;
        public AlignObjectWithTextMesh labelPriceAlignmentComponent;
        public AlignWithTextMeshTwoPoint highscoreAlignment;

        [Header("State")]
        public bool isUnlocked;
        public bool isAvailable;
        public bool isSelected;

        [Header("Cup")]
        public Sprite[] cupSprites;
        public SpriteRenderer cupSpriteRenderer;

        /// <summary>
        /// Position of this slot, set through AssignIndex; it is the value the bookmark records
        /// when the level is played.
        /// </summary>
        private int index;
        private int highscore;

        public override void AssignIndex(int _index)
        {
            this.index = _index;
        }

        /// <summary>
        /// Sends the level summary on and switches to the characters store scene, and only then
        /// creates the bookmark that the store later uses to reselect this slot.
        /// </summary>
        public void OnPlayButton()
        {
            CreateLevelSummaryMessage();
            StopStoreMusic();
            PlayButtonSound();
            OpenCharactersStore();
            CreateBookmark();
        }

        void CreateBookmark()
        {
            // The bookmark stores this slot's index together with the total number of items known
            // to LevelItemsObserver.
            int amountOfItems = LevelItemsObserver.instance.items.Count;
            ArcadeStoreBookmark.CreateArcadeStoreBookmark(index, amountOfItems);
        }

        void CreateLevelSummaryMessage()
        {
            LevelSummaryMessage.GenerateLevelSummaryMessage(summary);
        }

        void OpenCharactersStore()
        {
            TransitionController.Instance.SwitchScene(Scenes.CharactersStore);
        }

        void StopStoreMusic()
        {
        }

        void PlayButtonSound()
        {
            if (AudioController.instance != null)
            {
                AudioController.instance.PlayUIButtonClick();
            }
        }

        /// <summary>
        /// Coins are checked first. On success the slot is unlocked before the price is deducted,
        /// and the coins label is refreshed after the deduction so it shows the new balance.
        /// </summary>
        public void OnPurchaseButton()
        {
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

        private bool IsCoinsEnought()
        {
            // Equality passes: with 50 coins and a price of 50 the purchase goes through and
            // leaves 0.
            if (CoinsStorage.instance.GetCoins() >= summary.price)
            {
                return true;
            }
            else
            {
                return false;
            }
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
        /// Guarded so an already unlocked slot is not reselected or saved again. The post-process
        /// runs after isUnlocked is set so it sees this slot as unlocked when deciding which
        /// neighbours to open, and the state is saved last.
        /// </summary>
        void Unlock()
        {
            if (!isUnlocked)
            {
                isUnlocked = true;
                Selecting();

                //feedback
                ArcadeLevelsStorePostProcess.instance.PostprocessItems();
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

        /// <summary>
        /// The soft click plays only when the slot was not already selected, matching Select, which
        /// returns early in that case.
        /// </summary>
        public void SelectWithTap()
        {
            if (!isSelected)
            {
                PlaySelectingSound();
            }
            Select();
        }

        /// <summary>
        /// Unlocked and purchasable slots become the selected slot; a slot that is neither only
        /// shakes and stays unselected.
        /// </summary>
        public void Select()
        {
            if (isSelected)
            {
                return;
            }

            if (isUnlocked)
            {
                Selecting();
            }
            else
            {
                if (isAvailable)
                {
                    Selecting();
                }
                else
                {
                    SelectLocked();
                }
            }
        }

        void PlaySelectingSound()
        {
            if (AudioController.instance != null)
            {
                AudioController.instance.PlayUISoftButtonClick();
            }
        }

        void SelectLocked()
        {
            selectAnimationComponent.Play("short_shake");
        }

        /// <summary>
        /// Shared by Select and Unlock. isSelected is set after DeselectAll so any deselection made
        /// by that call cannot clear it. A slot that is neither unlocked nor available keeps its
        /// current graphics.
        /// </summary>
        void Selecting()
        {
            selectAnimationComponent.Play("short_shake");
            DeselectAll();
            isSelected = true;
            PlayIdleAnimation();
            if (isUnlocked)
            {
                ShowDefaultSelectedGraphics();
            }
            else
            {
                if (isAvailable)
                {
                    ShowAvailableSelectedGraphics();
                }
            }
        }

        void PlayIdleAnimation()
        {
            idleAnimationComponent.Play("item_idle");
        }

        void StopIdleAnimation()
        {
            idleAnimationComponent.Play("item_stop");
        }

        /// <summary>
        /// Only a selected slot changes: it reverts to the unselected variant of its unlocked or
        /// purchasable graphics and its idle animation is stopped; a locked slot's graphics are
        /// left as they are.
        /// </summary>
        public override void Deselect()
        {
            if (isSelected)
            {
                isSelected = false;

                if (isUnlocked)
                {
                    ShowDefaultGraphics();
                }
                else
                {
                    if (isAvailable)
                    {
                        ShowAvailableGraphics();
                    }
                }

                StopIdleAnimation();
            }
        }

        void DeselectAll()
        {
            LevelItemsObserver.instance.DeselectAll();
        }

        /// <summary>
        /// The flag is set before the graphics switch so later Select and Deselect calls treat this
        /// slot as purchasable.
        /// </summary>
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
        /// Registration happens before Load, so the post-process list order is the order in which
        /// items are initialized, and the post-process treats that order as the level sequence.
        /// </summary>
        public override void Initialize(LevelSummary _levelSummary)
        {
            this.summary = _levelSummary;

            ArcadeLevelsStorePostProcess.instance.arcadeItems.Add(this);

            Load();
        }

        void Load()
        {
            // The save path is the app's persistent data folder plus the summary's filename; a
            // null result, meaning no save, leaves the slot in its locked look.
            EndlessLevelSerializableData loadedData = Serializer.Deserialize<EndlessLevelSerializableData>(Application.persistentDataPath + "/" + summary.filename);

            if (loadedData == null)
            {
                ShowLockedGraphics();
            }
            else
            {
                ApplyLoadedData(loadedData);
            }
        }

        void ShowLockedGraphics()
        {
            lockedGraphics.SetActive(true);
            defaultGraphics.SetActive(false);
            purchasingGraphics.SetActive(false);
        }

        void ApplyLoadedData(EndlessLevelSerializableData _loadedData)
        {
            isUnlocked = _loadedData.isUnlocked;

            int _highscoreValue = 0;
            // A missing or non-numeric highscore string fails to parse and leaves 0, which is then
            // passed to the cup lookup.
            int.TryParse(_loadedData.highscore, out _highscoreValue);

            highscore = _highscoreValue;
            Debug.Log(highscore);
            AssignCupBasedOnHighscore(highscore);

            AssignScoreToItem(_loadedData);

            ShowDefaultGraphics();
        }

        void AssignCupBasedOnHighscore(int _highscore)
        {
            cupSpriteRenderer.sprite = cupSprites[ArcadeCupSequence.GetCupForHighscore(highscore)];
        }

        void AssignScoreToItem(EndlessLevelSerializableData _data)
        {
            // Both a missing value and the literal "0" show a dash; any other string, parsed or
            // not, is shown as stored.
            if (_data.highscore == null || _data.highscore == "0")
            {
                SetScoreLabel("-");
            }
            else
            {
                SetScoreLabel(_data.highscore);
            }
        }

        void SetScoreLabel(string _value)
        {
            labelScore.text = _value;
            // Realigned after every text change so the layout follows the new label.
            highscoreAlignment.Align();
        }

        void ShowDefaultGraphics()
        {
            defaultGraphics.SetActive(true);
            defaultUnselectedGraphics.SetActive(true);
            defaultSelectedGraphics.SetActive(false);
            lockedGraphics.SetActive(false);
            purchasingGraphics.SetActive(false);

            AssignName();
        }

        void ShowDefaultSelectedGraphics()
        {
            defaultGraphics.SetActive(true);
            defaultUnselectedGraphics.SetActive(false);
            defaultSelectedGraphics.SetActive(true);
            lockedGraphics.SetActive(false);
            purchasingGraphics.SetActive(false);

            AssignName();
        }

        /// <summary>
        /// Purchasable look: the price text is refreshed from summary.price and realigned each time
        /// this set is shown.
        /// </summary>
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

        public override void AssignItemNumber(int _number)
        {
        }
        /// <summary>
        /// Unlocks without sound, selection or a post-process run, which lets
        /// ArcadeLevelsStorePostProcess call it while walking its list; it saves before switching
        /// to the unlocked graphics.
        /// </summary>
        public override void UnlockInstantly()
        {
            if (!isUnlocked)
            {
                Debug.Log("Unlocking instantly");
                isUnlocked = true;
                Save();
                ShowDefaultGraphics();
            }
        }

        void Save()
        {
            // Writes a fresh data object holding the unlock flag to the same path Load reads from.
            EndlessLevelSerializableData data = new EndlessLevelSerializableData();

            data.isUnlocked = isUnlocked;

            Serializer.Serialize<EndlessLevelSerializableData>(data, Application.persistentDataPath + "/" + summary.filename);
        }
    }
}
