using System;
using EverydayReward;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class EverydayRewardTests
    {
        bool completed, cancelled;

        /// <summary>A launch: a fresh world on the data folder with the coins storage and the daily
        /// reward client as the title spawns it (popup hidden, 10/20/30 coins for days 1 to 3).</summary>
        Popup Launch(string _data)
        {
            Engine.Start(_data);
            CoinsStorage.Create();

            GameObject root = new GameObject("Everyday reward");
            GameObject popupObject = new GameObject("Popup");
            popupObject.transform.parent = root.transform;
            popupObject.SetActive(false);
            Popup popup = popupObject.AddComponent<Popup>();
            popup.animatorComponent = popupObject.AddComponent<Animator>();
            popup.timeLabel = new GameObject("Time").AddComponent<Text>();
            popup.rewards = new PopupCoinsReward[3];
            for (int i = 0; i < 3; i++)
            {
                GameObject day = new GameObject("Day " + (i + 1));
                day.transform.parent = popupObject.transform;
                popup.rewards[i] = day.AddComponent<PopupCoinsReward>();
                popup.rewards[i].coinsToReward = 10 * (i + 1);
            }
            Engine.AttachAnimationEvent(popupObject, "hide", "OnFadedOut");

            Client client = root.AddComponent<Client>();
            client.popup = popup;
            completed = cancelled = false;
            client.OnRewardComplete = () => completed = true;
            client.OnRewardCancelled = () => cancelled = true;
            Engine.Frame();
            return popup;
        }

        [Fact]
        public void CoinsOncePerDayNothingTheSameDayAgainTheNextDay()
        {
            string data = TestData.NewFolder();

            Popup popup = Launch(data);
            Assert.True(popup.gameObject.activeInHierarchy);
            popup.OnCollectButton();
            popup.OnCollectButton();
            Assert.Equal(10, CoinsStorage.instance.GetCoins());
            Engine.Wait(0.5f);
            Assert.True(completed);

            // Same day: nothing to collect.
            popup = Launch(data);
            Assert.True(cancelled);
            Assert.False(popup != null && popup.gameObject.activeInHierarchy);
            Assert.Equal(10, CoinsStorage.instance.GetCoins());

            // Next day, as the "nextday" cheat makes it: the last reward a day back.
            SerializableData saved = SerializableData.Load();
            saved.LastTimePoint = saved.LastTimePoint - new TimeSpan(24, 0, 0);
            SerializableData.Save(saved);

            popup = Launch(data);
            Assert.True(popup.gameObject.activeInHierarchy);
            popup.OnCollectButton();
            Assert.Equal(30, CoinsStorage.instance.GetCoins());
            Engine.Wait(0.5f);
            Assert.True(completed);
            Assert.Empty(Engine.exceptions);
        }
    }
}
