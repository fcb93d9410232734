/*
 * Drives the level-selection screens end to end: the title's levels menu, the passable store's
 * card grid, the hardcore store and the arcade store. Each test starts a fresh game in a new data
 * folder through Open, which also writes the coins and level files before the scene loads. It then
 * taps or presses controls and checks UI objects, singleton state and files under
 * persistentDataPath. Card reads the store's item list once the scene's postprocess has filled it,
 * and TapCard turns a card index into screen coordinates on the first page.
 */
using System.IO;
using CylaLin;
using Host;
using LevelsSelectingMenu;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestData;

namespace Game.Tests
{
    public class LevelStoresTests
    {
        /// <summary>A started game with those coins and level files, loading the scene of that name.</summary>
        static void Open(string scene, int coins, params (string level, int stars)[] levels)
        {
            // Start comes first so the coin and level saves go into the new folder, and the scene
            // loads only after them so its menu and cards read those saves when they are built.
            GameHost.Start(TestData.NewFolder());
            CoinsStorage.instance.SetCoins(coins);
            foreach (var (level, stars) in levels)
                AdventureLevelSerializableData.Save(new AdventureLevelSerializableData { isUnlocked = true, starsAchieved = stars }, level);
            SceneManager.LoadScene(scene);
            // Half a second lets the scene and its postprocess build before any card is read or
            // tapped.
            Engine.Wait(0.5f);
        }

        static PassableLevelsStoreItem Card(int index)
        {
            // Indexes the whole list of 95 cards rather than the current page, and works only
            // after a store scene with this postprocess has loaded.
            return PassableLevelStorePostprocess.instance.passableItems[index];
        }

        /// <summary>Taps a card of the first page: on its middle, or on its Play or Buy button.</summary>
        static void TapCard(int index, bool button = false)
        {
            // Cards sit two to a row: even indices at x 310 and odd ones at x 770, each row 384
            // lower. For example, index 3 in button mode gives x 770 and y 1536 - 384 - 77 = 1075.
            Engine.Tap(index % 2 == 0 ? 310f : 770f, 1536f - 192f * 2f * (index / 2) - (button ? 77f : 0f));
            Engine.Wait(0.1f);
        }

        static bool Saved(string level)
        {
            // Level saves and the coins file are both single files named directly under
            // persistentDataPath, so existence alone shows whether a save happened.
            return File.Exists(Path.Combine(Application.persistentDataPath, level));
        }

        [Fact]
        public void TheLevelsMenuShowsPagesWithSavedStarsAndLocksClosesAndLoadsALevel()
        {
            // The title's Levels, past the daily reward.
            Open("Title Adventure scene", 0, ("plvl_straign_outta_cooptown", 3), ("plvl_long_line", 1));
            // The daily reward popup covers the title on a fresh folder and has to be collected
            // before Levels can be pressed.
            Press("Collect");
            Engine.Wait(1f);
            Press("Levels");
            Engine.Wait(1f);

            LevelsMenu menu = Object.FindObjectOfType<LevelsMenu>();
            ItemRepresentation[] items = menu.GetComponentsInChildren<ItemRepresentation>(true);
            Assert.Equal(12, menu.pagesPivot.childCount);
            Assert.Equal(95, items.Length);
            // Three plus one saved stars, out of 95 levels at three stars each: 95 × 3 = 285.
            Assert.Equal("4/285", menu.labelOfStarsStatistics.text);
            // Three saved stars light the first card's last star, while the second card's single
            // star lights only its first.
            Assert.Equal(Color.yellow, items[0].stars[2].color);
            Assert.Equal(Color.yellow, items[1].stars[0].color);
            Assert.NotEqual(Color.yellow, items[1].stars[1].color);
            // The third level has no file, so its card shows no stars at all.
            Assert.False(items[2].starsPivot.activeSelf);
            Assert.False(items[7].lockSprite.activeSelf);
            // The first eight cards are open and the ninth is locked, and the second page's icon
            // uses the locked prefab.
            Assert.True(items[8].lockSprite.activeSelf);
            Assert.Equal("Page Icon Locked(Clone)", menu.iconsPivot.GetChild(1).name);

            Press("Next Page");
            Engine.Wait(0.5f);
            // After the move the second page's offset cancels the pivot's, so the sum is zero to
            // three decimals: that page is centred.
            Assert.Equal(0f, menu.pagesPivot.anchoredPosition.x + ((RectTransform)menu.pagesPivot.GetChild(1)).anchoredPosition.x, 3);
            Press("Close");
            Engine.Wait(1f);
            Assert.Null(Object.FindObjectOfType<LevelsMenu>());

            // Closed, it hands the title's menu back.
            Press("Levels");
            Engine.Wait(1f);
            // Reopening after Close proves the title's menu was handed back; pressing a level by
            // name fills the level summary and switches the game to Passable mode.
            Press("plvl_meet_the_box");
            Assert.Equal("plvl_meet_the_box", LevelSummaryMessage.instance.summary.sceneName);
            Assert.Equal(GameMode.Passable, GameModeMessage.instance.currentGameMode);
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void APassableStoreCardIsBoughtWithCoinsAndPlayedAndTheBookmarkKept()
        {
            // With 120 coins and no level files, only the first card is unlocked and selected, and
            // the second is offered for sale.
            Open("PassableLevelsStore", 120);
            Assert.Equal(95, PassableLevelStorePostprocess.instance.passableItems.Count);
            Assert.Equal("1 / 12", PageViewer.instance.labelPages.text);
            Assert.True(Card(0).isUnlocked && Card(0).isSelected && Card(1).isAvailable);

            // The first tap selects the card and the second, on its button, buys it: 120 - 50
            // leaves 70.
            TapCard(1);
            TapCard(1, true);
            Assert.True(Card(1).isUnlocked);
            Assert.Equal("70", LevelsStoreManager.instance.coinsLabel.text);
            // The purchase writes the coins file and the level's unlocked flag at once, not when
            // the scene is left.
            Assert.Equal("70", Serializer.Deserialize<CoinsSerializableData>(Application.persistentDataPath + "/coinsdata").value);
            Assert.True(AdventureLevelSerializableData.Load("plvl_long_line").isUnlocked);

            // Once the card is unlocked, the same button plays its level.
            TapCard(1, true);
            Assert.Equal("plvl_long_line", LevelSummaryMessage.instance.summary.sceneName);
            // Reloading the store checks that the last played card stays selected through the
            // bookmark, and that the card after it is now for sale.
            SceneManager.LoadScene("PassableLevelsStore");
            Engine.Wait(0.5f);
            Assert.True(Card(1).isSelected && Card(2).isAvailable);
            Assert.Equal(1, PassableStoreBookmark.instance.item);
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void APurchaseWithTooFewCoinsChangesNothing()
        {
            // Ten coins are not enough for the second card, so the Buy tap must leave the card,
            // files and balance as they were.
            Open("PassableLevelsStore", 10);
            TapCard(1);
            TapCard(1, true);
            Engine.Wait(1f);
            Assert.False(Card(1).isUnlocked);
            Assert.False(Saved("plvl_long_line"));
            Assert.False(Saved("coinsdata"));
            Assert.Equal(10, CoinsStorage.instance.GetCoins());
            // The failed purchase records this store as the coins store's entry point.
            Assert.Equal(CoinsStoreEntry.PassableLevelsStore, CoinsStoreMessage.instance.entry);
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void TheStoreCardsReadTheirLocksAndStarsFromTheLevelFiles()
        {
            Open("PassableLevelsStore", 0, ("plvl_straign_outta_cooptown", 3), ("plvl_long_line", 2));
            // Three stars show the crown, two stars show two full sprites and one empty, the first
            // card without a file is for sale, and the ones after it stay locked.
            Assert.True(Card(0).crownObject.activeSelf);
            Assert.Equal(new[] { "Star", "Star", "Empty Star" }, System.Array.ConvertAll(Card(1).stars, s => s.sprite.name));
            Assert.True(Card(2).isAvailable && Card(2).purchasingGraphics.activeSelf);
            Assert.True(Card(3).lockedGraphics.activeSelf && !Card(3).isUnlocked);
            Assert.True(Card(1).isSelected);
        }

        [Fact]
        public void TheHardcoreStoreSellsItsFirstCardAndTheArcadeStorePlaysItsLevel()
        {
            // A fresh hardcore store offers its first card without it being unlocked.
            Open("HardcoreLevelsStore", 0);
            Assert.True(Card(0).isAvailable && !Card(0).isUnlocked);
            // Two button taps with no coins set the hard-mode bookmark and, after half a second,
            // land in ItemsStore.
            TapCard(0, true);
            TapCard(0, true);
            Assert.True(PassableStoreBookmark.instance.isHardMode);
            Engine.Wait(0.5f);
            Assert.Equal("ItemsStore", SceneManager.GetActiveScene().name);

            // In the arcade build's run the pause popup's Levels leads to the arcade store.
            GameHost.Start(TestData.NewFolder(), "arcade");
            Engine.Wait(0.5f);
            Press("Play");
            Engine.Wait(0.5f);
            Press("Pause");
            Press("Levels");
            Engine.Wait(1f);
            Assert.Equal("ArcadeLevelsStore", SceneManager.GetActiveScene().name);
            ArcadeLevelsStoreItem card = ArcadeLevelsStorePostProcess.instance.arcadeItems[0];
            Assert.True(card.isUnlocked && card.isSelected);
            TapCard(0, true);
            // The arcade card's play loads the endless level and bookmarks card 0.
            Assert.Equal("_monoScene_random", LevelSummaryMessage.instance.summary.sceneName);
            Assert.Equal(0, ArcadeStoreBookmark.instance.item);
            Assert.Empty(Engine.exceptions);
        }
    }
}
