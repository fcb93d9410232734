// The host's own ad-config server on 127.0.0.1, which SDKManager.configUrl points at in place of
// the address written in the code. It answers every request with the config as the ad server
// sends it: JSON inside a quoted string.
namespace Host
{
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading.Tasks;

    public sealed class AdConfigServer
    {
        readonly HttpListener listener = new HttpListener();
        readonly byte[] body;

        public string Url { get; }

        public AdConfigServer(string json)
        {
            body = Encoding.UTF8.GetBytes("\"" + json.Replace("\"", "\\\"") + "\"");
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Url = "http://127.0.0.1:" + port + "/Nativegame/Get";
            Task.Run(Serve);
        }

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try { context = await listener.GetContextAsync(); }
                catch (HttpListenerException) { return; }
                catch (System.ObjectDisposedException) { return; }
                context.Response.ContentLength64 = body.Length;
                await context.Response.OutputStream.WriteAsync(body, 0, body.Length);
                context.Response.Close();
            }
        }

        public void Stop()
        {
            listener.Close();
        }
    }
}
