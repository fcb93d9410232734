using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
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
            string config = "{\"aderrorrate\":1,\"addelay\":1,\"aderrormaxcount\":1}";
            int port = FreePort();
            string saved = SDKManager.configUrl;

            using (var listener = new HttpListener())
            {
                listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
                listener.Start();
                Task served = Serve(listener, config);
                SDKManager.configUrl = "http://127.0.0.1:" + port + "/Nativegame/Get";
                try
                {
                    GameHost.Start(TestData.NewFolder());
                    Assert.True(SpinWait.SpinUntil(() => served.IsCompleted, 10000));
                    // Real time for the answer to reach the coroutine that reads it.
                    for (int i = 0; i < 60; i++)
                    {
                        Engine.Frame();
                        Thread.Sleep(10);
                    }

                    SDKManager.Instance.Native();
                    Engine.Wait(0.5f);
                    Assert.Equal(0, PlayerPrefs.GetInt("ToDayErrorCount", 0));
                    Engine.Wait(1f);
                    Assert.Equal(1, PlayerPrefs.GetInt("ToDayErrorCount", 0));
                }
                finally
                {
                    SDKManager.configUrl = saved;
                }
            }
        }

        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>Answers one request with the config as the ad server sends it: JSON inside a quoted string.</summary>
        static async Task Serve(HttpListener _listener, string _json)
        {
            HttpListenerContext context = await _listener.GetContextAsync();
            byte[] body = Encoding.UTF8.GetBytes("\"" + _json.Replace("\"", "\\\"") + "\"");
            context.Response.ContentLength64 = body.Length;
            await context.Response.OutputStream.WriteAsync(body, 0, body.Length);
            context.Response.Close();
        }
    }
}
