// The stand-in game server, the VIP plan: each star's benefits and the store bundle that upgrades a
// player to each star above his own, read from the data file stars.json that ships with the server.
using System;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace StandInServer
{
    public partial class GameServer
    {
        static readonly JsonElement StarPlan = JsonDocument.Parse(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "stars.json"))).RootElement;

        /// <summary>GetStarInfo: Star2..Star5, the bundle that upgrades to that star ("null" for the stars the player has), and the benefit rows.</summary>
        string StarInfo(User u)
        {
            string reply = "{";
            for (int star = 2; star <= 5; star++)
            {
                JsonElement up = StarPlan.GetProperty("Upgrades").EnumerateArray().FirstOrDefault(x => x.GetProperty("Star").GetInt32() == star);
                int b = up.ValueKind == JsonValueKind.Undefined ? -1 : Array.FindIndex(BundleData, x => x[0] == up.GetProperty("BundleID").GetString());
                reply += "\"Star" + star + "\":" + (star <= u.Stars || b < 0 ? "\"null\"" : BundleJson(BundleData[b], b).TrimEnd('}')
                    + ",\"StarPercent\":\"" + up.GetProperty("StarPercent").GetInt32() + "\",\"StarUp\":\"" + star + "\",\"Level\":\"" + star + "\"}") + ",";
            }
            return reply + "\"Star\":[" + string.Join(",", StarPlan.GetProperty("Benefits").EnumerateArray().Select(x => x.GetRawText())) + "]}";
        }
    }
}
