// Stand-in for Unity's WWW and WWWForm: written from the game's callers, not from Unity's source.
// A WWW makes a real HTTP request off the main thread (HttpClient, started in the constructor); isDone
// turns true when it has finished, and the coroutine scheduler simply polls isDone.
// Offline by design: the fixed game-server address that the code names, "http://203.0.113.10/", is mapped
// to the URL in the environment variable MMA_SERVER_URL (e.g. "http://127.0.0.1:5123/", read at each
// request), and any request whose (mapped) host is not loopback (127.0.0.0/8, localhost, [::1]) fails at
// once with "Cannot resolve destination host", without any network traffic. No proxy is used and no
// redirect is followed. file:// URLs are read from disk.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) =>
            fields.Add(new KeyValuePair<string, string>(fieldName ?? "", value ?? ""));

        public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString(CultureInfo.InvariantCulture));

        // application/x-www-form-urlencoded, UTF-8
        internal byte[] Encode()
        {
            var sb = new StringBuilder();
            foreach (var f in fields)
            {
                if (sb.Length > 0) sb.Append('&');
                sb.Append(WebUtility.UrlEncode(f.Key)).Append('=').Append(WebUtility.UrlEncode(f.Value));
            }
            return Encoding.UTF8.GetBytes(sb.ToString());
        }
    }

    public class WWW : IDisposable
    {
        /// <summary>Stand-in setting: the environment variable naming the game server's URL on this machine.</summary>
        public const string ServerUrlVariable = "MMA_SERVER_URL";
        /// <summary>The fixed server address that the game's code names.</summary>
        public const string FixedServerPrefix = "http://203.0.113.10/";

        const string OfflineError = "Cannot resolve destination host";

        static readonly HttpClient client = new HttpClient(new SocketsHttpHandler
        {
            UseProxy = false,
            AllowAutoRedirect = false,
            UseCookies = false,
        })
        { Timeout = TimeSpan.FromSeconds(30) };

        readonly CancellationTokenSource cancel = new CancellationTokenSource();
        volatile bool done;
        volatile string errorText;
        byte[] data = Array.Empty<byte>();
        Dictionary<string, string> headers = new Dictionary<string, string>();
        /// <summary>The running request (stand-in only: the driver lets a frame's time pass while it runs).</summary>
        internal Task running = Task.CompletedTask;

        public WWW(string url) => Begin(url, null);

        public WWW(string url, WWWForm form) => Begin(url, form ?? new WWWForm());

        /// <summary>Reads file:// URLs from disk and downloads others like WWW(url); there is no cache.</summary>
        public static WWW LoadFromCacheOrDownload(string url, int version) => new WWW(url);

        public static string EscapeURL(string s) => WebUtility.UrlEncode(s ?? "");

        /// <summary>The URL as the game names it after mapping the fixed server address (stand-in only).</summary>
        public string url { get; private set; }

        public bool isDone => done;

        /// <summary>Null on success; a message on failure or a non-2xx answer.</summary>
        public string error => errorText;

        public byte[] bytes => done ? data : Array.Empty<byte>();

        public string text
        {
            get
            {
                byte[] b = bytes;
                if (b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF)
                    return Encoding.UTF8.GetString(b, 3, b.Length - 3);
                return Encoding.UTF8.GetString(b);
            }
        }

        /// <summary>Upper-case header names, e.g. "DATE", and "STATUS" with the status line.</summary>
        public Dictionary<string, string> responseHeaders =>
            done ? new Dictionary<string, string>(headers) : new Dictionary<string, string>();

        /// <summary>A blank placeholder: the size of a PNG's header when the answer is one, else 8 x 8.</summary>
        public Texture2D texture
        {
            get
            {
                byte[] b = bytes;
                int w = 8, h = 8;
                // Only a PNG's size is read: width and height are big-endian at bytes 16 to 23, so
                // 00 00 01 00 gives 256. No pixels are decoded, and a JPEG answer gives 8 x 8,
                // whereas Unity decodes PNG and JPEG data into the texture.
                if (b.Length >= 24 && b[0] == 0x89 && b[1] == (byte)'P' && b[2] == (byte)'N' && b[3] == (byte)'G')
                {
                    w = (b[16] << 24) | (b[17] << 16) | (b[18] << 8) | b[19];
                    h = (b[20] << 24) | (b[21] << 16) | (b[22] << 8) | b[23];
                    if (w <= 0 || h <= 0) { w = 8; h = 8; }
                }
                return new Texture2D(w, h);
            }
        }

        public void Dispose()
        {
            if (!done) cancel.Cancel();
        }

        /// <summary>Maps the fixed server address to MMA_SERVER_URL, if set (stand-in only).</summary>
        public static string MapUrl(string url)
        {
            if (url == null) return null;
            string server = Environment.GetEnvironmentVariable(ServerUrlVariable);
            if (!string.IsNullOrEmpty(server) && url.StartsWith(FixedServerPrefix, StringComparison.Ordinal))
            {
                if (!server.EndsWith("/", StringComparison.Ordinal)) server += "/";
                return server + url.Substring(FixedServerPrefix.Length);
            }
            return url;
        }

        /// <summary>Whether a host is this machine: 127.0.0.0/8, ::1 or localhost (stand-in only).</summary>
        public static bool IsLoopbackHost(string host)
        {
            if (string.IsNullOrEmpty(host)) return false;
            host = host.Trim('[', ']');
            if (string.Equals(host, "localhost", StringComparison.OrdinalIgnoreCase)) return true;
            return IPAddress.TryParse(host, out IPAddress ip) && IPAddress.IsLoopback(ip);
        }

        void Begin(string rawUrl, WWWForm form)
        {
            url = MapUrl(rawUrl);
            if (string.IsNullOrEmpty(url) || !Uri.TryCreate(url, UriKind.Absolute, out Uri uri))
            {
                Fail("Malformed URL");
                return;
            }
            if (uri.IsFile)
            {
                string path = uri.LocalPath;
                running = Task.Run(() => ReadFile(path));
                return;
            }
            if (uri.Scheme != Uri.UriSchemeHttp && uri.Scheme != Uri.UriSchemeHttps)
            {
                Fail("Unsupported protocol");
                return;
            }
            if (!IsLoopbackHost(uri.DnsSafeHost))
            {
                // Offline: nothing leaves this machine.
                Fail(OfflineError);
                return;
            }
            byte[] body = form?.Encode();
            running = Task.Run(() => Send(uri, body));
        }

        void Fail(string message)
        {
            errorText = message;
            done = true;
        }

        void ReadFile(string path)
        {
            try
            {
                data = File.ReadAllBytes(path);
                headers = new Dictionary<string, string>();
            }
            catch (Exception e)
            {
                errorText = "Couldn't open file " + path + ": " + e.Message;
            }
            done = true;
        }

        async Task Send(Uri uri, byte[] body)
        {
            try
            {
                using var request = new HttpRequestMessage(body == null ? HttpMethod.Get : HttpMethod.Post, uri);
                if (body != null)
                {
                    request.Content = new ByteArrayContent(body);
                    request.Content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
                }
                using HttpResponseMessage response = await client.SendAsync(request, cancel.Token).ConfigureAwait(false);
                byte[] answer = await response.Content.ReadAsByteArrayAsync(cancel.Token).ConfigureAwait(false);

                var h = new Dictionary<string, string>();
                h["STATUS"] = "HTTP/" + response.Version.ToString(2) + " " + (int)response.StatusCode + " " + response.ReasonPhrase;
                foreach (var header in response.Headers)
                    h[header.Key.ToUpperInvariant()] = string.Join(", ", header.Value);
                foreach (var header in response.Content.Headers)
                    h[header.Key.ToUpperInvariant()] = string.Join(", ", header.Value);
                headers = h;
                data = answer;
                if (!response.IsSuccessStatusCode)
                    errorText = (int)response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (OperationCanceledException) when (cancel.IsCancellationRequested)
            {
                errorText = "Request aborted";
            }
            catch (TaskCanceledException)
            {
                errorText = "Request timeout";
            }
            catch (Exception e)
            {
                errorText = e is HttpRequestException hre && hre.InnerException != null
                    ? "Cannot connect to destination host (" + hre.InnerException.Message + ")"
                    : "Cannot connect to destination host (" + e.Message + ")";
            }
            done = true;
        }
    }
}
