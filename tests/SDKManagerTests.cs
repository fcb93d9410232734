using Host;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SDKManagerTests
    {
        [Fact]
        public void NativeAdFollowsTheConfigServedAtTheConfigAddress()
        {
            // Every native ad fails on purpose (rate 1), once a day at most, after a 1 s delay.
            var server = new AdConfigServer("{\"aderrorrate\":1,\"addelay\":1,\"aderrormaxcount\":1}");
            string saved = SDKManager.configUrl;
            SDKManager.configUrl = server.Url;
            try
            {
                GameHost.Start(TestData.NewFolder());
                SDKManager.Instance.Native();
                Engine.Wait(0.5f);
                Assert.Equal(0, PlayerPrefs.GetInt("ToDayErrorCount", 0));
                Engine.Wait(1f);
                Assert.Equal(1, PlayerPrefs.GetInt("ToDayErrorCount", 0));
            }
            finally
            {
                SDKManager.configUrl = saved;
                server.Stop();
            }
        }
    }
}
