// The stand-in game server, shares: WebShares pays a fixed reward for each id the player shared with.
using System.Collections.Generic;

namespace StandInServer
{
    public partial class GameServer
    {
        /// <summary>Coins for each id a share was sent to.</summary>
        public const long ShareReward = 100;

        /// <summary>Credits the reward for the ids in keyShare and answers it; a player at a table sees his new cash (33).</summary>
        string WebShares(User u, Dictionary<string, string> p)
        {
            long reward = IdList(Get(p, "keyShare")).Count * ShareReward;
            u.Cash += reward;
            if (u.Table != null && u.Announced)
                Send(u, 33, "{\"UserCash\":\"" + u.Cash + "\",\"PointsToTheNextLevel\":\"" + u.LevelNext + "\",\"CurrentLevelPoints\":\"" + u.LevelPoints
                    + "\",\"LevelGame\":\"" + u.Level + "\",\"Stars\":\"" + u.Stars + "\",\"PointsToTheNextStar\":\"" + u.StarNext + "\",\"StarCurrentPoints\":\"" + u.StarPoints + "\"}");
            return reward.ToString();
        }
    }
}
