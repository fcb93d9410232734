/*
 * Drives the game's stores end to end through the test host. Each test seeds a fresh data folder
 * with a coin balance and owned chickens, starts the game on it and loads a store scene. It then
 * presses buttons, swipes and taps by screen position, and checks the outcome in two places: what
 * the scene shows and what was written back to the save files. The shared helpers must run in a
 * fixed order: Seed writes the files before Open starts the game on that folder, and SavedCoins
 * and Owned read those files back afterwards. Every test ends by asserting that the engine
 * recorded no exceptions.
 */
using System.IO;
using System.Linq;
using Characters;
using CylaLin;
using Gambling;
using Host;
using ItemsStore;
using ItemsStore.Chickens;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestData;

namespace Game.Tests
{
    public class StoresTests
    {
        /// <summary>A data folder with the coins saved and those chickens owned.</summary>
        static string Seed(int _coins, params UniqueCharacter[] _owned)
        {
            // Each call gets a new folder, so a test never sees coins or purchases left by
            // another.
            string data = TestData.NewFolder();
            // Coins are saved as a string, so the value is converted here and parsed back in
            // SavedCoins.
            Serializer.Serialize(new CoinsSerializableData { value = _coins.ToString() }, data + "/coinsdata");
            // Only the purchased flag is written; a chicken with no file counts as not owned (see
            // Owned).
            foreach (UniqueCharacter c in _owned)
                Serializer.Serialize(new CharacterSerializableData { _isPurchased = true }, data + "/" + Files.GetFilenameByConcreteResultType(c));
            return data;
        }

        /// <summary>Starts the game on the data folder, then the scene loads.</summary>
        static void Open(string _data, string _scene)
        {
            // The game starts on the folder before the scene loads, so the scene reads the seeded
            // files; the 0.2 s wait lets its start-up run before the test presses anything.
            GameHost.Start(_data);
            SceneManager.LoadScene(_scene);
            Engine.Wait(0.2f);
        }

        /// <summary>A finger swipe to the left across the top of the screen: down at the right,
        /// up at the left (the second tap's own release ends it).</summary>
        static void Swipe()
        {
            // The screen is 1080 by 1920, so y 1700 is near the top. Going from x 900 to x 100 one
            // frame later reads as a leftward swipe.
            Engine.Tap(900f, 1700f);
            Engine.Frame();
            Engine.Tap(100f, 1700f);
            Engine.Wait(0.05f);
        }

        /// <summary>Presses the catalogue cell of the chicken.</summary>
        static void Pick(UniqueCharacter _character)
        {
            // Catalogue cells are named after the enum value, so ChickenPale is pressed through
            // the object "ChickenPale".
            Press(_character.ToString());
        }

        static int SavedCoins()
        {
            // Reads under Application.persistentDataPath while Seed wrote under the folder it
            // made; the two match because the game was started on that folder.
            return int.Parse(Serializer.Deserialize<CoinsSerializableData>(Application.persistentDataPath + "/coinsdata").value);
        }

        static bool Owned(UniqueCharacter _character)
        {
            // Load takes only a file name, relative to the running game's data path; a missing
            // file gives null, which counts as not owned.
            CharacterSerializableData saved = CharacterSerializableData.Load(Files.GetFilenameByConcreteResultType(_character));
            return saved != null && saved._isPurchased;
        }

        static string Scene()
        {
            return SceneManager.GetActiveScene().name;
        }

        [Fact]
        public void TheCatalogueSellsForCoinsUnlocksAFollowedChickenAndCarriesTheChosenOne()
        {
            // With 600 coins and only Classic owned, the store opens on three pages with Classic
            // as the avatar.
            Open(Seed(600), "ItemsStore");
            Assert.Equal("600", GameObject.Find("Coins").GetComponent<Text>().text);
            Assert.Equal(3, Catalogue.Instance.Pages.Count);
            Assert.Equal(UniqueCharacter.ChickenClassic, AvatarMessage.instance.character);

            Swipe();
            Engine.Wait(0.5f);
            // One leftward swipe moves from page 0 to page 1; the half-second wait lets the page
            // animation finish.
            Assert.Equal(1, Catalogue.Instance.currentPageParameter.value);

            Pick(UniqueCharacter.ChickenPale);
            Assert.Equal("300", GameObject.Find("Price").GetComponent<TextMesh>().text);
            Press("Purchase Button");
            // A regular chicken costs 300, so 600 - 300 leaves 300, both in the file and in the
            // Coins label.
            Assert.Equal(300, SavedCoins());
            Assert.True(Owned(UniqueCharacter.ChickenPale));
            Assert.Equal("300", GameObject.Find("Coins").GetComponent<Text>().text);

            // An epic chicken costs 800: too few coins.
            Pick(UniqueCharacter.ChickenUfo);
            // At 800, Ufo is more than the 300 left, so the press must change neither the coins
            // nor ownership.
            Press("Purchase Button");
            Assert.Equal(300, SavedCoins());
            Assert.False(Owned(UniqueCharacter.ChickenUfo));

            // Cop is unlocked by following on Facebook, after a watched video; with none, not.
            Pick(UniqueCharacter.ChickenCop);
            // The first press comes with no video available, so nothing is unlocked. The second
            // press works only because "video available" came first, and the unlock lands only
            // once "video watched" is reported.
            Press("Follow Facebook Button");
            Engine.Wait(0.2f);
            Assert.False(Owned(UniqueCharacter.ChickenCop));
            GameHost.Command("video available", TextWriter.Null);
            Press("Follow Facebook Button");
            GameHost.Command("video watched", TextWriter.Null);
            Engine.Wait(0.2f);
            Assert.True(Owned(UniqueCharacter.ChickenCop));
            // A follow unlock is free: the coins are still 300.
            Assert.Equal(300, SavedCoins());

            // The chosen chicken is the avatar in the next level, through Back and the title's Play.
            Assert.Equal(UniqueCharacter.ChickenCop, AvatarMessage.instance.character);
            Press("Back Button");
            Engine.Wait(1f);
            Assert.Equal("Title Adventure scene", Scene());
            // The title shows the daily reward first, and the menu's Play is only reachable after
            // Collect.
            Press("Collect");
            Engine.Wait(2f);
            Press("Play");
            Engine.Wait(1f);
            Assert.Equal("plvl_straign_outta_cooptown", Scene());
            // The level spawns a clone of the chosen chicken's avatar prefab, so its name reveals
            // which chicken was carried over.
            Assert.Equal("Avatar ChickenCop(Clone)", Object.FindObjectOfType<AbstractAvatar>().name);
            Assert.Empty(Engine.exceptions);
        }

        /// <summary>In the older sliding store the n-th kit after the owned Classic is chicken n.</summary>
        [Theory]
        [InlineData(UniqueCharacter.ChickenPale, 300)]
        [InlineData(UniqueCharacter.ChickenSuperman, 500)]
        [InlineData(UniqueCharacter.ChickenBatman, 800)]
        public void AChickenIsShownAndSoldAtThePriceOfItsRarity(UniqueCharacter _character, int _price)
        {
            // Seeding the price plus 50 leaves exactly 50 after the purchase, which is what the
            // asserts check.
            Open(Seed(_price + 50), "CharactersStore");
            // The enum value gives the number of swipes: with Classic first, chicken n is reached
            // after n swipes.
            for (int i = 0; i < (int)_character; i++) Swipe();
            Engine.Wait(1f);
            Assert.Equal(_price.ToString(), GameObject.Find("Kit " + _character + "(Clone)").GetComponentInChildren<TextMesh>().text);

            // Tapping the middle of the screen buys the kit that is currently centred.
            Engine.Tap(540f, 960f);
            Engine.Wait(0.5f);
            Assert.Equal(50, SavedCoins());
            Assert.Equal("50", GameObject.Find("Coins").GetComponent<Text>().text);
            Assert.True(Owned(_character));
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void AnOwnedChickenIsNotSoldAgain()
        {
            string data = Seed(1000);
            Open(data, "ItemsStore");
            Pick(UniqueCharacter.ChickenPale);
            Press("Purchase Button");
            // After the purchase the button is no longer there to press, so GameHost.Press reports
            // false.
            Assert.False(GameHost.Press("Purchase Button", TextWriter.Null));

            // Reopening on the same folder checks the saved state: the button stays hidden, and
            // only one 300 was taken (1000 - 300 = 700).
            Open(data, "ItemsStore");
            Pick(UniqueCharacter.ChickenPale);
            Assert.Null(GameObject.Find("Purchase Button"));
            Assert.Equal(700, SavedCoins());
            Assert.Empty(Engine.exceptions);
        }

        static void EnterCode(string _code)
        {
            // Any character other than 'a' presses the B button, so a code is just a sequence of A
            // and B presses.
            foreach (char c in _code) Press(c == 'a' ? "A Button" : "B Button");
        }

        [Fact]
        public void TheCoinsStoreSellsNoPackButItsCodesGiveCoinsAndEggsAndBackReturns()
        {
            string data = Seed(100);
            Open(data, "CharactersStore");
            Press("Coins Button");
            Engine.Wait(0.5f);
            Assert.Equal("Coins Store", Scene());

            // Billing answers unpaid: a pack gives nothing.
            Press("Buy Button");
            Engine.Wait(1f);
            Assert.Equal(100, SavedCoins());

            // This sequence adds 5000 coins (100 becomes 5100); the next one sets the eggs to
            // 1000. Both show in the file and in the label.
            EnterCode("aabbabab");
            Assert.Equal(5100, SavedCoins());
            Assert.Equal("5100", GameObject.Find("Coins").GetComponent<TextMesh>().text);
            EnterCode("bbaababa");
            Assert.Equal("1000", Serializer.Deserialize<EggsSerializableData>(data + "/edata").value);
            Assert.Equal("1000", GameObject.Find("Eggs").GetComponent<TextMesh>().text);

            Press("Back Button");
            Engine.Wait(0.5f);
            Assert.Equal("ItemsStore", Scene());
            Assert.Empty(Engine.exceptions);
        }

        [Theory]
        [InlineData("ArcadeLevelsStore", "Coins", "ArcadeLevelsStore")]
        [InlineData("HardcoreLevelsStore", "Coins", "HardcoreLevelsStore")]
        [InlineData("PassableLevelsStore", "Coins", "PassableLevelsStore")]
        [InlineData("CharactersStore", "Coins Button", "ItemsStore")]
        [InlineData("GambleMachine", "Play Button", "GambleMachine")]
        public void BackFromTheCoinsStoreLoadsTheSceneItWasEnteredFrom(string _from, string _button, string _back)
        {
            // No coins: the gamble machine's play leads to the coins store too.
            Open(Seed(0), _from);
            // The extra wait lets the coins button appear. With 0 coins, the gamble machine's Play
            // also sends the player to the coins store.
            Engine.Wait(0.5f);
            Press(_button);
            Engine.Wait(1f);
            Assert.Equal("Coins Store", Scene());

            Press("Back Button");
            Engine.Wait(0.5f);
            // Each store returns to its own scene, except the characters store, whose entry comes
            // back to ItemsStore.
            Assert.Equal(_back, Scene());
            Assert.Empty(Engine.exceptions);
        }

        /// <summary>Plays the machine and opens the prize; "D" for a duplicate, "N" for a new chicken.</summary>
        static string Draw()
        {
            // The two-second wait covers the draw animation. After that, exactly one of the two
            // result objects is expected; "?" marks neither.
            Press("Play Button");
            Engine.Wait(2f);
            string result = GameObject.Find("Duplicate") != null ? "D" : GameObject.Find("New Character") != null ? "N" : "?";
            // Back closes the prize so the next Draw can press Play again.
            Press("Back Button");
            return result;
        }

        [Fact]
        public void TheGambleMachineDrawsForCoinsAndTooFewLeadToTheCoinsStore_TheGiftGivesCoins()
        {
            // The main menu's ribbon leads to the machine.
            Open(Seed(150), "GameMode scene");
            Engine.Wait(0.3f);
            Press("Gamble");
            Engine.Wait(0.5f);
            Assert.Equal("GambleMachine", Scene());
            Press("Play Button");
            // A draw costs 100, taken at the press itself: 150 becomes 50 before the animation
            // ends.
            Assert.Equal(50, SavedCoins());
            Assert.Equal("50", GameObject.Find("Coins").GetComponent<Text>().text);
            Engine.Wait(2f);
            // The first draw of the sequence: a duplicate of the owned Classic.
            Assert.NotNull(GameObject.Find("Duplicate"));
            Assert.NotNull(GameObject.Find("Model ChickenClassic(Clone)"));
            // The draw sequence is saved with each draw marked as checked; after the first draw
            // only one is.
            Assert.Single(GambleBasicSequence.Load().basicResults, r => r.isChecked);

            Press("Back Button");
            // 50 coins is less than the 100 a draw costs, so Play goes to the coins store and
            // takes nothing.
            Press("Play Button");
            Engine.Wait(1.5f);
            Assert.Equal("Coins Store", Scene());
            Assert.Equal(50, SavedCoins());

            SceneManager.LoadScene("Gift");
            Engine.Wait(0.5f);
            // The gift scene's camera sits at y 1. The tapped coin must rise above that height and
            // then destroy itself within two seconds.
            Assert.Equal(new Vector3(0f, 1f, -10f), Camera.main.transform.position);
            Engine.Tap(540f, 960f);
            Engine.Wait(0.1f);
            GameObject coin = GameObject.Find("Gift Coin(Clone)");
            Assert.True(coin.transform.position.y > 1f);
            Engine.Wait(2f);
            // Unity's overloaded == treats a destroyed object as null, even though the C#
            // reference is still held.
            Assert.True(coin == null);
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void DrawsGoFiveDuplicatesThenANewChickenAndTheCycleIsKeptAcrossLaunches()
        {
            string data = Seed(1000);
            Open(data, "GambleMachine");
            // Three draws on one launch, then three more after reopening the same folder: the
            // sixth is the new chicken, so the position in the cycle is stored in the data folder.
            Assert.Equal("DDD", Draw() + Draw() + Draw());

            Open(data, "GambleMachine");
            Assert.Equal("DDN", Draw() + Draw() + Draw());
            // Skipping the first enum value (Classic, owned from the start), exactly one chicken
            // must be owned after the cycle.
            Assert.Single(System.Enum.GetValues(typeof(UniqueCharacter)).Cast<UniqueCharacter>().Skip(1), Owned);
            // The cycle starts over after a new chicken, so the seventh draw is a duplicate again.
            Assert.Equal("D", Draw());
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void ANewChickenIsDrawnFromTheMissingOnesByTheWeightOfItsRarity()
        {
            // Only Pale (regular, weight 15) and Ufo (epic, weight 1) are missing, beside the social
            // Cop and Blondy, which only following unlocks.
            UniqueCharacter[] owned = System.Enum.GetValues(typeof(UniqueCharacter)).Cast<UniqueCharacter>()
                .Where(c => c != UniqueCharacter.ChickenPale && c != UniqueCharacter.ChickenUfo && c != UniqueCharacter.ChickenCop && c != UniqueCharacter.ChickenBlondy).ToArray();
            // With 0 coins, draws are made by calling the module directly rather than through
            // Play, which would need coins.
            Open(Seed(0, owned), "GambleMachine");

            int ufoWins = 0;
            for (int i = 0; i < 320; i++)
            {
                // The sequence is at its sixth draw, the new chicken.
                GambleBasicSequence sequence = GambleBasicSequence.Create();
                // Marking the first five results checked puts the sequence at its sixth draw, the
                // new chicken.
                sequence.basicResults.Take(5).ToList().ForEach(r => r.isChecked = true);
                GambleBasicSequence.Save(sequence);

                GamblingModule.instance.Process();
                // Each draw gives exactly one of the two: owning both or neither fails.
                Assert.NotEqual(Owned(UniqueCharacter.ChickenPale), Owned(UniqueCharacter.ChickenUfo));
                if (Owned(UniqueCharacter.ChickenUfo)) ufoWins++;
                // Deleting both files makes the chickens missing again for the next round.
                foreach (UniqueCharacter c in new[] { UniqueCharacter.ChickenPale, UniqueCharacter.ChickenUfo })
                    File.Delete(Application.persistentDataPath + "/" + Files.GetFilenameByConcreteResultType(c));
            }
            // About 20 of 320.
            Assert.InRange(ufoWins, 5, 45);
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void ADuplicateIsRefundedFifteenCoinsPunchByPunchAndTenEggs()
        {
            string data = Seed(100);
            Open(data, "GambleMachine");
            Assert.Equal("D", Draw());
            // The draw took the whole 100 before any refund.
            Assert.Equal(0, SavedCoins());

            // 80 taps 0.15 s apart (12 s in all) are meant to punch the duplicate until its refund
            // is fully paid: 15 coins and 10 eggs.
            for (int i = 0; i < 80; i++)
            {
                Engine.Tap(540f, 960f);
                Engine.Wait(0.15f);
            }
            Assert.Equal(15, SavedCoins());
            Assert.Equal("10", Serializer.Deserialize<EggsSerializableData>(data + "/edata").value);
            Assert.Empty(Engine.exceptions);
        }
    }
}
