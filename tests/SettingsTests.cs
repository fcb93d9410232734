/*
 * Covers the settings menu, the cheat console, the adaptive quality level and regional settings.
 * Title starts the game with host start options (quality, frame time, language, screen size) in a
 * new folder and collects the daily reward. Do then runs host commands in order with their output
 * thrown away. Tests check UI objects by name, saved settings and QualitySettings, and capture the
 * console to see the billing failures.
 */
using System;
using System.IO;
using CylaLin;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class SettingsTests
    {
        /// <summary>Starts the game with the host's start options and takes the title's daily reward,
        /// which brings the title's menu.</summary>
        static void Title(params string[] options)
        {
            GameHost.Start(TestData.NewFolder(), options);
            // The reward popup needs about a second to appear, and collecting it brings up the
            // title's menu a moment later.
            Do("wait 1", "press Collect", "wait 2");
        }

        static void Do(params string[] commands)
        {
            foreach (string command in commands) GameHost.Command(command, TextWriter.Null);
        }

        static string Text(string name)
        {
            return GameObject.Find(name).GetComponent<Text>().text;
        }

        [Fact]
        public void SettingsMuteAndSaveTheSoundReportUnpaidHandBackAndOpenTheConsoleOnTheFifthTap()
        {
            Title();
            TextWriter stdout = Console.Out, log = new StringWriter();
            // The console is redirected only around the presses so the billing calls' failure
            // messages can be read from the log.
            Console.SetOut(log);
            // The No Ads and Restore Purchases buttons log their failures here, and only four
            // Cheat taps are made so the console is still closed.
            Do("press Settings", "press Sfx", "press Music", "press No Ads", "press Restore Purchases", "press Cheat", "press Cheat", "press Cheat", "press Cheat");
            Console.SetOut(stdout);

            Assert.True(AudioController.instance.uiButtonsSource.mute);
            Assert.True(AudioController.instance.characterStoreSource.mute);
            Assert.True(AudioController.instance.FindSoundByName("MusicTitle").Source.mute);
            AudioSerializableData saved = AudioSerializableData.Load();
            // Both switches are saved as off, not just muted in the scene.
            Assert.False(saved.isSfxEnabled || saved.isMusicEbabled);
            Assert.NotNull(GameObject.Find("Sfx Off"));
            Assert.Null(GameObject.Find("Sfx"));
            Assert.Contains("BuyProductID FAIL", log.ToString());
            Assert.Contains("RestorePurchases FAIL", log.ToString());
            Assert.False(AdsManager.IsNoAds());
            Assert.Null(GameObject.Find("GDPR"));
            Assert.Null(GameObject.Find("Cheat Console"));
            // The fifth tap opens the console.
            Do("press Cheat");
            Assert.NotNull(GameObject.Find("Cheat Console"));

            Do("press Back", "wait 0.2");
            Assert.Null(GameObject.Find("Settings Menu(Clone)"));
            // Handed back: the title's Settings opens it again; in a GDPR country with the GDPR button.
            Do("gdpr yes", "press Settings");
            Assert.NotNull(GameObject.Find("GDPR"));
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void EachCheatCodeHasItsEffectAndMessage()
        {
            Title();
            // Five taps open the cheat console.
            Do("press Settings", "press Cheat", "press Cheat", "press Cheat", "press Cheat", "press Cheat");
            string Cheat(string code)
            {
                Do("type " + code, "press OK");
                // Every OK empties the code field, whatever the code was.
                Assert.Equal("", GameObject.Find("Code").GetComponent<InputField>().text);
                return Text("Message");
            }

            Assert.Equal("Get your coins, tricky ass chicken", Cheat("cylalin"));
            // 5000 on top of the day's reward of 10.
            Assert.Equal("5010", Serializer.Deserialize<CoinsSerializableData>(Application.persistentDataPath + "/coinsdata").value);
            Assert.Equal("No Ads for you, Dog", Cheat("useless"));
            Assert.False(AdsManager.IsNoAds());
            Assert.Equal("wubba lubba dub dub", Cheat("team"));
            Assert.NotNull(GameObject.Find("Developers Canvas(Clone)"));
            Do("press Close", "wait 0.2");
            Assert.Null(GameObject.Find("Developers Canvas(Clone)"));
            Assert.Equal("Watch your achievements", Cheat("ach"));
            Assert.Equal("Cleaning achievements", Cheat("ach clear"));
            Assert.Equal("Wellcome back, Dog", Cheat("nextday"));
            // nextday moves the saved reward time back by one day.
            Assert.Equal(DateTime.Now.AddDays(-1).Date, EverydayReward.SerializableData.Load().LastTimePoint.Date);
            Assert.Equal("You have to enter code first", Cheat(""));
            // Codes are case sensitive: a capital letter makes the valid code invalid.
            Assert.Equal("Invalid code, dog", Cheat("Cylalin"));
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void QualityRisesAboveFiftyNineFpsAndFallsBelowFiftyTwoButLevelTwoOnlyAtFortyFive()
        {
            int After(int level, int fps)
            {
                // The frame time is written with the invariant culture so the decimal point parses
                // whatever the machine's locale: 60 fps gives 0.0166….
                Title("quality " + level, "frametime " + (1.0 / fps).ToString(System.Globalization.CultureInfo.InvariantCulture));
                Do("press Play", "wait 1");
                return QualitySettings.GetQualityLevel();
            }

            // From 3, 60 fps raises the level to 4 and 55 fps keeps it; from 2, 48 fps keeps it
            // and 40 fps lowers it to 1.
            Assert.Equal(4, After(3, 60));
            Assert.Equal(3, After(3, 55));
            Assert.Equal(2, After(2, 48));
            Assert.Equal(1, After(2, 40));

            // Each level is judged on its own rate: the title's 60 fps raise 3 to 4, and 40 fps on 4
            // bring it down again.
            After(3, 60);
            // A 0.025 s frame time is 40 fps in the level; after the death leads out of it, the
            // level drops from 4 back to 3.
            Do("frametime 0.025", "tap 200 400", "wait 2", "contact Character Saw", "wait 2", "press Characters", "wait 1");
            Assert.Equal(3, QualitySettings.GetQualityLevel());
        }

        [Fact]
        public void TheGamesScenesTakeTheRegionsLogoFontAndTextsTheScreensShapeAndTheQualityLeavingASlowLevel()
        {
            Title("language ChineseSimplified", "screensize 2160 1080");
            Assert.NotNull(GameObject.Find("Logo EasyChinese"));
            Assert.Null(GameObject.Find("Logo English"));
            Do("press Levels", "wait 1");
            Assert.Equal("Chinese", GameObject.Find("Title").GetComponent<Text>().font.name);
            Assert.Equal("等级 1", Text("Label"));

            // A 2:1 screen: the camera keeps the track's width, the pause button takes the 18x9 place.
            Do("press Close", "wait 1", "press Play", "wait 1");
            // On the 2160 × 1080 screen the camera size comes out as 1.40625, and the pause button
            // sits at the 18:9 place.
            Assert.Equal(1.40625f, Camera.main.orthographicSize, 3);
            Assert.Equal(new Vector3(2.3f, 0.90625f, 0f), GameObject.Find("Pause Button(Clone)").transform.position);
            Assert.Equal("Coin High", GameObject.Find("Coin1").transform.Find("Coin Mesh").GetComponent<MeshRenderer>().sharedMaterial.name);
            // A 0.05 s frame time in the level, then a death and the Characters button, which
            // leads to ItemsStore with the level still 4.
            Do("frametime 0.05", "tap 200 400", "wait 2", "contact Character Saw", "wait 2", "press Characters", "wait 1");
            Assert.Equal("ItemsStore", SceneManager.GetActiveScene().name);
            Assert.Equal(4, QualitySettings.GetQualityLevel());
            Assert.Empty(Engine.exceptions);
        }
    }
}
