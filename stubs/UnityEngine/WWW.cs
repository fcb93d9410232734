// Stand-in for Unity's WWW (UnityEngine): a real HTTP GET, but only to an address on this machine; any
// other host fails as it would with no network.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };

        byte[] _bytes = new byte[0];
        string _error;
        volatile bool done;

        /// <summary>Makes the request at once and waits for its answer, so runs are repeatable; a
        /// coroutine that yields this goes on in the next frame.</summary>
        public WWW(string url)
        {
            Uri uri;
            if (!Uri.TryCreate(url, UriKind.Absolute, out uri) || (uri.Scheme != "http" && uri.Scheme != "https"))
                Finish(new byte[0], "Malformed URL");
            else if (!IsThisMachine(uri.Host))
                Finish(new byte[0], "Cannot resolve destination host");
            else
                Fetch(uri).Wait();
        }

        public bool isDone { get { return done; } }

        /// <summary>Null when the request succeeded, as in Unity.</summary>
        public string error { get { return done ? _error : null; } }

        public byte[] bytes { get { return done ? _bytes : new byte[0]; } }

        static bool IsThisMachine(string host)
        {
            host = host.Trim('[', ']');
            if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase)) return true;
            IPAddress address;
            return IPAddress.TryParse(host, out address) && IPAddress.IsLoopback(address);
        }

        async Task Fetch(Uri uri)
        {
            try
            {
                using (HttpResponseMessage response = await client.GetAsync(uri))
                {
                    byte[] body = await response.Content.ReadAsByteArrayAsync();
                    string failure = response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase;
                    Finish(body, failure);
                }
            }
            catch (TaskCanceledException)
            {
                Finish(new byte[0], "Request timeout");
            }
            catch (Exception)
            {
                Finish(new byte[0], "Cannot connect to destination host");
            }
        }

        void Finish(byte[] body, string failure)
        {
            _bytes = body;
            _error = failure;
            done = true;
        }
    }
}
