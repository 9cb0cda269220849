// The stand-in game server, shares: the reward for the Facebook ids a player sent a request to (WebShares).
using System.Collections.Generic;

namespace StandInServer
{
    public partial class GameServer
    {
        /// <summary>WebShares: a fixed reward (the gift amount) per id sent, credited to the sender; answered as a bare integer.</summary>
        string WebShares(User u, Dictionary<string, string> p)
        {
            long reward = GiftAmount * IdList(Get(p, "keyShare")).Count;
            u.Cash += reward;
            return reward.ToString();
        }
    }
}
