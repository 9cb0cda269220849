// The stand-in game server (a plain stand-in, not the real server): state, listeners, HTTP routes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace StandInServer
{
    /// <summary>A player account. Read by tests through GameServer.FindUser.</summary>
    public class User
    {
        public long Id;
        public string Udid = "", FacebookId = "", Name = "";
        public long Cash = 100000, LevelPoints = 0, LevelNext = 500, StarPoints = 1, StarNext = 10;
        public int Level = 3, Stars = 1;
        internal Conn Conn;
        internal Table Table;
        internal int Seat = -1, JoinId;
        internal bool Announced;
        internal List<int> Bet;
        internal List<string> Messages = new List<string>(), Unanswered = new List<string>(), TableMessages = new List<string>();
        public DateTime BonusAt;
        public int BonusRounds;
        internal readonly HashSet<long> Friends = new HashSet<long>();
        internal readonly List<Gift> Gifts = new List<Gift>();
    }

    class FbUser { public string Id, Name, Token; }

    public partial class GameServer : IDisposable
    {
        public int HttpPort { get; private set; }
        public int SocketPort { get; private set; }
        /// <summary>Wait after GoToLevelGroupSlot before sending 3 / 2 (the client loads its scene meanwhile).</summary>
        public int JoinDelayMs { get; set; } = 2500;
        /// <summary>How long bets are taken after 28 (read as 28 is sent).</summary>
        public int BetTimeMs { get; set; } = 10000;
        /// <summary>Pause after the spin messages before the next 28.</summary>
        public int PauseMs { get; set; } = 3000;

        const int BetLevel = 30, MaxPlayer = 6;
        const long Jackpot = 0;
        static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAAC0lEQVR4nGNgAAIAAAUAAXpeqz8AAAAASUVORK5CYII=");
        static readonly string[][] BundleData = {
            new[] { "coins_1", "0.99", "10000" }, new[] { "coins_2", "4.99", "60000" }, new[] { "coins_3", "9.99", "130000" },
            new[] { "coins_4", "19.99", "280000" }, new[] { "coins_5", "49.99", "750000" }, new[] { "coins_6", "99.99", "1600000" } };

        /// <summary>Device ids whose login the server refuses with the all-zero session.</summary>
        public readonly HashSet<string> RefusedDevices = new HashSet<string>();
        /// <summary>Ops (the .ashx query's Op) the server answers with an empty body.</summary>
        public readonly HashSet<string> EmptyReplies = new HashSet<string>();

        readonly object sync = new object();
        readonly Random rnd;
        readonly int httpArg, socketArg;
        TcpListener http, sock;
        volatile bool stopped;
        readonly List<User> users = new List<User>();
        readonly Dictionary<string, User> sessions = new Dictionary<string, User>();
        readonly Dictionary<string, FbUser> fbById = new Dictionary<string, FbUser>(), fbByToken = new Dictionary<string, FbUser>();
        readonly Dictionary<string, FbUser> requests = new Dictionary<string, FbUser>();
        /// <summary>The Facebook users the stand-in knows beyond those who sign in, from the data file facebook.json that ships with the server.</summary>
        static readonly JsonElement FacebookPeople = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "facebook.json"))).RootElement;
        readonly Dictionary<int, Conn> conns = new Dictionary<int, Conn>();
        readonly Dictionary<int, Table> tables = new Dictionary<int, Table>();
        long nextUserId = 1000;
        int nextSocketId, nextRequestId;

        public GameServer(int httpPort, int socketPort, int seed)
        {
            httpArg = httpPort; socketArg = socketPort; rnd = new Random(seed);
        }

        public void Start()
        {
            http = new TcpListener(IPAddress.Loopback, httpArg); http.Start();
            sock = new TcpListener(IPAddress.Loopback, socketArg); sock.Start();
            HttpPort = ((IPEndPoint)http.LocalEndpoint).Port;
            SocketPort = ((IPEndPoint)sock.LocalEndpoint).Port;
            Background(() => AcceptLoop(http, ServeHttp));
            Background(() => AcceptLoop(sock, ServeSocket));
        }

        public void Dispose()
        {
            stopped = true;
            try { http?.Stop(); } catch { }
            try { sock?.Stop(); } catch { }
            lock (sync) foreach (Conn c in conns.Values.ToList()) c.Tcp.Close();
        }

        /// <summary>The user with this device id (guest) or Facebook id, or null.</summary>
        public User FindUser(string udidOrFacebookId)
        {
            lock (sync) return users.Find(u => u.FacebookId == udidOrFacebookId && u.FacebookId != "")
                ?? users.Find(u => u.FacebookId == "" && u.Udid == udidOrFacebookId);
        }

        /// <summary>Queues a message (an M JSON object) for GetMessages; ActionButton then answers True. A player at a table gets it on his socket.</summary>
        public void QueueMessage(long userId, string messageJson)
        {
            lock (sync)
            {
                User u = users.Find(x => x.Id == userId);
                if (u != null && !PushMessage(u, messageJson)) u.Messages.Add(messageJson);
            }
        }

        static void Background(ThreadStart f) { new Thread(f) { IsBackground = true }.Start(); }

        void AcceptLoop(TcpListener l, Action<TcpClient> serve)
        {
            while (!stopped)
            {
                TcpClient c;
                try { c = l.AcceptTcpClient(); } catch { return; }
                Background(() => serve(c));
            }
        }

        // ---- HTTP ----

        void ServeHttp(TcpClient c)
        {
            try
            {
                using (c)
                {
                    NetworkStream s = c.GetStream();
                    MemoryStream buf = new MemoryStream();
                    byte[] b = new byte[8192];
                    int end = -1;
                    while (end < 0)
                    {
                        int n = s.Read(b, 0, b.Length);
                        if (n <= 0) return;
                        buf.Write(b, 0, n);
                        end = IndexOf(buf.GetBuffer(), (int)buf.Length);
                    }
                    string[] lines = Encoding.UTF8.GetString(buf.GetBuffer(), 0, end).Split("\r\n");
                    Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                    foreach (string h in lines.Skip(1))
                    {
                        int i = h.IndexOf(':');
                        if (i > 0) headers[h.Substring(0, i).Trim()] = h.Substring(i + 1).Trim();
                    }
                    int len = headers.TryGetValue("Content-Length", out string cl) ? int.Parse(cl) : 0;
                    while (buf.Length - end - 4 < len)
                    {
                        int n = s.Read(b, 0, b.Length);
                        if (n <= 0) break;
                        buf.Write(b, 0, n);
                    }
                    string body = Encoding.UTF8.GetString(buf.GetBuffer(), end + 4, (int)buf.Length - end - 4);
                    // Request line: METHOD SP target SP version; the target is taken leniently (raw values may hold spaces).
                    string rl = lines[0];
                    int a = rl.IndexOf(' '), z = rl.LastIndexOf(' ');
                    string target = z > a ? rl.Substring(a + 1, z - a - 1) : rl.Substring(a + 1);
                    string type = "text/plain; charset=utf-8";
                    byte[] data = Route(target, headers, body, ref type);
                    byte[] head = Encoding.ASCII.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: " + type + "\r\nContent-Length: " + data.Length + "\r\nConnection: close\r\n\r\n");
                    s.Write(head, 0, head.Length);
                    s.Write(data, 0, data.Length);
                }
            }
            catch (Exception e) { Console.WriteLine("http error: " + e.Message); }
        }

        static int IndexOf(byte[] b, int n)
        {
            for (int i = 0; i + 3 < n; i++)
                if (b[i] == 13 && b[i + 1] == 10 && b[i + 2] == 13 && b[i + 3] == 10) return i;
            return -1;
        }

        /// <summary>Splits on '&amp;' then on the first '='; .ashx query values are taken as they are, less the escapes the request's address added.</summary>
        static Dictionary<string, string> ParseQuery(string q, bool decode, Dictionary<string, string> into = null)
        {
            into = into ?? new Dictionary<string, string>();
            foreach (string part in q.Split('&'))
            {
                if (part == "") continue;
                int i = part.IndexOf('=');
                string k = i < 0 ? part : part.Substring(0, i), v = i < 0 ? "" : part.Substring(i + 1);
                into[decode ? WebUtility.UrlDecode(k) : k] = decode ? WebUtility.UrlDecode(v) : Uri.UnescapeDataString(v);
            }
            return into;
        }

        static string Get(Dictionary<string, string> p, string k) { return p.TryGetValue(k, out string v) ? v : null; }

        byte[] Route(string target, Dictionary<string, string> headers, string body, ref string type)
        {
            int q = target.IndexOf('?');
            string path = q < 0 ? target : target.Substring(0, q), query = q < 0 ? "" : target.Substring(q + 1);
            if (path == "/graph" || path.StartsWith("/graph/"))
            {
                Dictionary<string, string> gp = ParseQuery(body, true, ParseQuery(query, true));
                type = "application/json; charset=utf-8";
                lock (sync) return Encoding.UTF8.GetBytes(Graph(path.Substring(6).Trim('/'), gp, headers));
            }
            string last = path.Substring(path.LastIndexOf('/') + 1);
            if (last.EndsWith(".ashx", StringComparison.OrdinalIgnoreCase))
            {
                Dictionary<string, string> p = ParseQuery(query, false);
                ParseQuery(body, true, p);
                string reply, op = Get(p, "Op") ?? "";
                lock (sync) reply = EmptyReplies.Contains(op) ? "" : Ashx(last, op, p);
                return Encoding.UTF8.GetBytes(reply);
            }
            if (path.EndsWith(".png", StringComparison.OrdinalIgnoreCase)) { type = "image/png"; return Png; }
            return Encoding.UTF8.GetBytes("ok");
        }

        // ---- .ashx handlers (called under sync) ----

        string Ashx(string handler, string op, Dictionary<string, string> p)
        {
            User u = sessions.TryGetValue((Get(p, "Session") ?? "").ToLowerInvariant(), out User su) ? su : null;
            switch (handler)
            {
                case "BundleHandler.ashx":
                    if (op == "GetAllBundleAndPriceString") return "[" + string.Join(",", BundleData.Select(b => Q(b[0] + "," + b[1]))) + "]";
                    if (op == "GetAllBundleSale") return "[" + string.Join(",", BundleData.Select(BundleJson)) + "]";
                    if (op == "ShoppingAtTheGoogleStore") return Purchase(u, p);
                    return "0";
                case "LoginHandler.ashx":
                    return op == "Login" ? Login(p) : "0";
                case "SocketHandler.ashx":
                    if (op == "getIpAndPort") return "[{\"IP\":\"127.0.0.1\",\"Port\":\"" + SocketPort + "\"}]";
                    if (op == "SetSocketID")
                    {
                        if (u != null && int.TryParse(Get(p, "SocketID"), out int id) && conns.TryGetValue(id, out Conn c)) { u.Conn = c; c.User = u; }
                        return "true";
                    }
                    return "0";
                case "MessageHandler.ashx":
                    if (op == "ActionButton") Report(u, p);
                    if (op == "ActionButton") return u != null && u.Messages.Count > 0 ? "True" : "False";
                    if (op == "responseMessage") Answer(u, p);
                    if (u == null) return op == "GetMessages" ? "[]" : "0";
                    return Messages(op, u, p) ?? "0";
                case "GroupSlotHandler.ashx":
                    return GroupSlot(op, u, p);
                case "FriendAndGiftHandler.ashx":
                    return FriendAndGift(op, u, p);
            }
            return "0";
        }

        string Login(Dictionary<string, string> p)
        {
            string token = Get(p, "FacebookID");
            User u;
            if (RefusedDevices.Contains(Get(p, "UDID") ?? "")) return "\"" + Guid.Empty + "\"";
            if (!string.IsNullOrEmpty(token))
            {
                if (!fbByToken.TryGetValue(token, out FbUser fb)) return "\"" + Guid.Empty + "\"";
                u = users.Find(x => x.FacebookId == fb.Id) ?? NewUser("", fb.Id, fb.Name);
            }
            else
            {
                // A login by name (user name and password) keeps its account under the name.
                string udid = Get(p, "UDID") ?? Get(p, "UserName") ?? "";
                u = users.Find(x => x.FacebookId == "" && x.Udid == udid) ?? NewUser(udid, "", null);
            }
            string session = Guid.NewGuid().ToString();
            sessions[session] = u;
            Requeue(u);
            return "\"" + session + "\"";
        }

        User NewUser(string udid, string fbId, string name)
        {
            User u = new User { Id = ++nextUserId, Udid = udid, FacebookId = fbId };
            u.Name = name ?? "Guest" + u.Id;
            QueueTutorial(u);
            users.Add(u);
            GiveMessages(u);
            return u;
        }

        string GroupSlot(string op, User u, Dictionary<string, string> p)
        {
            if (op == "getLevelInfo")
                return "[" + string.Join(",", Enumerable.Range(1, 9).Select(l => "{\"Level\":\"" + l + "\",\"TotalLines\":\"9\",\"BetingLine\":\"4\",\"BetPerLine\":\"" + BetLevel + "\",\"Jackpot\":\"" + Jackpot + "\"}")) + "]";
            if (u == null) return "0";
            if (op == "GetStarInfo") return StarInfo(u);
            switch (op)
            {
                case "getUserGameInfo":
                    return "{\"ToturialVersion\":\"" + TutorialVersion + "\",\"UserId\":\"" + u.Id + "\",\"Session\":\"" + Get(p, "Session").ToLowerInvariant() + "\",\"UserCash\":\"" + u.Cash
                        + "\",\"LevelGame\":\"" + u.Level + "\",\"MaxLevel\":\"9\",\"GameTypeID\":\"1\",\"CurrentLevelPoints\":\"" + u.LevelPoints
                        + "\",\"PointsToTheNextLevel\":\"" + u.LevelNext + "\",\"Stars\":\"" + u.Stars + "\",\"StarCurrentPoints\":\"" + u.StarPoints
                        + "\",\"PointsToTheNextStar\":\"" + u.StarNext + "\",\"Multiplier\":\"1\",\"RundToBigGiftTime\":\"" + u.BonusRounds + "\",\"MagaRundToBigGiftTime\":\"" + MegaBonusRounds + "\""
                        + ",\"RundTimeLift\":\"" + BonusLeft(u) + "\",\"RundTime\":\"" + BonusTime + "\",\"IsGiftTime\":\"false\",\"isMessageCome\":\"" + (u.Messages.Count > 0 ? "true" : "false") + "\"}";
                case "GoToLevelGroupSlot":
                    int.TryParse(Get(p, "level"), out int level);
                    return Join(u, TableFor(Math.Max(1, level)));
                case "GoToLevelGroupSlotUser":
                    long.TryParse(Get(p, "UserID"), out long fid);
                    Table ft = users.Find(x => x.Id == fid)?.Table;
                    return ft == null ? "null" : Join(u, ft);
                case "bettingRound":
                    return Bet(u, Get(p, "Lines") ?? "");
                case "BonusRound":
                    return BonusRound(u, Get(p, "id"));
                case "UserLeft":
                    Leave(u);
                    return "true";
            }
            return "0";
        }

        string FriendAndGift(string op, User u, Dictionary<string, string> p)
        {
            List<User> ranked = users.OrderByDescending(x => x.Cash).ThenBy(x => x.Id).ToList();
            long.TryParse(Get(p, "UserID"), out long uid);
            if (op == "ApplyMyGift" || op == "ApplyMyGiftS") return ApplyGifts((Get(p, "GiftUserId") ?? "").Split('G'));
            if (op == "SetBonusTime") return u == null ? "0" : SetBonusTime(u);
            if (op == "WebShares" && u != null) return WebShares(u, p);
            string reply = u == null ? null : FriendsAndGifts(op, u, p);
            if (reply != null) return reply;
            switch (op)
            {
                case "GetFriendListInfo":
                    User me = users.Find(x => x.Id == uid) ?? u;
                    return me == null ? "0" : "{\"UserID\":\"" + me.Id + "\",\"MyUser\":" + UJson(me) + ",\"Friends\":[" + string.Join(",", Friends(me).Select(UJson)) + "]}";
                case "GetGiftsAndFriendsToSendGift":
                    return "{\"WebGift\":[{\"GiftID\":\"1\",\"Amount\":\"500\",\"Description\":\"Free coins\",\"Picture\":\"" + PicBase + "gift.png\",\"GiftType\":\"1\","
                        + "\"ProductKey\":\"0\",\"SmallPicture\":\"\",\"typeShareID\":\"6\"},"
                        + "{\"GiftID\":\"2\",\"Amount\":\"1000\",\"Description\":\"Big coins\",\"Picture\":\"" + PicBase + "gift2.png\",\"GiftType\":\"1\","
                        + "\"ProductKey\":\"0\",\"SmallPicture\":\"\",\"typeShareID\":\"6\"}],\"UserGift\":[" + (u == null ? "" : string.Join(",", Friends(u).Select(UJson))) + "]}";
                case "GetFriendFacebook": return "[]";
                case "setFriendFacebook": return "true";
                case "GetBestMoneyResult":
                    int from = int.TryParse(Get(p, "from"), out int f) && f > 0 ? f : 1;
                    int till = int.TryParse(Get(p, "till"), out int t) ? t : from + 9;
                    return "{\"From\":\"" + from + "\",\"Top3\":[" + string.Join(",", ranked.Take(3).Select(UJson)) + "],\"BestResult\":["
                        + string.Join(",", ranked.Skip(from - 1).Take(Math.Max(0, till - from + 1)).Select(UJson)) + "]}";
                case "GetMyRowNumberBestByTotalMoneyNew":
                    return (ranked.FindIndex(x => x.Id == uid) + 1).ToString();
            }
            return "0";
        }

        string PicBase { get { return "http://127.0.0.1:" + HttpPort + "/pic/"; } }
        string Pic(User u) { return PicBase + (u.FacebookId != "" ? u.FacebookId : "u" + u.Id) + ".png"; }

        string UJson(User u)
        {
            return "{\"UserID\":\"" + u.Id + "\",\"Nickname\":" + Q(u.Name) + ",\"FacebookID\":" + Q(u.FacebookId) + ",\"PictureUrl\":" + Q(Pic(u))
                + ",\"UserCash\":\"" + u.Cash + "\",\"Stars\":\"" + u.Stars + "\",\"StarCurrentLevelPoints\":\"" + u.StarPoints
                + "\",\"StarPointsToTheNextLevel\":\"" + u.StarNext + "\",\"Level\":\"" + u.Level + "\",\"LevelGame\":\"" + (u.Table == null ? 0 : u.Table.Level) + "\"}";
        }

        string BundleJson(string[] b, int i)
        {
            return "{\"BundleID\":\"" + b[0] + "\",\"BundlePrice\":\"" + b[1] + "\",\"BundleChipsAmount\":\"" + b[2] + "\",\"AdditionalAmount\":\"0\",\"StarPoint\":\"" + long.Parse(b[2]) / 1000 + "\","
                + "\"IsActive\":true,\"ProductKey\":\"" + (i + 1) + "\",\"BundleType\":\"0\",\"IsSelected\":\"" + (i == 2 ? 1 : 0) + "\",\"FullDescription\":\"\",\"Picture\":\"" + PicBase + b[0] + ".png\","
                + "\"SmallPicture\":\"\",\"FacebookDescription\":\"\",\"BundleDescription\":\"\",\"SaleDescription\":\"\",\"FacebookPrice\":\"" + b[1] + "\",\"SaleEndFormat\":\"\"}";
        }

        /// <summary>A JSON string literal.</summary>
        static string Q(string s)
        {
            StringBuilder sb = new StringBuilder("\"");
            foreach (char ch in s ?? "")
            {
                if (ch == '"' || ch == '\\') sb.Append('\\').Append(ch);
                else if (ch < 32) sb.Append("\\u").Append(((int)ch).ToString("x4"));
                else sb.Append(ch);
            }
            return sb.Append('"').ToString();
        }

        // ---- Facebook graph routes (called under sync) ----

        string Graph(string sub, Dictionary<string, string> p, Dictionary<string, string> headers)
        {
            string token = Get(p, "access_token");
            if (token == null && headers.TryGetValue("Authorization", out string auth) && auth.StartsWith("Bearer ")) token = auth.Substring(7).Trim();
            FbUser me = token != null && fbByToken.TryGetValue(token, out FbUser fu) ? fu : null;
            if (sub == "login")
            {
                string[] v = (Get(p, "user") ?? "").Split(':', 2);
                if (!fbById.TryGetValue(v[0], out FbUser fb))
                {
                    fb = new FbUser { Id = v[0], Name = v.Length > 1 ? v[1] : v[0], Token = Guid.NewGuid().ToString("N") };
                    fbById[fb.Id] = fb;
                    fbByToken[fb.Token] = fb;
                }
                return "{\"access_token\":" + Q(fb.Token) + ",\"user_id\":" + Q(fb.Id) + "}";
            }
            if (sub == "apprequests" || sub.EndsWith("/apprequests"))
            {
                string id = (++nextRequestId).ToString();
                requests[id] = me;
                string[] to = (Get(p, "to") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries);
                return "{\"request\":\"" + id + "\",\"to\":[" + string.Join(",", to.Select(Q)) + "]}";
            }
            // This stub answers a post with a fixed id, while the Graph API gives the new post's
            // own id.
            if (sub == "feed" || sub.EndsWith("/feed")) return "{\"id\":\"1\"}";
            if (sub == "me" || sub.StartsWith("me/"))
            {
                if (me == null) return "{\"error\":{\"message\":\"Invalid OAuth access token.\",\"type\":\"OAuthException\",\"code\":190}}";
                if (sub == "me")
                    return "{\"id\":" + Q(me.Id) + ",\"first_name\":" + Q(me.Name.Split(' ')[0]) + ",\"name\":" + Q(me.Name) + ",\"gender\":\"male\","
                        + "\"picture\":{\"data\":{\"is_silhouette\":false,\"url\":" + Q(PicBase + me.Id + ".png") + "}}}";
                // Friends are the other Facebook users who play; the invitable ones are those who do not, and the people of facebook.json who never signed in.
                bool players = sub == "me/friends";
                List<string[]> list = fbById.Values.Where(x => x != me && users.Any(u => u.FacebookId == x.Id) == players).Select(x => new[] { x.Id, x.Name }).ToList();
                if (sub == "me/invitable_friends")
                    list.AddRange(FacebookPeople.EnumerateArray().Select(x => new[] { x.GetProperty("id").GetString(), x.GetProperty("name").GetString() }).Where(x => !fbById.ContainsKey(x[0])));
                else if (sub != "me/friends") return "{\"id\":\"1\"}";
                // This stub gives every match in one page with fixed cursors, while the Graph API
                // pages the list with cursors of its own.
                return "{\"data\":[" + string.Join(",", list.Select(x => "{\"id\":" + Q(x[0]) + ",\"name\":" + Q(x[1])
                    + ",\"picture\":{\"data\":{\"is_silhouette\":false,\"url\":" + Q(PicBase + x[0] + ".png") + "}}}"))
                    + "],\"paging\":{\"cursors\":{\"before\":\"a\",\"after\":\"b\"}}}";
            }
            if (requests.TryGetValue(sub, out FbUser from))
                return "{\"id\":" + Q(sub) + ",\"from\":{\"id\":" + Q(from?.Id ?? "") + ",\"name\":" + Q(from?.Name ?? "") + "}}";
            return "{\"id\":\"1\"}";
        }
    }
}
