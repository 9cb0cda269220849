// The stand-in game server, the tutorial: a new player's first messages hold a Tutorial message
// (messageType 3), which makes the lobby offer the tutorial; getUserGameInfo names its version.
namespace StandInServer
{
    public partial class GameServer
    {
        /// <summary>Whether new players get the Tutorial message (on, as for a first-time player).</summary>
        public bool Tutorial { get; set; } = true;

        /// <summary>The tutorial the client plays (ToturialVersion): 1, the player picks his lines where the hand points; 2 or 3, he gets random lines.</summary>
        public int TutorialVersion { get; set; } = 1;

        void QueueTutorial(User u)
        {
            if (Tutorial)
                u.Messages.Add("{\"MessageID\":\"0\",\"messageType\":\"3\",\"Group\":\"0\",\"MessageTitle\":\"Tutorial\",\"MessageBody\":\"\",\"Picture\":\"" + PicBase
                    + "tutorial.png\",\"UserIDFrom\":\"0\",\"UserIDTo\":\"" + u.Id + "\",\"Action\":[]}");
        }
    }
}
