// The stand-in game server, store purchases: the purchase reply that credits a bundle's chips, and
// the record of the actions a player reports (ActionButton type and text).
using System.Collections.Generic;
using System.Linq;

namespace StandInServer
{
    public partial class GameServer
    {
        readonly Dictionary<long, List<string>> actions = new Dictionary<long, List<string>>();

        /// <summary>The actions the user with this id reported, oldest first, as "type:text" (e.g. "10:1").</summary>
        public List<string> ActionsOf(long userId)
        {
            lock (sync) return Kept(actions, userId);
        }

        void Report(User u, Dictionary<string, string> p)
        {
            Keep(actions, u, Get(p, "type") + ":" + Get(p, "str"));
        }

        /// <summary>Keeps a record line of the user (none without a user).</summary>
        static void Keep(Dictionary<long, List<string>> records, User u, string line)
        {
            if (u == null) return;
            if (!records.TryGetValue(u.Id, out List<string> a)) records[u.Id] = a = new List<string>();
            a.Add(line);
        }

        /// <summary>A copy of the user's record lines, oldest first.</summary>
        static List<string> Kept(Dictionary<long, List<string>> records, long userId)
        {
            return records.TryGetValue(userId, out List<string> a) ? a.ToList() : new List<string>();
        }

        /// <summary>A purchase the billing service confirmed: the bundle's chips are credited and the
        /// player's state answered; an unknown bundle or session changes nothing and answers UserCash 0.</summary>
        string Purchase(User u, Dictionary<string, string> p)
        {
            string[] b = BundleData.FirstOrDefault(x => x[0] == Get(p, "BundleID"));
            if (u == null || b == null) return "{\"UserCash\":\"0\"}";
            u.Cash += long.Parse(b[2]);
            return "{\"UserCash\":\"" + u.Cash + "\",\"CurrentLevelPoints\":\"" + u.LevelPoints + "\",\"PointsToTheNextLevel\":\"" + u.LevelNext
                + "\",\"LevelGame\":\"" + u.Level + "\",\"Stars\":\"" + u.Stars + "\",\"StarCurrentPoints\":\"" + u.StarPoints
                + "\",\"PointsToTheNextStar\":\"" + u.StarNext + "\"}";
        }
    }
}
