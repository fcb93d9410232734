/*
 * Checks the title screen and the paths that lead out of it and back. A test either launches on a
 * fresh folder or first writes level, score or reward saves into the folder through Engine.Start
 * and then launches. It then drives the daily reward popup, the menu buttons, the stores, levels
 * and settings by pressing named objects. Assertions read the active scene, which objects are
 * shown, the completion bar's fill, the audio controller's state and the saved coins. Launching
 * again on the same folder plays the role of restarting the game, which is how persistence is
 * checked.
 */
using System;
using System.IO;
using System.Linq;
using CylaLin;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static Game.Tests.TestData;

namespace Game.Tests
{
    public class TitleTests
    {
        /// <summary>Starts the game on the data folder and waits for the title to settle.</summary>
        static void Launch(string data)
        {
            // Waiting one second lets the title's bar, music and popup settle before any
            // assertion.
            GameHost.Start(data);
            Engine.Wait(1f);
        }

        /// <summary>
        /// Searches only active objects, so a hidden menu button counts as not showing.
        /// </summary>
        static bool Showing(string name) => Engine.ActiveObjects().Any(o => o.name == name);

        static string Scene => SceneManager.GetActiveScene().name;

        static float Bar => GameObject.Find("Completion Bar").GetComponent<Image>().fillAmount;

        /// <summary>
        /// Coins are saved as a string, so the comparisons below use "10" and "30".
        /// </summary>
        static string SavedCoins => Serializer.Deserialize<CoinsSerializableData>(Application.persistentDataPath + "/coinsdata").value;

        [Fact]
        public void TheTitleShowsItsBarAndMusicThenTheDailyRewardThenTheMenuWhosePlayStartsTheFirstLevel()
        {
            Launch(TestData.NewFolder());
            Assert.Equal("Title Adventure scene", Scene);
            Assert.Equal(0f, Bar);
            Assert.True(AudioController.instance.IsPlaying("MusicTitle"));
            Assert.True(Showing("Everyday Reward Popup"));
            // The menu stays hidden until the daily reward is collected.
            Assert.False(Showing("Play"));

            Press("Collect");
            Engine.Wait(1f);
            Assert.False(Showing("Everyday Reward Popup"));
            Assert.True(Showing("Play") && Showing("Levels") && Showing("Characters") && Showing("Settings"));

            Press("Play");
            Engine.Wait(1f);
            Assert.Equal("plvl_straign_outta_cooptown", Scene);
            // The initialiser is already in its Next state, and input is active, once the first
            // level loads.
            Assert.Equal(MonoEnumState.Next, MonoInitializator.instance.statement);
            Assert.False(Showing("Play"));
            Assert.True(MobileUserInput.instance.gameObject.activeSelf);
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void TheBarCountsThePassedLevelsAndPlayTakesTheFirstLevelNotPassed()
        {
            string data = TestData.NewFolder();
            // Engine.Start comes first so that these saves, which take only a file name, land in
            // the folder that Launch then reads.
            Engine.Start(data);
            LevelSummary[] levels = LevelsSequence.GetPassableLevelsSequence();
            // The first two passed; the third only unlocked (its file saved with no stars).
            for (int i = 0; i < 3; i++)
                AdventureLevelSerializableData.Save(new AdventureLevelSerializableData { isUnlocked = true, starsAchieved = 2 - i }, levels[i].filename);

            Launch(data);
            // Two passed levels fill 2 / levels.Length of the bar, compared to five decimal
            // places.
            Assert.Equal(2f / levels.Length, Bar, 5);
            Press("Collect");
            Engine.Wait(1f);
            Press("Play");
            Engine.Wait(1f);
            // Play picks the first level not passed, here index 2.
            Assert.Equal(levels[2].sceneName, Scene);

            // Every level passed: the last one.
            foreach (LevelSummary level in levels)
                AdventureLevelSerializableData.Save(new AdventureLevelSerializableData { isUnlocked = true, starsAchieved = 1 }, level.filename);
            // On the same day no reward popup comes back, so Play is pressed without Collect.
            Launch(data);
            Press("Play");
            Engine.Wait(1f);
            // With none left unpassed, Play falls back to the last level in the sequence.
            Assert.Equal(levels[levels.Length - 1].sceneName, Scene);
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void PlayStartsTheLevelOfAStoreCardAndAtTheStartTheFirstLevelNotPassed()
        {
            string data = TestData.NewFolder();
            Engine.Start(data);
            LevelSummary[] levels = LevelsSequence.GetPassableLevelsSequence();
            // Only the first level is passed, so a plain Play should start index 1.
            AdventureLevelSerializableData.Save(new AdventureLevelSerializableData { isUnlocked = true, starsAchieved = 3 }, levels[0].filename);
            Launch(data);
            Press("Collect");
            Engine.Wait(1f);
            // A trip into the characters store and back must not change what Play picks.
            Press("Characters");
            Engine.Wait(1f);
            Press("Back Button");
            Engine.Wait(1f);
            Press("Play");
            Engine.Wait(1f);
            Assert.Equal(levels[1].sceneName, Scene);

            // A passable card's Play, then back to the title through the characters store.
            SceneManager.LoadScene("PassableLevelsStore");
            Engine.Wait(0.5f);
            Press("Play");
            Engine.Wait(1f);
            Press("Back Button");
            Engine.Wait(1f);
            // Once a passable card has been played, the title shows that card's level number and
            // Play starts it: level "1" is index 0, even though index 1 is the first not passed.
            Assert.Equal("1", GameObject.Find("Level Number").GetComponent<Text>().text);
            Press("Play");
            Engine.Wait(1f);
            Assert.Equal(levels[0].sceneName, Scene);

            // The arcade card of the main menu's arcade store keeps its endless level.
            Press("Pause");
            Press("Main Menu");
            Engine.Wait(1f);
            Press("Arcade");
            Engine.Wait(1f);
            Press("Play");
            Engine.Wait(1f);
            Press("Back Button");
            Engine.Wait(1f);
            Press("Play");
            Engine.Wait(1f);
            // An arcade card keeps its endless scene through Back, just as the passable card kept
            // its level.
            Assert.Equal("_monoScene_random", Scene);
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void TheLevelsMenuOfTheDebriefAndTheGameplayMenuClosesBackToAWorkingMenu()
        {
            Launch(TestData.NewFolder());
            Press("Collect");
            Engine.Wait(1f);
            Press("Play");
            Engine.Wait(1f);
            // The tap launches the chicken. Its contact with the finish then triggers the end of
            // the level, and the four-second wait lets the debrief appear.
            Engine.Tap(600f, 400f);
            Engine.Frame();
            Engine.Contact(GameObject.Find("Character"), GameObject.Find("Finish"), "Enter");
            Engine.Wait(4f);
            Press("Levels");
            Engine.Wait(1f);
            Press("Next Page");
            Engine.Wait(0.5f);
            // The second page of the levels menu lists this level.
            Assert.True(Showing("plvl_cozy_place"));
            Press("Close");
            Engine.Wait(1f);
            Press("Replay");
            Engine.Wait(2f);
            // Closing the levels menu must leave the debrief working, so Replay reloads the first
            // level.
            Assert.Equal("plvl_straign_outta_cooptown", Scene);

            Press("Menu");
            Engine.Wait(1f);
            Press("Return");
            Engine.Wait(1f);
            Press("Close");
            Engine.Wait(3f);
            // Menu, Return and Close from gameplay lead to a title with its menu usable again.
            Assert.Equal("Title Adventure scene", Scene);
            Assert.True(Showing("Play"));
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void TheServicesAreSpawnedOnlyOnceOverTwoTitleLoads()
        {
            Launch(TestData.NewFolder());
            Press("Collect");
            Engine.Wait(1f);
            Press("Characters");
            Engine.Wait(1f);
            Assert.Equal("ItemsStore", Scene);
            Press("Back Button");
            Engine.Wait(1f);

            Assert.Equal("Title Adventure scene", Scene);
            Assert.True(Showing("Play"));
            // The services outlive scene loads. Returning from the store loads the title a second
            // time, and none of them may be created twice.
            Assert.Single(UnityEngine.Object.FindObjectsOfType<ServicesManager>());
            Assert.Single(UnityEngine.Object.FindObjectsOfType<BillingManager>());
            Assert.Single(UnityEngine.Object.FindObjectsOfType<GameService>());
            Assert.Single(UnityEngine.Object.FindObjectsOfType<MonoInitializator>());
            Assert.Single(UnityEngine.Object.FindObjectsOfType<Modules>());
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void TheDailyRewardPaysOncePerDayAndAgainAfterTheNextdayCheat()
        {
            string data = TestData.NewFolder();
            Launch(data);
            Press("Collect");
            // The second Collect must not pay again: the coins stay 10.
            Press("Collect");
            Engine.Wait(1f);
            Assert.Equal("10", SavedCoins);
            Assert.Equal("10", CoinsUIGameplay.instance.coinsText.text);
            // The time of the claim is saved; on a later launch the same day the popup stays away.
            Assert.Equal(DateTime.Today, EverydayReward.SerializableData.Load().LastTimePoint.Date);

            Launch(data);
            Assert.False(Showing("Everyday Reward Popup"));
            Assert.True(Showing("Play"));
            Assert.Equal("10", SavedCoins);

            Press("Settings");
            // Five presses reveal the cheat, which takes the typed word "nextday".
            for (int i = 0; i < 5; i++) Press("Cheat");
            GameHost.Command("type nextday", TextWriter.Null);
            Press("OK");
            Assert.Equal("Wellcome back, Dog", GameObject.Find("Message").GetComponent<Text>().text);

            Launch(data);
            Assert.True(Showing("Everyday Reward Popup"));
            Press("Collect");
            Engine.Wait(1f);
            // The reward paid on the following day is 20: 10 + 20 = 30.
            Assert.Equal("30", SavedCoins);
            Assert.True(Showing("Play"));
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void TheAudioBuildsASourcePerSoundAndPlaysTheMusicByName()
        {
            Launch(TestData.NewFolder());
            AudioController audio = AudioController.instance;
            foreach (Sound sound in audio.sounds)
            {
                // Each sound gets its own AudioSource, named after the sound and parented to the
                // controller.
                Assert.Equal("AudioSource " + sound.name, sound.Source.gameObject.name);
                Assert.Same(audio.transform, sound.Source.transform.parent);
            }
            Assert.Equal(3, audio.sources[SoundType.Music].Count);
            // The title music starts after a delay, hence the 2.5 s wait before asserting it
            // plays.
            Engine.Wait(2.5f);
            Assert.True(audio.IsPlaying("MusicTitle"));
            Assert.False(audio.IsPlaying("MusicGameplay"));

            Press("Collect");
            Engine.Wait(1f);
            Press("Play");
            Engine.Wait(2.5f);
            Assert.True(audio.IsPlaying("MusicGameplay"));
            Assert.False(audio.IsPlaying("MusicTitle"));
            // The music flag in the saved audio settings stays on.
            Assert.True(AudioSerializableData.Load().isMusicEbabled);
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void TheTitleMusicPlaysAgainAfterTheStoreAndTheLevelsMenuAndALevelStartedAtOnceHasItsMusic()
        {
            string data = TestData.NewFolder();
            Launch(data);
            Press("Collect");
            Engine.Wait(0.5f);
            Press("Play");
            Engine.Wait(2.5f);
            Assert.True(AudioController.instance.IsPlaying("MusicGameplay"));

            // The relaunch is on the same day, so no popup stops the Characters press.
            Launch(data);
            Press("Characters");
            Engine.Wait(1f);
            Press("Back Button");
            // The three-second wait covers the music changing back to the title track after each
            // return.
            Engine.Wait(3f);
            Assert.True(AudioController.instance.IsPlaying("MusicTitle"));
            Press("Levels");
            Engine.Wait(1f);
            Press("Close");
            Engine.Wait(3f);
            Assert.Equal("Title Adventure scene", Scene);
            Assert.True(AudioController.instance.IsPlaying("MusicTitle"));
            Assert.False(AudioController.instance.IsPlaying("MusicGameplay") || AudioController.instance.IsPlaying("MusicDynamic"));
        }

        [Fact]
        public void TheMuteStateIsKeptAcrossARestart()
        {
            string data = TestData.NewFolder();
            Launch(data);
            Press("Collect");
            Engine.Wait(1f);
            Press("Settings");
            // Sfx and Music each toggle their channel off; the next Launch restarts on the same
            // folder.
            Press("Sfx");
            Press("Music");

            Launch(data);
            Assert.False(AudioController.instance.IsSfxEnabled() || AudioController.instance.IsMusicEnabled());
            // The saved mute state is applied to the sound sources themselves, not only to the
            // flags.
            Assert.True(AudioController.instance.FindSoundByName("MusicTitle").Source.mute);
            Assert.True(AudioController.instance.uiButtonsSource.mute);
            Assert.True(AudioController.instance.characterStoreSource.mute);
        }

        [Fact]
        public void TheIntroPlaysItsScenesAndHandsOverAndTheTitleShowsTheBestArcadeScore()
        {
            string data = TestData.NewFolder();
            Engine.Start(data);
            // An endless-level save with highscore "42" is written before launch; the title shows
            // it as the best arcade score.
            EndlessLevelSerializableData.Save(new EndlessLevelSerializableData { isUnlocked = true, highscore = "42" }, LevelsSequence.GetEndlessLevelsSequence()[0].filename);
            Launch(data);
            Assert.NotNull(GameTitle.instance);
            Assert.Equal("42", GameObject.Find("Highscore").GetComponent<Text>().text);

            GameHost.Command("load Intro", TextWriter.Null);
            // On the intro's first frame only the flying chicken shows: no fader yet, and input is
            // off.
            Engine.Frame();
            Assert.True(Showing("Flight Chicken"));
            Assert.False(Showing("Fader"));
            Assert.False(MobileUserInput.instance.gameObject.activeSelf);
            Engine.Wait(0.15f);
            // Around 0.15 s the fader and the label appear, and around 0.3 s the label is gone and
            // input is back.
            Assert.True(Showing("Fader"));
            Assert.True(Showing("Intro Label"));
            Engine.Wait(0.15f);
            Assert.False(Showing("Intro Label"));
            Assert.True(MobileUserInput.instance.gameObject.activeSelf);
            // The hand-over starts play: a tap launches the chicken.
            Engine.Tap(600f, 400f);
            Engine.Wait(0.1f);
            // A non-kinematic body shows that the tap launched the chicken, so play was handed
            // over.
            Assert.False(GameObject.Find("Character").GetComponent<Rigidbody>().isKinematic);
            Assert.Empty(Engine.exceptions);
        }
    }
}
