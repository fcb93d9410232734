/*
 * Plays single levels of the passable mode from the title's levels menu and checks the launch,
 * jumps, coins, slow motion, pause, finish, death and egg rules. The helpers share one pattern:
 * Tap sends a tap at a fixed height and runs a frame, and Touch feeds a contact between the
 * Character object and a named object. Land zeroes the fall before reporting ground contact. Jumps
 * reads the tap counter, while SavedCoins and Load read what is on disk, so the tests can tell
 * in-memory coins from saved coins. Body and ChickenSound look the character up on every access,
 * so they follow a new character after a restart.
 */
using CylaLin;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestData;

namespace Game.Tests
{
    public class LevelsTests
    {
        /// <summary>
        /// The second level's scene, which PlayLevel enters by default; assertions use it to check
        /// that a replay or restart reloaded the same level.
        /// </summary>
        const string Level = "plvl_long_line";

        /// <summary>Starts the game, then enters the level (the second by default) from the title's
        /// levels menu.</summary>
        static void PlayLevel(string data, int index = 1)
        {
            GameHost.Start(data);
            PlayFromLevelsMenu(index);
        }

        static void Tap(float x)
        {
            // The same height is used for every tap; these tests launch with x 200 and jump with x
            // 800.
            Engine.Tap(x, 400f);
            // One frame lets the game handle the tap before the test asserts on it.
            Engine.Frame();
        }

        static void Touch(string other, string phase = "Enter")
        {
            // Both objects are found by name at call time, so the phase applies to whatever
            // objects currently carry those names.
            Engine.Contact(GameObject.Find("Character"), GameObject.Find(other), phase);
        }

        static Rigidbody Body => GameObject.Find("Character").GetComponent<Rigidbody>();

        /// <summary>The chicken lands: the ground stops its fall (the stand-in has no collision
        /// response) and reports the contact.</summary>
        static void Land()
        {
            Body.velocity = Vector3.zero;
            Touch("Ground");
            Touch("Ground", "Stay");
        }

        /// <summary>Jumps so far, the launch not counted (each costs a tap).</summary>
        static int Jumps => -GameplayData.instance.GetNegativeAmountOfTaps() - 1;

        static T Load<T>(string file)
        {
            // Reads what is saved on disk under persistentDataPath, not the value held in memory.
            return CylaLin.Serializer.Deserialize<T>(Application.persistentDataPath + "/" + file);
        }

        static AudioSource ChickenSound => GameObject.Find("Character").GetComponent<SoundComponent>().source;

        /// <summary>
        /// The ?. gives null when nothing was deserialized, for example when no coins file exists
        /// yet.
        /// </summary>
        static string SavedCoins => Load<CoinsSerializableData>("coinsdata")?.value;

        [Fact]
        public void ALevelLaunchesJumpsCountsCoinsAndPauses()
        {
            PlayLevel(TestData.NewFolder());
            // Index 1 is the second level, so its label reads 2.
            Assert.Equal("2", GameObject.Find("Level Number").GetComponent<Text>().text);

            Tap(200f);
            // The launch tap starts the slowdown animation at once; a tenth of a second later the
            // body is no longer kinematic and moves up and forward.
            Assert.True(CharacterSlowdownAnimation.instance.gameObject.activeSelf);
            Engine.Wait(0.1f);
            Assert.False(Body.isKinematic);
            Assert.True(Body.velocity.x > 0f && Body.velocity.y > 0f);
            Assert.True(Prefabs.Asset<FloatParameter>("levelProgress").value > 0f);

            Touch("Coin1");
            // The day's reward of 10 plus this coin makes 11 in memory, with two coins left in the
            // level.
            Assert.Equal(11, CoinsStorage.instance.GetCoins());
            Assert.Equal(2, PassableParametersObject.instance.CoinsLeft);
            Assert.Equal("11", GameObject.Find("Coins").GetComponent<Text>().text);
            Engine.Wait(0.3f);
            // The coin's slow motion begins only after its short pre-delay (0.2 time scale at 0.3
            // s) and has ended two seconds later.
            Assert.Equal(0.2f, Time.timeScale);
            Engine.Wait(2f);
            Assert.Equal(1f, Time.timeScale);

            Land();
            float rising = Body.velocity.y;
            Tap(800f);
            Engine.Wait(0.05f);
            Assert.Equal(1, Jumps);
            // The jump must add more than 5 to the upward speed measured right after landing.
            Assert.True(Body.velocity.y > rising + 5f);
            // The jump's action turns the avatar's head by its torque.
            Assert.True(GameObject.Find("Head").GetComponent<Rigidbody>().angularVelocity.z < 0f);
            Assert.Equal("jump", ChickenSound.clip.name);
            Assert.True(ChickenSound.isPlaying);

            Press("Menu");
            Assert.Equal(0f, Time.timeScale);
            Engine.Wait(0.2f);
            Press("Continue");
            Engine.Wait(0.2f);
            // Menu pauses with time scale 0, and Continue removes the gameplay menu and restores
            // normal time.
            Assert.True(GameplayMenu.instance == null);
            Assert.Equal(1f, Time.timeScale);

            Engine.Key(KeyCode.Escape);
            Engine.Wait(0.1f);
            Assert.Equal(0f, Time.timeScale);
            // Escape opens the navigation popup instead, pausing and hiding the touch input until
            // Resume.
            Assert.False(MobileUserInput.instance.gameObject.activeSelf);
            Press("Resume");
            Engine.Wait(0.2f);
            Assert.Null(NavigationPopup.instance);
            Assert.Equal(1f, Time.timeScale);
            Assert.True(MobileUserInput.instance.gameObject.activeSelf);
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void AFinishSavesTheLevelAndTheCoinsAndTheDebriefLeadsToTheNextLevel()
        {
            // The fourth level, from which three stars ask to rate the app before the buttons.
            PlayLevel(TestData.NewFolder(), 3);
            Tap(200f);
            Touch("Coin1");
            Touch("Coin2");
            Touch("Coin3");
            // The coins are saved at the finish, not before: only the daily reward is saved.
            Assert.Equal("10", SavedCoins);
            Touch("Finish");
            Assert.Equal("finish", ChickenSound.clip.name);
            Engine.Wait(2.5f);
            Assert.Equal("Debrief_Passable_Fullscreen", SceneManager.GetActiveScene().name);
            // The finish switches to the debrief after about 2.5 s; the further 7 s let its star
            // and coin animations play out.
            Engine.Wait(7f);

            Assert.True(GameObject.Find("Star 3").activeSelf);
            Assert.Equal(3, AdventureLevelSerializableData.Load("plvl_fall_of_cock").starsAchieved);
            // 10 from the reward, 3 coins and 25 for three stars: 10 + 3 + 25 = 38.
            Assert.Equal("38", SavedCoins);
            Assert.Equal("38", GameObject.Find("Coins Label").GetComponent<TextMesh>().text);
            Assert.Equal(1, PlayerStatistics.GetData().GetLevelsFinishedCount());
            Assert.Equal("4", GameObject.Find("Level Number").GetComponent<Text>().text);
            // On this level three stars bring the rating prompt, so the Next button is absent
            // until Close dismisses it.
            Assert.Null(GameObject.Find("Next"));
            Press("Close");
            Engine.Wait(1f);

            // The levels menu opened from the debrief and closed again gives its buttons back.
            Press("Levels");
            Engine.Wait(1f);
            Press("Close");
            Engine.Wait(1f);
            // Opening and closing the levels menu from the debrief must leave Next working,
            // leading to the fifth level.
            Press("Next");
            Engine.Wait(0.5f);
            Assert.Equal("plvl_calm_your_flip", SceneManager.GetActiveScene().name);
            Assert.Equal("5", GameObject.Find("Level Number").GetComponent<Text>().text);
            Assert.Empty(Engine.exceptions);
        }

        [Theory]
        [InlineData("Saw")]
        [InlineData("Spikes")]
        [InlineData("Pit")]
        [InlineData("Bomb")]
        public void ADeathSavesTheCoinsAndTheGameOverMenuRestartsTheLevel(string hazard)
        {
            PlayLevel(TestData.NewFolder());
            Tap(200f);
            Engine.Wait(0.1f);
            Touch("Coin1");
            Assert.Equal("10", SavedCoins);
            GameObject character = GameObject.Find("Character");
            // The chicken lands on the bomb, which goes off half a second later.
            if (hazard == "Bomb") character.transform.position = GameObject.Find("Bomb").transform.position;
            Body.velocity = Vector3.zero;
            Touch(hazard);
            // The coin's slow motion, still in its pre-delay at the death, does not come after it (the
            // bomb kills only after it has begun).
            Engine.Wait(0.3f);
            // For the bomb, slow motion has already begun when the explosion kills, so the time
            // scale is not checked.
            if (hazard != "Bomb") Assert.Equal(1f, Time.timeScale);
            Engine.Wait(2.7f);

            // A death saves the coins picked up, unlike the run before it, which saved none: 11 =
            // 10 + 1.
            Assert.Equal("11", SavedCoins);
            Assert.False(GameplayData.instance.isHeroAlive);
            Assert.NotNull(Object.FindObjectOfType<AdventureLoseScenario>());
            Press("Play");
            Engine.Wait(0.5f);
            Assert.Equal(Level, SceneManager.GetActiveScene().name);
            // Unity's == null is true for a destroyed object, so the old character is gone, while
            // Body finds the new kinematic one.
            Assert.True(character == null);
            Assert.True(Body.isKinematic);
            Assert.True(GameplayData.instance.isHeroAlive);
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void EveryFewJumpsTheChickenDropsAnEggThatIsCountedSavedAndShown()
        {
            PlayLevel(TestData.NewFolder());
            Tap(200f);
            Engine.Wait(0.3f);
            // Jumps until the first egg appears, capped at 11 rounds; the loop stops at the first
            // egg, so exactly one is expected.
            for (int i = 0; i < 11 && EggsStorage.instance.GetEggs() == 0; i++)
            {
                Land();
                Tap(800f);
                Engine.Wait(0.2f);
            }

            Assert.Equal(1, EggsStorage.instance.GetEggs());
            Assert.Equal("1", Load<EggsSerializableData>("edata").value);
            Assert.Equal("1", GameObject.Find("Eggs").GetComponent<TextMesh>().text);
            Assert.True(Object.FindObjectOfType<FallingEgg>().eggRenderer.enabled);
            // It cracks on the ground (layer 0), named in quotes as it has a space.
            GameHost.Command("contact \"Falling Egg(Clone)\" Ground", System.IO.TextWriter.Null);
            Assert.False(Object.FindObjectOfType<FallingEgg>().eggRenderer.enabled);
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void AJumpNeedsTheGroundAndTheCooldownAndATapInTheAirIsHeldUntilLanding()
        {
            PlayLevel(TestData.NewFolder());
            Tap(200f);
            Engine.Wait(0.3f);

            // A tap in the air does not jump but is held, and the landing fires it, which gives
            // one jump.
            Tap(800f);
            Assert.Equal(0, Jumps);
            Land();
            Assert.Equal(1, Jumps);

            Tap(800f);
            Engine.Wait(0.1f);
            // A tap a tenth of a second after a jump, reported with ground contact, falls in the
            // cooldown and is neither performed nor held.
            Touch("Ground", "Stay");
            Assert.Equal(1, Jumps);

            Engine.Wait(1f);
            Land();
            // A second later, landing fires nothing because that tap was dropped; only a fresh tap
            // jumps.
            Assert.Equal(1, Jumps);
            Tap(800f);
            Assert.Equal(2, Jumps);
        }

        [Theory]
        [InlineData(0, 1, 3)]
        [InlineData(2, 2, 10)]
        [InlineData(3, 3, 25)]
        public void StarsGoByTheCoinsLeftAndOnlyNewStarsPay(int coins, int stars, int reward)
        {
            PlayLevel(TestData.NewFolder());
            // The second round replays the same level with the same coins. Stars stay the same,
            // the coins count again, but the reward is not paid again.
            for (int round = 0; round < 2; round++)
            {
                Tap(200f);
                for (int i = 1; i <= coins; i++) Touch("Coin" + i);
                Touch("Finish");
                Engine.Wait(6f);
                Assert.Equal(stars, AdventureLevelSerializableData.Load(Level).starsAchieved);
                // For coins 2 and reward 10: the first round saves 10 + 2 + 10 = 22 and the second
                // 10 + 4 + 10 = 24.
                Assert.Equal((10 + coins * (round + 1) + reward).ToString(), SavedCoins);
                Press("Replay");
                Engine.Wait(0.5f);
                Assert.Equal(Level, SceneManager.GetActiveScene().name);
            }
        }

        [Fact]
        public void SlowMotionComesAgainOnlyTwentySecondsAfterTheLast()
        {
            PlayLevel(TestData.NewFolder());
            Tap(200f);
            Engine.Wait(0.1f);
            Touch("Coin1");
            Engine.Wait(0.3f);
            Assert.Equal(0.2f, Time.timeScale);

            Engine.Wait(5f);
            Land();
            Tap(800f);
            Engine.Wait(0.05f);
            Touch("Coin2");
            Engine.Wait(0.3f);
            // About 5.3 s after the first slow motion, a coin gives none.
            Assert.Equal(1f, Time.timeScale);

            Engine.Wait(15f);
            Land();
            Tap(800f);
            Engine.Wait(0.05f);
            Touch("Coin3");
            Engine.Wait(0.3f);
            // After roughly 20.7 s of waits since the first coin, a coin slows time again.
            Assert.Equal(0.2f, Time.timeScale);
        }
    }
}
