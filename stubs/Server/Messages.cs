// The stand-in game server, messages and the time bonus: each player's message list and table messages (from the data file
// messages.json that ships with the server), their hand-out and answers; the time-bonus gift.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;

namespace StandInServer
{
    public partial class GameServer
    {
        const long TimeBonusAmount = 1000, MegaBonusAmount = 10000;
        const int MegaBonusRounds = 5;
        /// <summary>The time bonus of a new player is due this long after his first lobby.</summary>
        public TimeSpan FirstBonusTime { get; set; } = TimeSpan.FromMinutes(10);
        /// <summary>After a collect, the next time bonus is due this long after (RundTime).</summary>
        public TimeSpan BonusTime { get; set; } = TimeSpan.FromHours(4);
        /// <summary>Message types the lobby only reads (Tutorial, LoginCount, FirstTimeLoginPopUp): it never answers them.</summary>
        static readonly long[] ReadOnlyTypes = { 3, 4, 10 };
        static readonly JsonObject MessageData = LoadMessageData();
        long nextMessageId;

        static JsonObject LoadMessageData()
        {
            string path = Path.Combine(AppContext.BaseDirectory, "messages.json");
            return File.Exists(path) ? (JsonObject)JsonNode.Parse(File.ReadAllText(path)) : new JsonObject();
        }

        /// <summary>A new player named in the data file (by device id or Facebook id) gets its messages, and its table messages for his first seat.</summary>
        void GiveMessages(User u)
        {
            if (!(MessageData["players"] is JsonArray players) || !players.Any(x => Text(x) == u.Udid || Text(x) == u.FacebookId && u.FacebookId != "")) return;
            foreach (JsonNode m in ((JsonArray)MessageData["messages"]).Concat((JsonArray)MessageData["tableMessages"]))
            {
                JsonObject copy = (JsonObject)m.DeepClone();
                copy["MessageID"] = (++nextMessageId).ToString();
                copy["UserIDFrom"] = "0";
                copy["UserIDTo"] = u.Id.ToString();
                (m.Parent == MessageData["messages"] ? u.Messages : u.TableMessages).Add(copy.ToJsonString());
            }
        }

        /// <summary>At a new login the messages handed out but never answered wait again.</summary>
        void Requeue(User u)
        {
            u.Messages.InsertRange(0, u.Unanswered);
            u.Unanswered.Clear();
        }

        /// <summary>The time left to the time bonus, in whole seconds rounded up, so that the client's count never ends first.</summary>
        string BonusLeft(User u)
        {
            if (u.BonusAt == default(DateTime)) u.BonusAt = DateTime.Now + FirstBonusTime;
            double left = Math.Max(0, Math.Ceiling((u.BonusAt - DateTime.Now).TotalSeconds));
            return TimeSpan.FromSeconds(left).ToString();
        }

        /// <summary>The message operations; null when the operation is not one of them. GetMessages hands out the waiting
        /// messages; those the lobby shows stay the player's until responseMessage answers them.</summary>
        string Messages(string op, User u, Dictionary<string, string> p)
        {
            switch (op)
            {
                case "GetMessages":
                    string m = "[" + string.Join(",", u.Messages) + "]";
                    u.Unanswered.AddRange(u.Messages.Where(x => !ReadOnlyTypes.Contains(Field(x, "messageType"))));
                    u.Messages.Clear();
                    return m;
                case "responseMessage":
                    string id = Get(p, "MessageId"), button = Get(p, "ActionButtonID");
                    string json = u.Unanswered.Concat(u.Messages).FirstOrDefault(x => Field(x, "MessageID").ToString() == id);
                    if (json == null) return "0";
                    u.Unanswered.Remove(json);
                    u.Messages.Remove(json);
                    JsonNode action = (JsonNode.Parse(json)["Action"] as JsonArray)?.FirstOrDefault(a => Text(a["ActionButtonID"]) == button);
                    // Answered with an ApplyGift button: a server gift of the amount its Action holds; the answer is that gift's id,
                    // which the client then applies.
                    if (action != null && Text(action["Actiontype"]) == "25" && long.TryParse(Text(action["Action"]), out long amount))
                        return GiveGift(null, u, amount, 0).Id.ToString();
                    return "0";
            }
            return null;
        }

        /// <summary>Collect of the time bonus: when it is due, a time-bonus gift (and every MegaBonusRounds-th time a mega gift),
        /// and the timer starts again; "0" before.</summary>
        string SetBonusTime(User u)
        {
            BonusLeft(u);
            if (u.BonusAt > DateTime.Now) return "0";
            u.BonusAt = DateTime.Now + BonusTime;
            Gift bonus = GiveGift(null, u, TimeBonusAmount, 0);
            long mega = -1;
            if (++u.BonusRounds >= MegaBonusRounds)
            {
                u.BonusRounds = 0;
                mega = GiveGift(null, u, MegaBonusAmount, 0).Id;
            }
            return "{\"UserID\":\"0\",\"GiftUserId\":\"" + bonus.Id + "\",\"GiftID\":\"0\",\"GiftType\":\"1\",\"isGiftBack\":false,\"Description\":\"\","
                + "\"Nickname\":\"\",\"PicUrl\":\"\",\"UserPictureUrl\":\"\",\"MegaBonusGiftUserID\":\"" + mega + "\"}";
        }

        /// <summary>A string or number value as its text (SimpleJSON reads both alike); null when missing.</summary>
        static string Text(JsonNode n) { return n == null ? null : n.ToString(); }

        /// <summary>A numeric field of a message (an M JSON object); 0 when missing or not a number.</summary>
        static long Field(string json, string name)
        {
            long.TryParse(Text(JsonNode.Parse(json)[name]), out long v);
            return v;
        }
    }
}
