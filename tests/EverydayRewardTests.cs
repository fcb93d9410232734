using System;
using System.IO;
using System.Linq;
using EverydayReward;
using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class EverydayRewardTests
    {
        /// <summary>Starts the game after a reward of that cycle day was collected at that time.</summary>
        static void LaunchAfterReward(string _data, DateTime _time, int _day)
        {
            Engine.Start(_data);
            SerializableData.Save(new SerializableData { LastTimePoint = _time, Index = _day });
            GameHost.Start(_data);
            Engine.Wait(1f);
        }

        static bool PopupShowing => Engine.ActiveObjects().Any(o => o.name == "Everyday Reward Popup");

        [Fact]
        public void TheRewardComesWithTheCalendarDayAndCyclesBackToTheFirstDay()
        {
            string data = TestData.NewFolder();

            // Collected just after midnight: nothing more today.
            LaunchAfterReward(data, DateTime.Today.AddSeconds(1), 2);
            Assert.False(PopupShowing);

            // Collected a second before midnight on the cycle's last day: today pays the first day.
            LaunchAfterReward(data, DateTime.Today.AddSeconds(-1), 6);
            Assert.True(PopupShowing);
            Assert.True(GameHost.Press("Collect", TextWriter.Null));
            Engine.Wait(1f);
            Assert.Equal(10, CoinsStorage.instance.GetCoins());
            Assert.Equal(0, SerializableData.Load().Index);
            Assert.Empty(Engine.exceptions);
        }
    }
}
