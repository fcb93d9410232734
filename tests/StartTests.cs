/*
 * Checks the first steps of a launch: each start of the host against the same data folder adds one
 * to the saved launch count and loads the title scene at 60 fps with the service managers in
 * place. A start with the arcade option opens the endless scene with the arcade menu instead. The
 * assembly attribute makes every test class run one after another, because they all share the
 * host's static engine, scenes and singletons.
 */
using System.IO;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    public class StartTests
    {
        [Fact]
        public void TwoStartsCountTwoLaunchesAndLoadTheTitle()
        {
            string data = TestData.NewFolder();

            GameHost.Start(data);
            Engine.Wait(0.5f);
            // The folder is kept between starts, so the count goes 1, 2, 3 across the three
            // starts.
            Assert.Equal(1, PlayerStatistics.GetData().GetAmountOfLaunches());
            Assert.Equal(60, Application.targetFrameRate);
            Assert.Equal("Title Adventure scene", SceneManager.GetActiveScene().name);
            // MonoInitializator's managers, and the endless level's summary it leaves.
            Assert.NotNull(ServicesManager.instance);
            Assert.NotNull(CylaLin.BillingManager.instance);
            // The endless level's summary stays set even on the title.
            Assert.Equal("_monoScene_random", LevelSummaryMessage.instance.summary.sceneName);
            Assert.Equal(MonoEnumState.First, MonoInitializator.instance.statement);

            GameHost.Start(data);
            Engine.Wait(0.5f);
            Assert.Equal(2, PlayerStatistics.GetData().GetAmountOfLaunches());
            Assert.Empty(Engine.exceptions);

            // The arcade build (the host's start option) starts in the arcade scene, with the managers and its menu.
            GameHost.Start(data, "arcade");
            Engine.Wait(1f);
            Assert.Equal(3, PlayerStatistics.GetData().GetAmountOfLaunches());
            Assert.Equal("_monoScene_random", SceneManager.GetActiveScene().name);
            Assert.NotNull(ServicesManager.instance);
            Assert.NotNull(ArcadeNavMenu.instance);
            Assert.Empty(Engine.exceptions);
        }
    }
}
