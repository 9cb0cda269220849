// The stand-in game server, messages: a message for a player at a table is pushed on his socket (201);
// the action buttons and message answers each player sent are kept.
using System.Collections.Generic;
using System.Linq;

namespace StandInServer
{
    public partial class GameServer
    {
        readonly Dictionary<long, List<string>> actions = new Dictionary<long, List<string>>();
        readonly Dictionary<long, List<string>> answers = new Dictionary<long, List<string>>();

        /// <summary>The ActionButton calls of the user, as "type:str".</summary>
        public List<string> ActionsOf(long userId)
        {
            lock (sync) return actions.TryGetValue(userId, out List<string> l) ? l.ToList() : new List<string>();
        }

        /// <summary>The user's answers to messages (responseMessage), as "MessageId:ActionButtonID".</summary>
        public List<string> AnswersOf(long userId)
        {
            lock (sync) return answers.TryGetValue(userId, out List<string> l) ? l.ToList() : new List<string>();
        }

        static void Keep(Dictionary<long, List<string>> into, User u, string what)
        {
            if (!into.ContainsKey(u.Id)) into[u.Id] = new List<string>();
            into[u.Id].Add(what);
        }

        /// <summary>True when the server holds messages for this action.</summary>
        string ActionButton(User u, Dictionary<string, string> p)
        {
            if (u == null) return "False";
            Keep(actions, u, Get(p, "type") + ":" + Get(p, "str"));
            return u.Messages.Count > 0 ? "True" : "False";
        }

        string ResponseMessage(User u, Dictionary<string, string> p)
        {
            if (u != null) Keep(answers, u, Get(p, "MessageId") + ":" + Get(p, "ActionButtonID"));
            return "0";
        }

        /// <summary>Pushes the message to a player seated at a table; false when he is not at one.</summary>
        bool PushMessage(User u, string messageJson)
        {
            if (u.Table == null || !u.Announced || u.Conn == null) return false;
            Send(u, 201, "[" + messageJson + "]");
            return true;
        }
    }
}
