/*
 * Plays the arcade mode through the host. Each test seeds a fresh data folder with serialized save
 * files, starts the game and loads the arcade scene. It then presses menu buttons, taps, moves the
 * chicken and fakes contacts to score, collect and die. Results are read back from on-screen text
 * meshes, the files in the folder, PlayerPrefs and shared parameter assets. Run builds a score
 * jump by jump, and Die ends the run with a long wait so the game over, saving and popups finish
 * before the checks.
 */
using System.IO;
using System.Linq;
using Characters;
using CylaLin;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static Game.Tests.TestData;

namespace Game.Tests
{
    public class ArcadeTests
    {
        /// <summary>
        /// Both the arcade scene's name and the key of its level save, used by
        /// EndlessLevelSerializableData.Load and as a file name in the seeded folder.
        /// </summary>
        const string Arcade = "_monoScene_random";

        /// <summary>Starts the game on a data folder holding the given saved files, then loads the
        /// arcade scene, its title with the arcade menu.</summary>
        static string StartArcade(params (string file, object data)[] saved)
        {
            string folder = TestData.NewFolder();
            // The dynamic cast makes Serialize bind at run time to each value's own type, such as
            // PlayerExperienceData for "exp", instead of object.
            foreach (var (file, data) in saved) Serializer.Serialize((dynamic)data, Path.Combine(folder, file));
            GameHost.Start(folder);
            SceneManager.LoadScene(Arcade);
            Engine.Wait(0.5f);
            return folder;
        }

        static void Touch(string other, string phase = "Enter")
        {
            Engine.Contact(GameObject.Find("Character"), GameObject.Find(other), phase);
        }

        static void Tap(float x)
        {
            // Every tap is at height 400: x 200 launches, or is tried while the menu is open, and
            // x 800 jumps. The frame lets the tap be read before the caller goes on.
            Engine.Tap(x, 400f);
            Engine.Frame();
        }

        /// <summary>A run of that score: the launch, then jumps from the ground, a point each (the
        /// stand-in has no collision response, so the landing stops the fall); a jump asked in the
        /// slow motion of a dropped egg comes too early and is tried again.</summary>
        static void Run(int score)
        {
            Tap(200f);
            Engine.Wait(0.3f);
            // The loop stops once the score is reached and gives up after three tries per point,
            // so Run(10) makes at most 30 attempts and a run that never scores still ends.
            for (int i = 0; i < 3 * score && GameplayData.instance.GetScore() < score; i++)
            {
                // Zeroing the velocity before the ground contacts puts the chicken at rest, so
                // each jump starts from the same state.
                GameObject.Find("Character").GetComponent<Rigidbody>().velocity = Vector3.zero;
                Touch("Ground");
                Touch("Ground", "Stay");
                Tap(800f);
                Engine.Wait(0.2f);
            }
        }

        /// <summary>The chicken runs into the first pattern's saw (or falls into its pit); the end of
        /// the run plays out.</summary>
        static void Die(string hazard = "Saw1")
        {
            // Die() hits Saw1, and one test passes "Pit1" instead; the 5 s wait covers the game
            // over, saving and popups.
            Touch(hazard);
            Engine.Wait(5f);
        }

        static void MoveTo(float x)
        {
            GameObject.Find("Character").transform.position = new Vector3(x, 1f, 0f);
            Engine.Frame();
        }

        static string Text(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;

        /// <summary>
        /// Null when the arcade level has no saved data; otherwise the highscore kept as a string,
        /// e.g. "10".
        /// </summary>
        static string SavedHighscore => EndlessLevelSerializableData.Load(Arcade)?.highscore;

        [Fact]
        public void TheRunBuildsTheTrackAheadScoresEachJumpAndGrowsTheHills()
        {
            StartArcade(("exp", new PlayerExperienceData { experience = 6 }));
            // Six points of experience: the hard patterns, with spikes and decorations.
            Assert.NotNull(GameObject.Find("Spikes1"));
            Assert.True(Prefabs.Asset<BoolParameter>("isArcadeDecoratorEnabled").value);

            Press("Play");
            Run(3);
            Assert.Equal("3", Text("Score"));

            // The mesh reference is kept, so the later vertex count reads the same mesh after the
            // run has moved on.
            Mesh hills = GameObject.Find("Near Hills").GetComponent<MeshFilter>().mesh;
            int vertices = hills.vertices.Length;
            Pattern[] patterns = Object.FindObjectsOfType<Pattern>();
            // Single needs exactly one active pattern at the start and throws on none or several.
            Pattern first = patterns.Single(p => p.endlessPattern.gameObject.activeSelf);
            MoveTo(11f);
            Pattern second = patterns.Single(p => p.endlessPattern.gameObject.activeSelf && p != first);
            // At x 11 the next pattern is already active at x 20, 20 units after the first.
            Assert.Equal(20f, second.transform.position.x);
            // The next is any but the last built; the one behind sleeps.
            MoveTo(31f);
            // At x 31 the patterns at 20 and 40 are the only ones awake.
            Assert.Equal(new[] { 20f, 40f }, patterns.Where(p => p.endlessPattern.gameObject.activeSelf).Select(p => p.transform.position.x).OrderBy(x => x));
            Assert.True(hills.vertices.Length > vertices);
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void LosingSavesTheFirstHighscoreAndTheExperienceAndTheMenuPlaysAgain()
        {
            StartArcade();
            Press("Play");
            Run(10);
            Die();

            Assert.Equal("10", SavedHighscore);
            Assert.Equal("10", Text("Highscore"));
            Assert.True(GameObject.Find("New Record").activeSelf);
            // A 10-point run earns one point of experience, read back from the saved file.
            Assert.Equal(1, PlayerExperienceData.Load().experience);
            Assert.Null(Object.FindObjectOfType<RateUsCanvasPopup>());

            Press("Play");
            Engine.Wait(0.5f);
            Assert.Equal(Arcade, SceneManager.GetActiveScene().name);
            // Playing again resets the round score to 0 but keeps the highscore of 10.
            Assert.Equal(0, GameplayData.instance.GetScore());
            Assert.Equal(10, GameplayData.instance.GetHighScore());
            Run(2);
            Assert.Equal("2", Text("Score"));
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void TheHighscoreIsKeptUntilARunBeatsIt()
        {
            StartArcade((Arcade, new EndlessLevelSerializableData { isUnlocked = true, highscore = "3" }));
            Press("Play");
            Run(3);
            Die();
            // A run of 3 only ties the saved 3, so everything stays at 3 with no New Record; the
            // next run of 4 beats it and is saved.
            Assert.Equal("3", SavedHighscore);
            Assert.Equal("3", Text("Round Score"));
            Assert.Equal("3", Text("Best Score"));
            Assert.Null(GameObject.Find("New Record"));

            Press("Play");
            Engine.Wait(0.5f);
            Run(4);
            Die();
            Assert.Equal("4", SavedHighscore);
            Assert.Equal("4", Text("Highscore"));
        }

        [Fact]
        public void ExperienceComesOnlyFromARunOfTenPoints()
        {
            StartArcade();
            Press("Play");
            Run(9);
            Die("Pit1");
            // Nine points earn no experience; the next run of 10 earns 1, which the
            // playerExperience parameter asset also holds.
            Assert.Equal(0, PlayerExperienceData.Load().experience);

            Press("Play");
            Engine.Wait(0.5f);
            Run(10);
            Die();
            Assert.Equal(1, PlayerExperienceData.Load().experience);
            Assert.Equal(1, Prefabs.Asset<IntParameter>("playerExperience").value);
        }

        [Theory]
        [InlineData(1, true)]
        [InlineData(2, false)]
        public void ANewHighscoreAsksToRateOnceTheLaunchesPassTheLastAsk(int askedAt, bool asked)
        {
            // The start counts this launch: the second.
            StartArcade(("stat", new StatisticsSerializableData { RateAppShownAt = askedAt }));
            Press("Play");
            Run(1);
            Die();

            // With the last ask at launch 1 and this the second launch, the mark is passed and the
            // popup shows; at 2 it is not, so nothing is asked.
            Assert.Equal(asked, Object.FindObjectOfType<RateUsCanvasPopup>() != null);
            if (asked)
            {
                // Asking moves the saved mark from 1 to 4.
                Assert.Equal(4, PlayerStatistics.GetData().RateAppShownAt);
                Engine.Wait(2f);
                Press("Close");
            }
            // Whether or not the popup was shown and closed, the arcade menu must be back and Play
            // must work.
            Assert.NotNull(Object.FindObjectOfType<ArcadeNavMenu>());
            Press("Play");
            Assert.Empty(Engine.exceptions);
        }

        [Theory]
        [InlineData("99", "Cup 3")]
        [InlineData("100", "Cup 4")]
        public void TheArcadeStoreShowsTheCupOfTheLastThresholdTheHighscoreReaches(string highscore, string cup)
        {
            StartArcade((Arcade, new EndlessLevelSerializableData { isUnlocked = true, highscore = highscore }));
            SceneManager.LoadScene("ArcadeLevelsStore");
            Engine.Wait(0.5f);
            // 99 stays on Cup 3 and 100 gives Cup 4, so a highscore exactly on a threshold reaches
            // its cup.
            Assert.Equal(cup, GameObject.Find("Cup").GetComponent<SpriteRenderer>().sprite.name);
        }

        [Fact]
        public void TheDaysEverydayItemsAddUpOverRunsAndTheCompletedChallengePaysBeforeTheMenu()
        {
            string data = StartArcade(("coinsdata", new CoinsSerializableData { value = "7" }));
            Press("Play");
            Run(1);
            Touch("Item1.1");
            Touch("Item1.2");
            Die();
            // Two items on the first run give 2, not enough to complete the challenge, so no popup
            // yet.
            Assert.Equal(2, PlayerPrefs.GetInt("EverydayCollectingItems"));
            Assert.Null(Object.FindObjectOfType<EverydayCollecting.EverydayCollectingChallengePopup>());

            Press("Play");
            Engine.Wait(0.5f);
            Run(1);
            foreach (string item in new[] { "Item1.1", "Item1.2", "Item1.3" }) Touch(item);
            Die();
            Assert.Equal(5, PlayerPrefs.GetInt("EverydayCollectingItems"));
            Assert.NotNull(Object.FindObjectOfType<EverydayCollecting.EverydayCollectingChallengePopup>());
            // Three more make 5 and complete it: the popup shows and the coins file goes from the
            // seeded 7 to 57, a reward of 50.
            Assert.Equal("57", Serializer.Deserialize<CoinsSerializableData>(Path.Combine(data, "coinsdata")).value);
            // The arcade menu is held back until the challenge popup is closed.
            Assert.True(ArcadeNavMenu.instance == null);

            Press("Close");
            Engine.Wait(0.2f);
            Assert.NotNull(Object.FindObjectOfType<ArcadeNavMenu>());
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void TheServicesPostAndUnlockTheScoreAchievementsWhileTheGameServiceStaysDisconnected()
        {
            string data = StartArcade();
            Press("Play");
            Run(10);
            Die();
            // A 10-point run writes ach_10 and not ach_25, so only the reached score achievement
            // is stored.
            Assert.True(File.Exists(Path.Combine(data, "ach_10")));
            Assert.False(File.Exists(Path.Combine(data, "ach_25")));

            Press("Leaders");
            Press("Achievements");
            Assert.NotNull(GameService.instance);
            Assert.False(ServicesManager.instance.IsConnected());
            Assert.False(GameServiceSerializableData.Load().enableLoginOnStart);
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void TheArcadeMenuShowsTheBadgeLeadsToItsScreensAndPlaysInTheScene()
        {
            // The arcade build, with coins for a chicken of 300.
            string folder = TestData.NewFolder();
            Serializer.Serialize(new CoinsSerializableData { value = "300" }, Path.Combine(folder, "coinsdata"));
            GameHost.Start(folder, "arcade");
            Engine.Wait(0.5f);
            // The "arcade" start option opens the arcade scene directly; 300 coins buy a chicken,
            // so the Affordable Chicken badge shows.
            Assert.Equal(Arcade, SceneManager.GetActiveScene().name);
            Assert.True(GameObject.Find("Affordable Chicken").activeSelf);

            Press("Settings");
            Assert.NotNull(Object.FindObjectOfType<SettingsMenu.SettingsMenu>());
            Press("Back");
            Engine.Wait(0.2f);
            Press("Levels");
            Assert.NotNull(Object.FindObjectOfType<LevelsSelectingMenu.LevelsMenu>());
            Press("Close");
            Engine.Wait(0.3f);
            Assert.Null(Object.FindObjectOfType<SettingsMenu.SettingsMenu>());
            Assert.Null(Object.FindObjectOfType<LevelsSelectingMenu.LevelsMenu>());

            Press("Chicks");
            Engine.Wait(1f);
            Assert.Equal("ItemsStore", SceneManager.GetActiveScene().name);
            Press("Back Button");
            Engine.Wait(0.5f);
            Assert.Equal(Arcade, SceneManager.GetActiveScene().name);
            Assert.Equal(MonoEnumState.NextAsNew, MonoInitializator.instance.statement);

            Tap(200f);
            // A tap while the menu is open leaves the chicken kinematic; only after Play and a run
            // does it become non-kinematic.
            Assert.True(GameObject.Find("Character").GetComponent<Rigidbody>().isKinematic);
            Press("Play");
            Engine.Wait(0.2f);
            Assert.True(ArcadeNavMenu.instance == null);
            Run(1);
            Assert.False(GameObject.Find("Character").GetComponent<Rigidbody>().isKinematic);
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void TheBadgeCountsOnlyChickensTheCoinsCanBuy()
        {
            // Every chicken owned but the two that following unlocks.
            StartArcade(System.Enum.GetValues(typeof(UniqueCharacter)).Cast<UniqueCharacter>()
                .Where(chicken => chicken != UniqueCharacter.ChickenCop && chicken != UniqueCharacter.ChickenBlondy)
                .Select(chicken => (Files.GetFilenameByConcreteResultType(chicken), (object)new CharacterSerializableData { _isPurchased = true }))
                .Append(("coinsdata", new CoinsSerializableData { value = "20000" })).ToArray());
            // With 20000 coins and only ChickenCop and ChickenBlondy unowned, the badge must stay
            // hidden, so those two must not count as coin purchases.
            Assert.Null(GameObject.Find("Affordable Chicken"));
        }
    }
}
