/*
 * Holds one user's client-side profile: user ID, Facebook ID, nickname, picture URL, cash, two
 * separate level numbers, leaderboard position and star progress. Each property reads and writes
 * its own backing field with no checks. WebUserGiftBO keeps a list of these next to its gifts.
 */
namespace AssemblyCSharp
{
    public class UserClientBO
    {
        /// <summary>
        /// Cash is a long, so balances beyond the int range fit.
        /// </summary>
        private long _UserCash;

        private int _LevelGame;

        /// <summary>
        /// Starts at -1, as do NumberLeader and Level, while UserCash and LevelGame start at 0.
        /// </summary>
        private long _UserID = -1L;

        /// <summary>
        /// FacebookID, Nickname and PictureUrl start as empty strings and stay non-null until a
        /// caller assigns null.
        /// </summary>
        private string _facebookID = string.Empty;

        private string _nickname = string.Empty;

        private string _PictureUrl = string.Empty;

        /// <summary>
        /// Star progress starts at star 1, with 1 point earned and 10 needed for the next level.
        /// UserGameBO and UserLevelInfoBO use the same defaults for their star fields.
        /// </summary>
        private int _Stars = 1;

        private long _StarCurrentLevelPoints = 1L;

        private long _StarPointsToTheNextLevel = 10L;

        private int _NumberLeader = -1;

        /// <summary>
        /// Separate from _LevelGame, so setting LevelGame leaves Level unchanged. In UserGameBO,
        /// LevelGame writes _Level instead.
        /// </summary>
        private int _Level = -1;

        public UserClientBO()
        {
        }

        public int LevelGame
        {
            get
            {
                return this._LevelGame;
            }
            set
            {
                this._LevelGame = value;
            }
        }

        public int Level
        {
            get
            {
                return this._Level;
            }
            set
            {
                this._Level = value;
            }
        }

        public int NumberLeader
        {
            get
            {
                return this._NumberLeader;
            }
            set
            {
                this._NumberLeader = value;
            }
        }

        public long StarPointsToTheNextLevel
        {
            get
            {
                return this._StarPointsToTheNextLevel;
            }
            set
            {
                this._StarPointsToTheNextLevel = value;
            }
        }

        public long StarCurrentLevelPoints
        {
            get
            {
                return this._StarCurrentLevelPoints;
            }
            set
            {
                this._StarCurrentLevelPoints = value;
            }
        }

        public int Stars
        {
            get
            {
                return this._Stars;
            }
            set
            {
                this._Stars = value;
            }
        }

        public string PictureUrl
        {
            get
            {
                return this._PictureUrl;
            }
            set
            {
                this._PictureUrl = value;
            }
        }

        public long UserID
        {
            get
            {
                return this._UserID;
            }
            set
            {
                this._UserID = value;
            }
        }

        public string Nickname
        {
            get
            {
                return this._nickname;
            }
            set
            {
                this._nickname = value;
            }
        }

        public long UserCash
        {
            get
            {
                return this._UserCash;
            }
            set
            {
                this._UserCash = value;
            }
        }

        public string FacebookID
        {
            get
            {
                return this._facebookID;
            }
            set
            {
                this._facebookID = value;
            }
        }
    }
}
