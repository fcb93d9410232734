/*
 * Runs the game's ad, reward and consent flows end to end. Each test starts the host on a fresh
 * data folder, sometimes with start options, and drives it with host commands, taps, faked
 * contacts and engine waits. It then checks the active scene, the objects present, saved files and
 * PlayerPrefs. Console output is captured around the steps of interest and counted by exact text,
 * so a test can tell how often an ad call or event was logged. Most tests end by requiring that
 * the engine recorded no exceptions.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using CylaLin;
using CylaLin.GameEvents;
using Host;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using Xunit;
using static Game.Tests.TestData;

namespace Game.Tests
{
    public class AdsTests
    {
        /// <summary>
        /// Scene the revive test expects to still be active after the watched video, so the revive
        /// keeps the player in the level.
        /// </summary>
        const string Level = "plvl_long_line";

        /// <summary>Starts the game with the host's start options (e.g. a remote config value).</summary>
        static void Boot(params string[] options)
        {
            GameHost.Start(TestData.NewFolder(), options);
            Engine.Wait(0.5f);
        }

        static void Do(params string[] commands)
        {
            // Each command's reply goes to TextWriter.Null; tests see only the effects.
            foreach (string command in commands) GameHost.Command(command, TextWriter.Null);
        }

        static void Load(string scene)
        {
            SceneManager.LoadScene(scene);
            Engine.Wait(0.5f);
        }

        /// <summary>Launches the chicken, puts it at x (the finish is at 50) and runs it into the saw.</summary>
        static void Die(float x)
        {
            // Die(45f) leaves the chicken 5 units short of the finish, the near-finish case the
            // revive test needs; Die(5f) dies early in the level.
            Engine.Tap(200f, 400f);
            Engine.Frame();
            GameObject character = GameObject.Find("Character");
            character.transform.position = new Vector3(x, 1f, 0f);
            // This frame applies the new position before the saw contact; the 2 s wait lets the
            // death play out before the caller presses a button.
            Engine.Frame();
            Engine.Contact(character, GameObject.Find("Saw"));
            Engine.Wait(2f);
        }

        static void Watch(bool toTheEnd)
        {
            Do(toTheEnd ? "video watched" : "video closed", "wait 1.5");
        }

        /// <summary>
        /// Null when Deserialize gives null for the coins file, which the closed-video test
        /// requires; otherwise the stored coin string, such as "110".
        /// </summary>
        static string SavedCoins => Serializer.Deserialize<CoinsSerializableData>(Application.persistentDataPath + "/coinsdata")?.value;

        static StringWriter Log()
        {
            var log = new StringWriter();
            // Console.SetOut swaps the process-wide output, so every caller keeps the previous
            // writer and restores it after its counted steps.
            Console.SetOut(log);
            return log;
        }

        /// <summary>
        /// Regex.Escape makes the text match literally, so "showNativeAd(" with its open
        /// parenthesis is counted rather than failing as a pattern.
        /// </summary>
        static int Count(StringWriter log, string text) => Regex.Matches(log.ToString(), Regex.Escape(text)).Count;

        [Fact]
        public void AWatchedVideoRevivesTheChickenNearTheFinishAndPaysTheGameOverCoins()
        {
            Boot("video available");
            PlayFromLevelsMenu(1);

            Die(45f);
            Press("Watch");
            Watch(true);
            Assert.Equal(Level, SceneManager.GetActiveScene().name);
            Assert.NotNull(ReviveMessage.instance);
            Assert.True(GameplayData.instance.isHeroAlive);

            // The third round start since the title is the one whose game over offers coins.
            Die(5f);
            Assert.NotNull(GameObject.Find("Play"));
            Press("Video Button");
            Watch(true);
            Assert.Equal("110", SavedCoins);
            Assert.Null(GameObject.Find("Video Button"));
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void AVideoClosedEarlyGivesNothing()
        {
            Boot();
            Load("Ads");
            Do("video available");
            Press("Video");
            Watch(false);
            // Six more seconds pass before the checks, so a reward delivered late would still fail
            // the asserts below.
            Engine.Wait(6f);

            Assert.Null(SavedCoins);
            Assert.Equal(0, CoinsStorage.instance.GetCoins());
            Assert.Null(GameObject.Find("Video Ribbon"));
            Assert.Null(GameObject.Find("Reward Coins Popup"));
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void AHandlerGoneWithItsSceneHearsNoLaterVideo()
        {
            // The harness places its own handler, which its scene takes down with it.
            Boot();
            Load("Harness");
            Load("Ads");
            Do("video available");
            TextWriter stdout = Console.Out;
            StringWriter log = Log();
            Press("Video");
            Watch(true);
            Console.SetOut(stdout);

            // One rewarded event in the log means the harness handler, destroyed with its scene,
            // did not fire again; no coroutine message means nothing started one on a dead object.
            Assert.Equal(1, Count(log, "RewardedVideoAdRewardedEvent"));
            Assert.Equal(0, Count(log, "Coroutine couldn't be started"));
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void AdEventsBecomeGameEventsAndADueInterstitialComesBeforeTheGameOverMenu()
        {
            Boot("config intAd_timer 1");
            Assert.False(AdsSerializableData.Load().isNoAdsPurchased);
            int loaded = 0;
            var response = new UnityEvent();
            // The listener counts raises of the onRewardedVideoLoaded asset, showing the host's
            // loaded callback is forwarded exactly once.
            response.AddListener(() => loaded++);
            Prefabs.Asset<GameEvent>("onRewardedVideoLoaded").RegisterListener(response);
            Do("video available");
            Assert.Equal(1, loaded);

            Do("interstitial ready");
            PlayFromLevelsMenu(1);
            TextWriter stdout = Console.Out;
            StringWriter log = Log();
            Die(5f);
            // With the remote interval at 1, this death is past it, so one interstitial comes
            // before the game-over menu; the extra second lets its transition clone go away.
            Engine.Wait(1f);
            Console.SetOut(stdout);

            Assert.Equal(1, Count(log, "IronSource: showInterstitial"));
            Assert.Null(GameObject.Find("Interstitial Transition(Clone)"));
            Assert.NotNull(GameObject.Find("Play"));
            // Showing the ad restarts the interval, so right after it the interval is not reached.
            Assert.False(MonetizationMetrics.instance.IsInterstitialIntervalReached());
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void AnInterstitialWaitsForTheRemoteIntervalOfPlayAndTheIntervalStartsAgainAfterIt()
        {
            Boot("config intAd_timer 6", "interstitial ready");
            PlayFromLevelsMenu(1);
            TextWriter stdout = Console.Out;
            StringWriter log = Log();

            Die(5f);
            Assert.Equal(0, Count(log, "IronSource: showInterstitial"));
            Press("Play");
            // This round, 3 s here plus Die's 2 s and the 1 s below, carries the play time past
            // the 6 s interval, so the second death shows the interstitial.
            Engine.Wait(3f);
            Die(5f);
            Engine.Wait(1f);
            Assert.Equal(1, Count(log, "IronSource: showInterstitial"));
            Press("Play");
            Engine.Wait(0.5f);
            // The interval restarted with that ad, and this round lasts about 3.5 s (0.5 + 2 + 1),
            // so the count stays at one.
            Die(5f);
            Engine.Wait(1f);
            Console.SetOut(stdout);

            Assert.Equal(1, Count(log, "IronSource: showInterstitial"));
            Assert.NotNull(GameObject.Find("Play"));
            Assert.Empty(Engine.exceptions);
        }

        [Fact]
        public void ForcedNativeAdFailuresComeAfterTheDelayStopAtTheDailyCapAndCountAgainTheNextDay()
        {
            // The counts below show these settings at work: every native ad fails, each result
            // waits 1 s, and forced failures stop at 2 a day.
            var server = new AdConfigServer("{\"aderrorrate\":1,\"addelay\":1,\"aderrormaxcount\":2}");
            // configUrl is static, so its old value is kept and put back in the finally block
            // along with the console and the server.
            string saved = SDKManager.configUrl;
            SDKManager.configUrl = server.Url;
            TextWriter stdout = Console.Out;
            try
            {
                GameHost.Start(TestData.NewFolder());
                Engine.Wait(0.5f);
                StringWriter log = Log();
                for (int i = 0; i < 3; i++)
                {
                    SDKManager.Instance.Native(AdFormat.Interstitial);
                    Engine.Wait(0.5f);
                    // The configured delay of 1 s comes first.
                    Assert.Equal(i, Count(log, "showNativeAd("));
                    // 0.5 s plus 0.6 s passes the 1 s delay, so each call's result is logged
                    // before the next call.
                    Engine.Wait(0.6f);
                }
                // Of three calls, the first two are forced failures logged with -1 and the third,
                // over the cap of 2, logs 0; the day's count stays 2.
                Assert.Equal(2, Count(log, "showNativeAd(-1)"));
                Assert.Equal(1, Count(log, "showNativeAd(0)"));
                Assert.Equal(2, PlayerPrefs.GetInt("ToDayErrorCount", 0));

                // Dating the stored day to yesterday, in the yyyy.MM.dd form, makes the next call
                // fall on a new day, so it fails again and the count restarts at 1.
                PlayerPrefs.SetString("CurrentDataTime", DateTime.Now.AddDays(-1).ToString("yyyy.MM.dd"));
                SDKManager.Instance.Native(AdFormat.Interstitial);
                Engine.Wait(1.1f);
                Assert.Equal(3, Count(log, "showNativeAd(-1)"));
                Assert.Equal(1, PlayerPrefs.GetInt("ToDayErrorCount", 0));
            }
            finally
            {
                Console.SetOut(stdout);
                SDKManager.configUrl = saved;
                server.Stop();
            }
        }

        [Fact]
        public void ConsentIsKeptAndStartsAnalyticsAndTheClosedPromotionLeadsIntoTheGame()
        {
            Boot();
            Load("Promo");
            Do("consent yes", "promo loaded");
            Engine.Wait(0.2f);
            // After consent and a loaded promotion the game stays in Promo while the opt-in is
            // stored and both holder objects are created.
            Assert.Equal("Promo", SceneManager.GetActiveScene().name);
            Assert.True(Prefabs.Asset<BoolParameter>("globalOptIn").value);
            Assert.True(GDPRController.instance.OptIn);
            Assert.NotNull(GameObject.Find("Analytics(Clone)"));
            Assert.NotNull(GameObject.Find("Facebook Holder(Clone)"));

            Do("promo closed", "wait 0.5");
            Assert.Equal("Title Adventure scene", SceneManager.GetActiveScene().name);
            Assert.Empty(Engine.exceptions);
        }
    }
}
