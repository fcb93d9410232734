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
        static void Open(string scene, Action build, SystemLanguage language = SystemLanguage.English)
        {
            Engine.Start(TestData.NewFolder());
            Engine.SetLanguage(language);
            Engine.RegisterScene(scene, build);
            Engine.RegisterScene("Coins Store", () => { });
            Engine.Boot();
            Engine.Frame();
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
            Open("Menu", GameScenes.SettingsOpener);
            bool handedBack = false;
            Modules.instance.InstantiateSettingsMenu().OnDestroy = () => handedBack = true;
            TextWriter stdout = Console.Out, log = new StringWriter();
            Console.SetOut(log);
            Do("press Sfx", "press Music", "press No Ads", "press Restore Purchases", "press Cheat", "press Cheat", "press Cheat", "press Cheat");
            Console.SetOut(stdout);

            Assert.True(AudioController.instance.uiButtonsSource.mute);
            Assert.True(AudioController.instance.FindSoundByName("MusicTitle").Source.mute);
            AudioSerializableData saved = AudioSerializableData.Load();
            Assert.False(saved.isSfxEnabled || saved.isMusicEbabled);
            Assert.NotNull(GameObject.Find("Sfx Off"));
            Assert.Null(GameObject.Find("Sfx"));
            Assert.Contains("BuyProductID FAIL", log.ToString());
            Assert.Contains("RestorePurchases FAIL", log.ToString());
            Assert.False(AdsManager.IsNoAds());
            Assert.Null(GameObject.Find("GDPR"));
            Assert.Null(GameObject.Find("Cheat Console"));
            Do("press Cheat");
            Assert.NotNull(GameObject.Find("Cheat Console"));

            Do("press Back", "wait 0.2");
            Assert.True(handedBack);
            Assert.Null(GameObject.Find("Settings Menu(Clone)"));
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void EachCheatCodeHasItsEffectAndMessage()
        {
            Open("Menu", GameScenes.SettingsOpener);
            Do("press Settings", "press Cheat", "press Cheat", "press Cheat", "press Cheat", "press Cheat");
            string Cheat(string code)
            {
                Do("type " + code, "press OK");
                Assert.Equal("", GameObject.Find("Code").GetComponent<InputField>().text);
                return Text("Message");
            }

            Assert.Equal("Get your coins, tricky ass chicken", Cheat("cylalin"));
            Assert.Equal("5000", Serializer.Deserialize<CoinsSerializableData>(Application.persistentDataPath + "/coinsdata").value);
            Assert.Equal("No Ads for you, Dog", Cheat("useless"));
            Assert.False(AdsManager.IsNoAds());
            Assert.Equal("wubba lubba dub dub", Cheat("team"));
            Assert.NotNull(GameObject.Find("Developers Canvas(Clone)"));
            Do("press Close", "wait 0.2");
            Assert.Null(GameObject.Find("Developers Canvas(Clone)"));
            Assert.Equal("Watch your achievements", Cheat("ach"));
            Assert.Equal("Cleaning achievements", Cheat("ach clear"));
            Assert.Equal("Wellcome back, Dog", Cheat("nextday"));
            Assert.Equal(DateTime.Now.AddDays(-1).Date, EverydayReward.SerializableData.Load().LastTimePoint.Date);
            Assert.Equal("You have to enter code first", Cheat(""));
            Assert.Equal("Invalid code, dog", Cheat("Cylalin"));
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void TheSceneTakesTheRegionsLogoTheAspectsPlacesAndQualityLowersOnSlowFrames()
        {
            Open("Arcade", GameScenes.RegionLayoutQuality);

            Assert.NotNull(GameObject.Find("Logo English"));
            Assert.Null(GameObject.Find("Logo Russian"));
            Assert.Null(GameObject.Find("Title").GetComponent<Text>().font);
            Assert.Equal("LEVEL 0", Text("Level Name"));
            Assert.Equal(new Vector3(4f, 8f, 0f), GameObject.Find("Pause Point").transform.position);
            Assert.Equal(16f, Camera.main.orthographicSize, 3);
            Assert.Equal("Coin High", GameObject.Find("Coin").GetComponent<MeshRenderer>().sharedMaterial.name);
            Assert.Equal("Hills Fantastic", GameObject.Find("Hills").GetComponent<MeshRenderer>().sharedMaterial.name);
            Assert.True(GameObject.Find("Chicken").GetComponent<MeshRenderer>().receiveShadows);
            Assert.Null(GameObject.Find("Shadow Box"));

            Engine.SetFrameTime(1f / 30f);
            Engine.Wait(2f);
            TransitionController.Instance.SwitchScene(Scenes.CoinsStore);
            Engine.Wait(0.5f);
            Assert.Equal("Coins Store", SceneManager.GetActiveScene().name);
            Assert.Equal(4, QualitySettings.GetQualityLevel());
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void QualityRisesAboveFiftyNineFpsAndFallsBelowFiftyTwoButLevelTwoOnlyAtFortyFive()
        {
            int After(int level, int fps)
            {
                Open("Arcade", GameScenes.RegionLayoutQuality);
                QualitySettings.SetQualityLevel(level);
                Engine.SetFrameTime(1f / fps);
                Engine.Wait(2f);
                TransitionController.Instance.SwitchScene(Scenes.CoinsStore);
                Engine.Wait(0.5f);
                return QualitySettings.GetQualityLevel();
            }

            Assert.Equal(4, After(3, 60));
            Assert.Equal(3, After(3, 55));
            Assert.Equal(2, After(2, 48));
            Assert.Equal(1, After(2, 40));
        }

        [Fact]
        public void TheGamesScenesTakeTheRegionsLogoAndFontTheScreensWidthAndTheQualityLeavingASlowLevel()
        {
            IronSource.Reset();
            GameAnalyticsSDK.GameAnalytics.ResetCommandCenter();
            Engine.Start(TestData.NewFolder());
            Engine.SetLanguage(SystemLanguage.Russian);
            Engine.SetScreen(1080, 2160);
            GameScenes.Register();
            Engine.Boot();
            Engine.Wait(1f);
            Assert.NotNull(GameObject.Find("Logo Russian"));
            Assert.Null(GameObject.Find("Logo English"));
            Do("press Collect", "wait 1", "press Levels", "wait 1");
            Assert.Equal("Cyrillic", GameObject.Find("Title").GetComponent<Text>().font.name);

            Do("press Close", "wait 1", "press Play", "wait 1");
            Assert.Equal(5.625f, Camera.main.orthographicSize, 3);
            Assert.Equal("Coin High", GameObject.Find("Coin1").transform.Find("Coin Mesh").GetComponent<MeshRenderer>().sharedMaterial.name);
            Engine.SetFrameTime(1f / 30f);
            Do("tap 200 400", "wait 2", "contact Character Saw", "wait 2", "press Characters", "wait 1");
            Assert.Equal("ItemsStore", SceneManager.GetActiveScene().name);
            Assert.Equal(4, QualitySettings.GetQualityLevel());
            Assert.Empty(Engine.exceptions);
        }

        [Theory]
        [InlineData(SystemLanguage.Russian, "Logo Russian", "Cyrillic", "УРОВЕНЬ 0")]
        [InlineData(SystemLanguage.ChineseSimplified, "Logo EasyChinese", "Chinese", "等级 0")]
        public void TheRegionChoosesTheObjectsFontsAndTexts(SystemLanguage language, string logo, string font, string level)
        {
            Open("Arcade", GameScenes.RegionLayoutQuality, language);

            Assert.NotNull(GameObject.Find(logo));
            Assert.Null(GameObject.Find("Logo English"));
            Assert.Equal(font, GameObject.Find("Title").GetComponent<Text>().font.name);
            Assert.Equal(level, Text("Level Name"));
        }
    }
}
