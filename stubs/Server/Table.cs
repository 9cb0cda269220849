// The stand-in game server (a plain stand-in, not the real server): tables, the push socket and the round loop.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace StandInServer
{
    /// <summary>One socket connection; the client only reads from it.</summary>
    class Conn
    {
        public readonly int Id;
        public readonly TcpClient Tcp;
        public User User;
        readonly NetworkStream stream;
        readonly object writeLock = new object();

        public Conn(int id, TcpClient tcp) { Id = id; Tcp = tcp; stream = tcp.GetStream(); }

        /// <summary>Sends one message: type, then "datasep" + each part, then "ENDMSG" (ASCII).</summary>
        public void Send(params object[] parts)
        {
            byte[] b = Encoding.ASCII.GetBytes(string.Join("datasep", parts) + "ENDMSG");
            lock (writeLock)
            {
                try { stream.Write(b, 0, b.Length); } catch { }
            }
        }
    }

    /// <summary>The one table of a level.</summary>
    class Table
    {
        public int Level;
        public int[,] Grid = new int[3, 5];  // [row, reel], row 0 = top
        public List<User> Players = new List<User>();
        public bool Running, Betting;
        /// <summary>The bonus round: each player's amounts (19), and what BonusRound credited him.</summary>
        public Dictionary<User, long[]> Bonos = new Dictionary<User, long[]>();
        public Dictionary<User, long> BonusWon = new Dictionary<User, long>();
    }

    public partial class GameServer
    {
        /// <summary>Time the client takes to show a spin: before each free spin and before the bonus round.</summary>
        public int ShowMs { get; set; } = 8000;
        /// <summary>How long the bonus round waits for the players' BonusRound.</summary>
        public int BonusTimeMs { get; set; } = 30000;

        /// <summary>Free spins pay BetFree times a round's line win; symbols 10 scatter, 11 bonus, 12 wild.</summary>
        const int BetFree = 2, Scatter = 10, BonusPic = 11, Wild = 12;

        /// <summary>Row the payline crosses on each reel, lines 1..9 (the same table as src/WinLines.cs).</summary>
        static readonly int[][] LineRows = {
            new[] { 0, 0, 0, 0, 0 }, new[] { 1, 1, 1, 1, 1 }, new[] { 2, 2, 2, 2, 2 }, new[] { 1, 2, 2, 2, 1 }, new[] { 1, 0, 0, 0, 1 },
            new[] { 0, 1, 2, 1, 0 }, new[] { 2, 1, 0, 1, 2 }, new[] { 0, 1, 0, 1, 0 }, new[] { 2, 1, 2, 1, 2 } };

        void ServeSocket(TcpClient tcp)
        {
            Conn c;
            lock (sync) { c = new Conn(++nextSocketId, tcp); conns[c.Id] = c; }
            c.Send(200, c.Id);
            byte[] b = new byte[1024];
            try { while (tcp.GetStream().Read(b, 0, b.Length) > 0) { } } catch { }
            lock (sync)
            {
                conns.Remove(c.Id);
                if (c.User != null && c.User.Conn == c) { Leave(c.User); c.User.Conn = null; }
            }
            tcp.Close();
        }

        Table TableFor(int level)
        {
            if (!tables.TryGetValue(level, out Table t))
            {
                t = new Table { Level = level };
                t.Grid = Deal();
                tables[level] = t;
            }
            return t;
        }

        static void Send(User u, params object[] parts) { u.Conn?.Send(parts); }

        void Broadcast(Table t, params object[] parts) { foreach (User p in t.Players) if (p.Announced) Send(p, parts); }

        /// <summary>Seats the user at the table (leaving any seat first) and answers T, or null when full.</summary>
        string Join(User u, Table t)
        {
            Leave(u);
            if (t.Players.Count >= MaxPlayer) return "null";
            int seat = 0;
            while (t.Players.Any(p => p.Seat == seat)) seat++;
            u.Table = t; u.Seat = seat; u.Bet = null; u.Announced = false;
            int joinId = ++u.JoinId;
            t.Players.Add(u);
            Background(() =>
            {
                Thread.Sleep(JoinDelayMs);
                lock (sync)
                {
                    if (stopped || u.Table != t || u.JoinId != joinId) return;
                    u.Announced = true;
                    Send(u, 3, Roster(t.Players.Where(p => p.Announced)));
                    foreach (User o in t.Players) if (o != u && o.Announced) Send(o, 2, 0, Roster(new[] { u }));
                    foreach (string m in u.TableMessages) QueueMessage(u.Id, m);
                    u.TableMessages.Clear();
                    if (!t.Running) { t.Running = true; Background(() => RunTable(t)); }
                }
            });
            return TableJson(t);
        }

        void Leave(User u)
        {
            Table t = u.Table;
            if (t == null) return;
            t.Players.Remove(u);
            if (u.Announced) Broadcast(t, 13, u.Id);
            u.Table = null; u.Seat = -1; u.Bet = null; u.Announced = false;
        }

        string Bet(User u, string lines)
        {
            Table t = u.Table;
            if (t == null || !t.Betting || u.Bet != null) return "0";
            List<int> bet = new List<int>();
            foreach (string s in lines.Split('A')) if (int.TryParse(s, out int l) && !bet.Contains(l)) bet.Add(l);
            if (bet.Count == 0) return "0";
            long cost = bet.Count * BetLevel;
            if (u.Cash < cost) { Send(u, 31); return "0"; }
            u.Cash -= cost;
            u.Bet = bet;
            Broadcast(t, new object[] { 25, u.Id, Jackpot }.Concat(bet.Cast<object>()).ToArray());
            return "true";
        }

        /// <summary>One round after another while someone is seated: betting, the spin, the free spins and the bonus round it won, each player's 33.</summary>
        void RunTable(Table t)
        {
            while (true)
            {
                int betTime;
                lock (sync)
                {
                    if (stopped || !t.Players.Any(p => p.Announced)) { t.Running = false; t.Betting = false; return; }
                    foreach (User p in t.Players) p.Bet = null;
                    t.Betting = true;
                    betTime = BetTimeMs;
                    Broadcast(t, 28);
                }
                Thread.Sleep(betTime);
                int freeSpins;
                List<User> bonus;
                lock (sync) { t.Betting = false; Spin(t, out freeSpins, out bonus); }
                for (int left = freeSpins - 1; left >= 0; left--)
                {
                    Thread.Sleep(ShowMs);
                    lock (sync) SpinFree(t, left);
                }
                if (bonus.Count > 0)
                {
                    Thread.Sleep(ShowMs);
                    lock (sync) StartBonus(t, bonus);
                    for (int waited = 0; waited < BonusTimeMs; waited += 100)
                    {
                        lock (sync) if (stopped || bonus.All(b => t.BonusWon.ContainsKey(b) || b.Table != t)) break;
                        Thread.Sleep(100);
                    }
                    lock (sync) EndBonus(t, bonus);
                }
                lock (sync) foreach (User p in t.Players) if (p.Announced) SendUserInfo(p);
                Thread.Sleep(PauseMs);
            }
        }

        /// <summary>A grid of the machine's symbols 1 to 12, each as likely (10 scatter, 11 bonus, 12 wild); row 0 = top.</summary>
        int[,] Deal()
        {
            int[,] g = new int[3, 5];
            for (int r = 0; r < 3; r++) for (int c = 0; c < 5; c++) g[r, c] = rnd.Next(1, 13);
            return g;
        }

        /// <summary>The wins of the bet lines on the grid, by the line rule of src/WinLines.cs: a run of one symbol from the first reel,
        /// three or more long, wild standing for any line symbol, pays 5, 20 or 100; three or more bonus symbols on the line (wild
        /// standing in) win the bonus round, outside free spins. Each pay goes to pay[line], each bonus line to bonusLines.</summary>
        List<string> LineWins(int[,] g, IEnumerable<int> lines, Dictionary<int, int> pay, List<int> bonusLines)
        {
            List<string> json = new List<string>();
            foreach (int line in lines.Distinct().OrderBy(l => l))
            {
                if (line < 1 || line > LineRows.Length) continue;
                int[] rows = LineRows[line - 1];
                int[] cells = Enumerable.Range(0, 5).Select(c => g[rows[c], c]).ToArray();
                if (bonusLines != null && cells.Contains(BonusPic) && cells.Count(s => s == BonusPic || s == Wild) >= 3)
                {
                    bonusLines.Add(line);
                    json.Add(WinJson(0, line, "Bonus", 3, g, Enumerable.Range(0, 5).Where(c => cells[c] == BonusPic || cells[c] == Wild).Select(c => new[] { rows[c], c })));
                    continue;
                }
                int symbol = Wild, n = 0;
                while (n < 5 && (cells[n] == Wild || cells[n] < Scatter && (symbol == Wild || cells[n] == symbol)))
                {
                    if (cells[n] != Wild) symbol = cells[n];
                    n++;
                }
                if (n < 3) continue;
                pay[line] = n == 3 ? 5 : n == 4 ? 20 : 100;
                json.Add(WinJson(pay[line], line, "Simple Pic", 1, g, Enumerable.Range(0, n).Select(c => new[] { rows[c], c })));
            }
            return json;
        }

        static string WinJson(int amount, int line, string name, int type, int[,] g, IEnumerable<int[]> cells)
        {
            return "{\"Amount\":\"" + amount + "\",\"LineNumber\":\"" + line + "\",\"MessageId\":\"0\",\"NameOfWining\":\"" + name + "\",\"WinType\":\"" + type
                + "\",\"PhotoList\":[" + string.Join(",", cells.Select(rc => "{\"NumberOfPhoto\":\"" + g[rc[0], rc[1]] + "\",\"Line\":\"" + rc[0] + "\",\"Cell\":\"" + rc[1] + "\"}")) + "]}";
        }

        static long Size(User b, Dictionary<int, int> wins) { return b.Bet.Where(wins.ContainsKey).Sum(l => wins[l]); }

        /// <summary>Pays each bettor his lines' wins times the factor; their slots for 15 and 17.</summary>
        static string Pay(List<User> bettors, Dictionary<int, int> wins, long factor)
        {
            foreach (User b in bettors) b.Cash += Size(b, wins) * factor;
            return Slots(bettors, b => Size(b, wins), b => Size(b, wins) * factor);
        }

        /// <summary>A slot list (15, 17, 20); empty for no players.</summary>
        static string Slots(List<User> players, Func<User, long> size, Func<User, long> amount)
        {
            if (players.Count == 0) return "";
            return "<ArrayOfBetGroupSlot>" + string.Concat(players.Select(b => "<BetGroupSlot UserId=\"" + b.Id + "\" Lines=\"" + string.Join(" ", b.Bet)
                + "\" Jackpot=\"" + Jackpot + "\" WinSize=\"" + size(b) + "\" Stars=\"" + b.Stars + "\" Level=\"" + b.Level + "\" Amount=\"" + amount(b)
                + "\" JackpotBonos=\"0\" JackpotBonosStars=\"0\" JackpotBonosExperience=\"0\" />")) + "</ArrayOfBetGroupSlot>";
        }

        static List<object> Grid(List<object> parts, int[,] g)
        {
            for (int k = 0; k < 15; k++) parts.Add(g[2 - k % 3, k / 3]);
            return parts;
        }

        /// <summary>Bettors still at the table.</summary>
        static List<User> Bettors(Table t) { return t.Players.Where(p => p.Bet != null).ToList(); }

        /// <summary>Deals a grid, pays the bet lines and sends 34, 14 and 15. Three or more scatters anywhere win the bettors as many
        /// free spins (a Scatered win on line -1); the bettors of a bonus line play the bonus round.</summary>
        void Spin(Table t, out int freeSpins, out List<User> bonus)
        {
            int[,] g = Deal();
            t.Grid = g;
            List<User> bettors = Bettors(t);
            Dictionary<int, int> wins = new Dictionary<int, int>();
            List<int> bonusLines = new List<int>();
            List<string> winJson = LineWins(g, bettors.SelectMany(b => b.Bet), wins, bonusLines);
            List<int[]> scatters = new List<int[]>();
            for (int r = 0; r < 3; r++) for (int c = 0; c < 5; c++) if (g[r, c] == Scatter) scatters.Add(new[] { r, c });
            freeSpins = bettors.Count > 0 && scatters.Count >= 3 ? scatters.Count : 0;
            if (freeSpins > 0) winJson.Add(WinJson(freeSpins, -1, "Scatered", 2, g, scatters));
            bonus = bettors.Where(b => b.Bet.Intersect(bonusLines).Any()).ToList();
            string slots = Pay(bettors, wins, BetLevel);
            Broadcast(t, 34);
            Broadcast(t, 14);
            Broadcast(t, Grid(new List<object> { 15, "[" + string.Join(",", winJson) + "]", slots, freeSpins }, g).ToArray());
        }

        /// <summary>One free spin for the bettors of the round: their lines pay BetFree times; 16 (spins left after this one), then 17.</summary>
        void SpinFree(Table t, int left)
        {
            int[,] g = Deal();
            t.Grid = g;
            List<User> bettors = Bettors(t);
            Dictionary<int, int> wins = new Dictionary<int, int>();
            List<string> winJson = LineWins(g, bettors.SelectMany(b => b.Bet), wins, null);
            string slots = Pay(bettors, wins, (long)BetLevel * BetFree);
            Broadcast(t, Grid(new List<object> { 16, "[" + string.Join(",", winJson) + "]", left }, g).ToArray());
            Broadcast(t, 17, slots);
        }

        /// <summary>Sends each bonus player his 19: two to five amounts, then the zero that ends the round.</summary>
        void StartBonus(Table t, List<User> bonus)
        {
            t.Bonos.Clear();
            t.BonusWon.Clear();
            foreach (User b in bonus)
            {
                long[] amounts = Enumerable.Range(0, rnd.Next(2, 6)).Select(i => 50L * rnd.Next(1, 11)).Concat(new[] { 0L }).ToArray();
                t.Bonos[b] = amounts;
                Send(b, 19, "<ArrayOfBonos>" + string.Concat(amounts.Select((a, i) => "<Bonos ID=\"" + (i + 1) + "\" Amount=\"" + a + "\" />")) + "</ArrayOfBonos>");
            }
        }

        /// <summary>Op=BonusRound: credits the amounts up to the last one the player revealed (id; -1 for none), once a round.</summary>
        string BonusRound(User u, string id)
        {
            Table t = u.Table;
            if (t == null || !t.Bonos.TryGetValue(u, out long[] amounts) || t.BonusWon.ContainsKey(u)) return "0";
            int.TryParse(id, out int last);
            long won = amounts.Take(Math.Max(0, Math.Min(last, amounts.Length))).Sum();
            u.Cash += won;
            t.BonusWon[u] = won;
            return "true";
        }

        /// <summary>The bonus round is over (each player answered, or the time ran out): 20 with each player's win, then 22.</summary>
        void EndBonus(Table t, List<User> bonus)
        {
            List<User> players = bonus.Where(b => b.Table == t && b.Bet != null).ToList();
            Func<User, long> won = b => t.BonusWon.TryGetValue(b, out long w) ? w : 0;
            string slots = Slots(players, won, won);
            Broadcast(t, 20, slots);
            Broadcast(t, 22);
            t.Bonos.Clear();
        }

        void SendUserInfo(User p)
        {
            Send(p, 33, "{\"UserCash\":\"" + p.Cash + "\",\"PointsToTheNextLevel\":\"" + p.LevelNext + "\",\"CurrentLevelPoints\":\"" + p.LevelPoints
                + "\",\"LevelGame\":\"" + p.Level + "\",\"Stars\":\"" + p.Stars + "\",\"PointsToTheNextStar\":\"" + p.StarNext + "\",\"StarCurrentPoints\":\"" + p.StarPoints + "\"}");
        }

        string Roster(IEnumerable<User> players)
        {
            return "<ArrayOfPlayer>" + string.Concat(players.Select(p => "<Player Location=\"" + p.Seat + "\" UserID=\"" + p.Id + "\" UserName=\"" + X(p.Name)
                + "\" PictureUrl=\"" + X(Pic(p)) + "\" FacebookID=\"" + X(p.FacebookId) + "\" TotalCash=\"" + p.Cash + "\" TotalBet=\"0\" Stars=\"" + p.Stars
                + "\" StarCurrentPoints=\"" + p.StarPoints + "\" PointsToTheNextStar=\"" + p.StarNext + "\" />")) + "</ArrayOfPlayer>";
        }

        /// <summary>An XML attribute value, kept ASCII (other characters as character references).</summary>
        static string X(string s)
        {
            StringBuilder sb = new StringBuilder();
            foreach (char ch in s ?? "")
            {
                if (ch == '&') sb.Append("&amp;");
                else if (ch == '<') sb.Append("&lt;");
                else if (ch == '>') sb.Append("&gt;");
                else if (ch == '"') sb.Append("&quot;");
                else if (ch < 32) sb.Append(' ');
                else if (ch > 126) sb.Append("&#").Append((int)ch).Append(';');
                else sb.Append(ch);
            }
            return sb.ToString();
        }

        string TableJson(Table t)
        {
            StringBuilder sb = new StringBuilder("{\"Cell\":5,\"Lines\":3,\"BeginMatrix\":{\"_line\":[");
            for (int r = 0; r < 3; r++)
                sb.Append(r > 0 ? "," : "").Append("{\"_line\":[").Append(string.Join(",", Enumerable.Range(0, 5).Select(c => t.Grid[r, c]))).Append("]}");
            sb.Append("]},\"BetFree\":" + BetFree + ",\"BetLevel\":" + BetLevel + ",\"BonosTurnTime\":15,\"CurrentState\":" + (t.Betting ? 0 : 8) + ",\"MaxPlayer\":" + MaxPlayer
                + ",\"NumberLineBet\":4,\"NumberOfPictures\":14,\"NumberOfPossibleLines\":" + LineRows.Length + ",\"TurnTime\":" + Math.Max(1, (BetTimeMs + 999) / 1000)
                + ",\"TurnTimeBuffuer\":5,\"Jackpot\":" + Jackpot + ",\"JackpotBuyIn\":100,\"PercentBetToHome\":0,\"PercentJackpotToHome\":0,\"GroupSlotId\":\"" + t.Level
                + "\",\"Level\":" + t.Level + ",\"ExceptionId\":0,\"Exp\":\"\",\"Player\":[");
            sb.Append(string.Join(",", t.Players.Select(p => "{\"UserID\":\"" + p.Id + "\",\"UserName\":" + Q(p.Name) + ",\"FacebookID\":" + Q(p.FacebookId)
                + ",\"PictureUrl\":" + Q(Pic(p)) + ",\"Location\":" + p.Seat + ",\"Stars\":" + p.Stars + ",\"StarCurrentPoints\":\"" + p.StarPoints
                + "\",\"PointsToTheNextStar\":\"" + p.StarNext + "\",\"TotalCash\":\"" + p.Cash + "\",\"BetLines\":[]}")));
            return sb.Append("]}").ToString();
        }
    }
}
