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
    }

    public partial class GameServer
    {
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
                for (int r = 0; r < 3; r++) for (int c = 0; c < 5; c++) t.Grid[r, c] = rnd.Next(1, 10);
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

        void RunTable(Table t)
        {
            while (true)
            {
                lock (sync)
                {
                    if (stopped || !t.Players.Any(p => p.Announced)) { t.Running = false; t.Betting = false; return; }
                    foreach (User p in t.Players) p.Bet = null;
                    t.Betting = true;
                    Broadcast(t, 28);
                }
                Thread.Sleep(BetTimeMs);
                lock (sync) { t.Betting = false; Spin(t); }
                Thread.Sleep(PauseMs);
            }
        }

        /// <summary>Deals a grid, pays the bet lines and sends 34, 14, 15 and each player's 33.</summary>
        void Spin(Table t)
        {
            int[,] g = new int[3, 5];
            for (int r = 0; r < 3; r++) for (int c = 0; c < 5; c++) g[r, c] = rnd.Next(1, 10);
            t.Grid = g;
            List<User> bettors = t.Players.Where(p => p.Bet != null).ToList();
            Dictionary<int, int> wins = new Dictionary<int, int>();
            List<string> winJson = new List<string>();
            foreach (int line in bettors.SelectMany(b => b.Bet).Distinct().OrderBy(l => l))
            {
                if (line < 1 || line > LineRows.Length) continue;
                int[] rows = LineRows[line - 1];
                int n = 1;
                while (n < 5 && g[rows[n], n] == g[rows[0], 0]) n++;
                if (n < 3) continue;
                wins[line] = n == 3 ? 5 : n == 4 ? 20 : 100;
                string photos = string.Join(",", Enumerable.Range(0, n).Select(c =>
                    "{\"NumberOfPhoto\":\"" + g[rows[c], c] + "\",\"Line\":\"" + rows[c] + "\",\"Cell\":\"" + c + "\"}"));
                winJson.Add("{\"Amount\":\"" + wins[line] + "\",\"LineNumber\":\"" + line + "\",\"MessageId\":\"0\",\"NameOfWining\":\"Simple Pic\",\"WinType\":\"1\",\"PhotoList\":[" + photos + "]}");
            }
            StringBuilder slots = new StringBuilder();
            foreach (User b in bettors)
            {
                int size = b.Bet.Where(wins.ContainsKey).Sum(l => wins[l]);
                long money = (long)size * BetLevel;
                b.Cash += money;
                slots.Append("<BetGroupSlot UserId=\"" + b.Id + "\" Lines=\"" + string.Join(" ", b.Bet) + "\" Jackpot=\"" + Jackpot + "\" WinSize=\"" + size
                    + "\" Stars=\"" + b.Stars + "\" Level=\"" + b.Level + "\" Amount=\"" + money + "\" JackpotBonos=\"0\" JackpotBonosStars=\"0\" JackpotBonosExperience=\"0\" />");
            }
            List<object> parts = new List<object> { 15, "[" + string.Join(",", winJson) + "]",
                bettors.Count == 0 ? "" : "<ArrayOfBetGroupSlot>" + slots + "</ArrayOfBetGroupSlot>", 0 };
            for (int k = 0; k < 15; k++) parts.Add(g[2 - k % 3, k / 3]);
            Broadcast(t, 34);
            Broadcast(t, 14);
            Broadcast(t, parts.ToArray());
            foreach (User p in t.Players)
            {
                p.Bet = null;
                if (p.Announced)
                    Send(p, 33, "{\"UserCash\":\"" + p.Cash + "\",\"PointsToTheNextLevel\":\"" + p.LevelNext + "\",\"CurrentLevelPoints\":\"" + p.LevelPoints
                        + "\",\"LevelGame\":\"" + p.Level + "\",\"Stars\":\"" + p.Stars + "\",\"PointsToTheNextStar\":\"" + p.StarNext + "\",\"StarCurrentPoints\":\"" + p.StarPoints + "\"}");
            }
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
            sb.Append("]},\"BetFree\":100,\"BetLevel\":" + BetLevel + ",\"BonosTurnTime\":15,\"CurrentState\":" + (t.Betting ? 0 : 8) + ",\"MaxPlayer\":" + MaxPlayer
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
