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
            Assert.Equal(1, PlayerStatistics.GetData().GetAmountOfLaunches());
            Assert.Equal(60, Application.targetFrameRate);
            Assert.Equal("Title Adventure scene", SceneManager.GetActiveScene().name);

            GameHost.Start(data);
            Engine.Wait(0.5f);
            Assert.Equal(2, PlayerStatistics.GetData().GetAmountOfLaunches());
            Assert.Empty(Engine.exceptions);
        }
    }
}
