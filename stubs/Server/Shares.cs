// The stand-in game server, shares: the reward for the Facebook ids a player sent a request to (WebShares).
using System.Collections.Generic;

namespace StandInServer
{
    public partial class GameServer
    {
        /// <summary>WebShares: a fixed reward (the gift amount) per id sent, credited to the sender and answered as a bare integer;
        /// a player at a table sees his new cash (33).</summary>
        string WebShares(User u, Dictionary<string, string> p)
        {
            long reward = GiftAmount * IdList(Get(p, "keyShare")).Count;
            u.Cash += reward;
            if (u.Table != null && u.Announced)
                Send(u, 33, "{\"UserCash\":\"" + u.Cash + "\",\"PointsToTheNextLevel\":\"" + u.LevelNext + "\",\"CurrentLevelPoints\":\"" + u.LevelPoints
                    + "\",\"LevelGame\":\"" + u.Level + "\",\"Stars\":\"" + u.Stars + "\",\"PointsToTheNextStar\":\"" + u.StarNext + "\",\"StarCurrentPoints\":\"" + u.StarPoints + "\"}");
            return reward.ToString();
        }
    }
}
