// Stand-in for the game's PHP server: a plain in-memory HTTP server on 127.0.0.1, NOT the real one.
// Written from what UploadDB (src/UploadDB.cs) and
// UploadDBMultiplayer (src/Assets/scripts/MMAScripts/UploadDBMultiplayer.cs) post and parse.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace StandIns.GameServer
{
    /// <summary>
    /// Plain stand-in for the game's PHP server. Start() listens on a free port of 127.0.0.1 and returns the
    /// base URL ("http://127.0.0.1:PORT/"); point the game at it by setting MMA_SERVER_URL to that URL (the WWW
    /// stand-in maps "http://203.0.113.10/" to it). State is in memory, per instance. Every answer is
    /// text/plain UTF-8 with status 200 and a Date header (RFC 1123, "ddd, dd MMM yyyy HH:mm:ss GMT").
    /// Form fields are application/x-www-form-urlencoded POST fields (query-string fields are read too).
    /// Texts below are stored and handed back exactly as posted: the game itself builds and splits them at '/'.
    ///
    /// Per device (field DeviceID), as UploadDB uses it:
    ///   POST SupportMMA.php       DeviceID                          -> the device's support message; "" = none
    ///                                                                  (the game uploads when it reads "", and
    ///                                                                  re-downloads otherwise). Always "" unless a
    ///                                                                  test set one with SetSupportMessage.
    ///   POST UpdateSupport.php    DeviceID, GameProgress            -> ""; sets the support message to the posted
    ///                                                                  GameProgress (the game posts "": clears it).
    ///   POST InsertMMA.php        DeviceID, GameProgress            -> ""; creates the device's record with that
    ///                                                                  progress; an existing record is kept as it is
    ///                                                                  (an insert never overwrites, so a reinstall
    ///                                                                  downloads what the server has).
    ///   POST UpdateMMA.php        DeviceID, GameProgress, Fighters, Others -> ""; replaces those three texts of an
    ///                                                                  existing record (like an SQL UPDATE: an unknown
    ///                                                                  DeviceID changes nothing).
    ///   POST DownloadMMA.php      DeviceID                          -> the stored GameProgress
    ///                                                                  ("Pref/Value/.../_CLOTHES/.../_SHORTS/.../_HAIRS/.../_TATTOOS/.../")
    ///   POST DownloadMMA_Fighter.php DeviceID                       -> the stored Fighters ("_FIGHTER/Name/ShownName/...")
    ///   POST DownloadMMA_Others.php  DeviceID                       -> the stored Others ("Fighter.txt?tag=Move/Value/...")
    ///   (unknown DeviceID: "" for the three downloads.)
    ///
    /// Per multiplayer player (field GooglePlayID), as UploadDBMultiplayer uses it:
    ///   POST InsertMMA_Multiplayer.php GooglePlayID, MultiplayerFighter -> ""; a new player gets the next unique id
    ///                                                                  (1, 2, 3, ...) and that fighter text; an
    ///                                                                  existing GooglePlayID is kept as it is.
    ///   POST UpdateMMA_Multiplayer.php GooglePlayID, MultiplayerFighter -> ""; replaces the fighter text of an
    ///                                                                  existing player (unknown id: nothing changes).
    ///   GET  DownloadMMA_Fighter_MaxCount.php                       -> the number of players = the highest unique id,
    ///                                                                  as a decimal integer ("0" when there is none).
    ///   POST DownloadMMA_Fighter_Opponent.php UniqueID              -> the fighter text of that unique id
    ///                                                                  ("_FIGHTER/Name//Skin/...") or "" if unknown.
    ///
    /// Any other GET path -> 200 with an empty body (RewardSystem reads only the DATE header; set its
    /// OnlineDateTimeUrl to the base URL). Any other POST path -> 404 "Not Found".
    /// Paths are matched by their last segment, so "/SupportMMA.php" and "/x/SupportMMA.php" are the same.
    /// </summary>
    public sealed class GameServer : IDisposable
    {
        sealed class Device
        {
            public string GameProgress = "";
            public string Fighters = "";
            public string Others = "";
            public string Support = "";
        }

        sealed class Player
        {
            public int UniqueId;
            public string GooglePlayID = "";
            public string Fighter = "";
        }

        readonly object gate = new object();
        readonly Dictionary<string, Device> devices = new Dictionary<string, Device>(StringComparer.Ordinal);
        readonly Dictionary<string, Player> playersById = new Dictionary<string, Player>(StringComparer.Ordinal);
        readonly List<Player> players = new List<Player>();
        readonly List<string> requestLog = new List<string>();

        HttpListener listener;
        Task loop;

        /// <summary>The time (UTC) that the Date header gives; unset, the machine's clock.</summary>
        public DateTime? Now { get; set; }

        /// <summary>The base URL, "http://127.0.0.1:PORT/", once started; null before.</summary>
        public string Url { get; private set; }

        /// <summary>Listens on a free loopback port and returns the base URL.</summary>
        public string Start()
        {
            if (listener != null) return Url;
            Exception last = null;
            for (int attempt = 0; attempt < 10; attempt++)
            {
                int port = FreePort();
                string url = "http://127.0.0.1:" + port + "/";
                var l = new HttpListener();
                l.Prefixes.Add(url);
                try
                {
                    l.Start();
                }
                catch (HttpListenerException e)
                {
                    last = e;
                    l.Close();
                    continue;
                }
                listener = l;
                Url = url;
                loop = Task.Run(Serve);
                return Url;
            }
            throw new InvalidOperationException("GameServer stand-in: no free loopback port", last);
        }

        /// <summary>Stops listening; the state stays readable.</summary>
        public void Stop()
        {
            HttpListener l = listener;
            if (l == null) return;
            listener = null;
            try { l.Stop(); l.Close(); } catch (ObjectDisposedException) { }
            try { loop?.Wait(2000); } catch (AggregateException) { }
        }

        public void Dispose() => Stop();

        // ---- for tests: seed and read the state ----

        /// <summary>Sets the support message that SupportMMA.php answers for a device ("" = none).</summary>
        public void SetSupportMessage(string deviceId, string message)
        {
            lock (gate) GetOrAddDevice(deviceId).Support = message ?? "";
        }

        /// <summary>Creates or replaces a device's record, as if the server had it already.</summary>
        public void PutDevice(string deviceId, string gameProgress, string fighters, string others)
        {
            lock (gate)
            {
                Device d = GetOrAddDevice(deviceId);
                d.GameProgress = gameProgress ?? "";
                d.Fighters = fighters ?? "";
                d.Others = others ?? "";
            }
        }

        public bool HasDevice(string deviceId) { lock (gate) return devices.ContainsKey(deviceId ?? ""); }
        public string GetGameProgress(string deviceId) { lock (gate) return Find(deviceId)?.GameProgress; }
        public string GetFighters(string deviceId) { lock (gate) return Find(deviceId)?.Fighters; }
        public string GetOthers(string deviceId) { lock (gate) return Find(deviceId)?.Others; }
        public string GetSupportMessage(string deviceId) { lock (gate) return Find(deviceId)?.Support; }

        /// <summary>Adds a multiplayer player (as InsertMMA_Multiplayer.php does) and returns its unique id.</summary>
        public int AddPlayer(string googlePlayId, string fighter)
        {
            lock (gate) return InsertPlayer(googlePlayId ?? "", fighter ?? "");
        }

        public int PlayerCount { get { lock (gate) return players.Count; } }

        /// <summary>The unique id of a GooglePlayID, or 0.</summary>
        public int GetPlayerId(string googlePlayId)
        {
            lock (gate) return playersById.TryGetValue(googlePlayId ?? "", out Player p) ? p.UniqueId : 0;
        }

        /// <summary>The fighter text of a unique id, or null.</summary>
        public string GetPlayerFighter(int uniqueId)
        {
            lock (gate) return uniqueId >= 1 && uniqueId <= players.Count ? players[uniqueId - 1].Fighter : null;
        }

        /// <summary>Every request so far and its answer, as "METHOD /path field=value&amp;... -> status "body"".</summary>
        public IReadOnlyList<string> Requests { get { lock (gate) return requestLog.ToArray(); } }

        // ---- the endpoints ----

        /// <summary>Answers one request: (status, body). Public so tests can check the rules without HTTP.</summary>
        public (int status, string body) Handle(string method, string path, NameValueCollection form)
        {
            (int status, string body) answer = Respond(method, path, form);
            string fields = string.Join("&", Array.ConvertAll(form?.AllKeys ?? new string[0], k => k + "=" + form[k]));
            lock (gate) requestLog.Add(method + " " + path + " " + fields + " -> " + answer.status + " \"" + answer.body + "\"");
            return answer;
        }

        (int status, string body) Respond(string method, string path, NameValueCollection form)
        {
            string name = path ?? "";
            int q = name.IndexOf('?');
            if (q >= 0) name = name.Substring(0, q);
            name = name.Substring(name.LastIndexOf('/') + 1);
            string F(string key) => form?[key] ?? "";

            lock (gate)
            {
                switch (name)
                {
                    case "SupportMMA.php":
                        return (200, Find(F("DeviceID"))?.Support ?? "");
                    case "UpdateSupport.php":
                    {
                        Device d = Find(F("DeviceID"));
                        if (d != null) d.Support = F("GameProgress");
                        return (200, "");
                    }
                    case "InsertMMA.php":
                        if (!devices.ContainsKey(F("DeviceID")))
                            devices[F("DeviceID")] = new Device { GameProgress = F("GameProgress") };
                        return (200, "");
                    case "UpdateMMA.php":
                    {
                        Device d = Find(F("DeviceID"));
                        if (d != null)
                        {
                            d.GameProgress = F("GameProgress");
                            d.Fighters = F("Fighters");
                            d.Others = F("Others");
                        }
                        return (200, "");
                    }
                    case "DownloadMMA.php":
                        return (200, Find(F("DeviceID"))?.GameProgress ?? "");
                    case "DownloadMMA_Fighter.php":
                        return (200, Find(F("DeviceID"))?.Fighters ?? "");
                    case "DownloadMMA_Others.php":
                        return (200, Find(F("DeviceID"))?.Others ?? "");
                    case "InsertMMA_Multiplayer.php":
                        InsertPlayer(F("GooglePlayID"), F("MultiplayerFighter"));
                        return (200, "");
                    case "UpdateMMA_Multiplayer.php":
                        if (playersById.TryGetValue(F("GooglePlayID"), out Player p))
                            p.Fighter = F("MultiplayerFighter");
                        return (200, "");
                    case "DownloadMMA_Fighter_MaxCount.php":
                        return (200, players.Count.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    case "DownloadMMA_Fighter_Opponent.php":
                    {
                        int.TryParse(F("UniqueID"), System.Globalization.NumberStyles.Integer,
                            System.Globalization.CultureInfo.InvariantCulture, out int id);
                        return (200, id >= 1 && id <= players.Count ? players[id - 1].Fighter : "");
                    }
                    default:
                        return string.Equals(method, "GET", StringComparison.OrdinalIgnoreCase) ||
                               string.Equals(method, "HEAD", StringComparison.OrdinalIgnoreCase)
                            ? (200, "")
                            : (404, "Not Found");
                }
            }
        }

        Device Find(string deviceId) => devices.TryGetValue(deviceId ?? "", out Device d) ? d : null;

        Device GetOrAddDevice(string deviceId)
        {
            deviceId ??= "";
            if (!devices.TryGetValue(deviceId, out Device d)) devices[deviceId] = d = new Device();
            return d;
        }

        int InsertPlayer(string googlePlayId, string fighter)
        {
            if (playersById.TryGetValue(googlePlayId, out Player existing)) return existing.UniqueId;
            var p = new Player { UniqueId = players.Count + 1, GooglePlayID = googlePlayId, Fighter = fighter };
            players.Add(p);
            playersById[googlePlayId] = p;
            return p.UniqueId;
        }

        // ---- HTTP ----

        static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        async Task Serve()
        {
            HttpListener l = listener;
            while (l != null && l.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await l.GetContextAsync().ConfigureAwait(false);
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException ||
                                          e is InvalidOperationException)
                {
                    return;
                }
                _ = Task.Run(() => Answer(context));
            }
        }

        void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            try
            {
                HttpListenerRequest request = context.Request;
                NameValueCollection form = ParseForm(request.Url?.Query);
                if (request.HasEntityBody)
                {
                    using var reader = new StreamReader(request.InputStream, Encoding.UTF8);
                    NameValueCollection posted = ParseForm(reader.ReadToEnd());
                    foreach (string key in posted.AllKeys) form[key] = posted[key];
                }
                (int status, string body) = Handle(request.HttpMethod, request.Url?.AbsolutePath ?? "/", form);
                byte[] bytes = Encoding.UTF8.GetBytes(body);
                response.StatusCode = status;
                response.ContentType = "text/plain; charset=utf-8";
                response.Headers["Date"] = (Now ?? DateTime.UtcNow).ToString("r", System.Globalization.CultureInfo.InvariantCulture);
                response.ContentLength64 = bytes.Length;
                if (!string.Equals(request.HttpMethod, "HEAD", StringComparison.OrdinalIgnoreCase))
                    response.OutputStream.Write(bytes, 0, bytes.Length);
            }
            catch (Exception e) when (e is HttpListenerException || e is IOException || e is ObjectDisposedException)
            {
                // the client went away
            }
            finally
            {
                try { response.Close(); } catch (Exception) { }
            }
        }

        static NameValueCollection ParseForm(string text)
        {
            var form = new NameValueCollection(StringComparer.Ordinal);
            if (string.IsNullOrEmpty(text)) return form;
            if (text[0] == '?') text = text.Substring(1);
            foreach (string pair in text.Split('&'))
            {
                if (pair.Length == 0) continue;
                int eq = pair.IndexOf('=');
                string key = WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq));
                string value = eq < 0 ? "" : WebUtility.UrlDecode(pair.Substring(eq + 1));
                form[key] = value;
            }
            return form;
        }
    }
}
