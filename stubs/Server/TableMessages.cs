// The stand-in game server, messages: a message for a player at a table is pushed on his socket (201);
// the message answers each player sent are kept.
using System.Collections.Generic;

namespace StandInServer
{
    public partial class GameServer
    {
        readonly Dictionary<long, List<string>> answers = new Dictionary<long, List<string>>();

        /// <summary>The user's answers to messages (responseMessage), as "MessageId:ActionButtonID", with ":msgBody" when it has one.</summary>
        public List<string> AnswersOf(long userId)
        {
            lock (sync) return Kept(answers, userId);
        }

        /// <summary>Keeps the user's answer to a message (responseMessage).</summary>
        void Answer(User u, Dictionary<string, string> p)
        {
            Keep(answers, u, Get(p, "MessageId") + ":" + Get(p, "ActionButtonID") + (string.IsNullOrEmpty(Get(p, "msgBody")) ? "" : ":" + Get(p, "msgBody")));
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
