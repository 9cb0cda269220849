/*
 * Holds one player's game state: cash, level and star progress, the session Guid sent with each
 * bet, and gift timers. It also holds a block of integer thresholds that BetButton compares with
 * PlayerPrefs spin counters to hide tutorial pop-ups and fire analytics events. Every property is
 * a plain get/set over its field, with no validation or change notification, so values stay as the
 * caller last wrote them. Most integers start at -1. The star fields start at 1, 10 and 1, and
 * MaxLevel starts at 19.
 */
using System;
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public class UserGameBO
    {
        /// <summary>
        /// Star progress defaults to star 1, with 1 point earned and 10 needed for the next star.
        /// </summary>
        private int _Stars = 1;
        private long _PointsToTheNextStar = 10L;
        private long _StarCurrentPoints = 1L;
        /// <summary>
        /// RundTimeLift starts empty, unlike RundTime, which starts from a ten-minute span.
        /// </summary>
        private string _RundTimeLift = string.Empty;

        /// <summary>
        /// No initializer, so betLevel reads null until a list is assigned.
        /// </summary>
        private List<int> _betLevel;

        /// <summary>
        /// BetButton.SendBet places this Guid, through its ToString, into the Session parameter of
        /// every bettingRound request.
        /// </summary>
        private Guid _Session;

        private bool _isMessageCome;

        private long _UserId = -1L;

        /// <summary>
        /// Cash starts at -1, not 0, as do UserId, Level, CurrentLevelPoints, PointsToTheNextLevel
        /// and GameTypeID.
        /// </summary>
        private long _UserCash = -1L;

        private int _RundToBigGiftTime;

        /// <summary>
        /// Backs the LevelGame property; this class has no property named Level.
        /// </summary>
        private int _Level = -1;

        private long _CurrentLevelPoints = -1L;

        private long _PointsToTheNextLevel = -1L;

        /// <summary>
        /// IsGiftTime and isMessageCome start false, as default bools do.
        /// </summary>
        private bool _isGiftTime;

        private int _GameTypeID = -1;

        private int _MaxLevel = 19;

        /// <summary>
        /// TimeSpan.ToString on ten minutes gives "00:10:00", so the default is that string rather
        /// than a TimeSpan, and callers that need a span must parse it.
        /// </summary>
        private string _RundTime = new TimeSpan(0, 10, 0).ToString();

        /// <summary>
        /// Starts at 4, while RundToBigGiftTime starts at 0.
        /// </summary>
        private int _MagaRundToBigGiftTime = 4;

        /// <summary>
        /// Holds default(DateTime), which is DateTime.MinValue, until assigned.
        /// </summary>
        private DateTime _RundTimeLiftDate;

        /// <summary>
        /// Starts empty and stays non-null unless a caller assigns null.
        /// </summary>
        private string _MyShare = string.Empty;
        private int _Multiplier = -1;
        /// <summary>
        /// When Globals.Tototurial is not 1, BetButton.bet branches on this value. With no lines
        /// picked, 1 clears pressbetbuton and returns, and 2 or 3 trigger auto-select. Any other
        /// value, such as the default -1, matches none of these branches.
        /// </summary>
        private int _ToturialVersion = -1;
        private int _FinishToturial = -1;
        /// <summary>
        /// BetButton compares PopAboveSpin with the saved GeneralSpins count using &lt;=. It
        /// compares the three fields after it with the saved LongSpins count using ==. At the
        /// default -1, a counter read as 0 from a missing PlayerPrefs key passes none of these
        /// tests.
        /// </summary>
        private int _PopAboveSpin = -1;
        private int _PopAboveRandomSpin = -1;
        private int _PopAboveRandomAuto = -1;
        private int _PopSelectLinesSpin = -1;
        /// <summary>
        /// SendBet increments the saved counters first, then compares ShortSpinsAppflyer with
        /// ShortSpins and both MediumSpinsAppflyer and LongSpinsAppflyer with LongSpins. On an
        /// exact match it sends the named AppsFlyer and Facebook events at that count.
        /// </summary>
        private int _LongSpinsAppflyer = -1;
        private int _ShortSpinsAppflyer = -1;
        private int _MediumSpinsAppflyer = -1;
        private int _DayRetention = -1;
        private int _LevelOpen1 = -1;
        private int _LevelOpen2 = -1;
        private int _LevelOpen3 = -1;

        public long StarCurrentPoints
        {
            get
            {
                return this._StarCurrentPoints;
            }
            set
            {
                this._StarCurrentPoints = value;
            }
        }

        public string RundTimeLift
        {
            get
            {
                return this._RundTimeLift;
            }
            set
            {
                this._RundTimeLift = value;
            }
        }

        public DateTime RundTimeLiftDate
        {
            get
            {
                return this._RundTimeLiftDate;
            }
            set
            {
                this._RundTimeLiftDate = value;
            }
        }

        public string RundTime
        {
            get
            {
                return this._RundTime;
            }
            set
            {
                this._RundTime = value;
            }
        }

        public int MagaRundToBigGiftTime
        {
            get
            {
                return this._MagaRundToBigGiftTime;
            }
            set
            {
                this._MagaRundToBigGiftTime = value;
            }
        }

        public int RundToBigGiftTime
        {
            get
            {
                return this._RundToBigGiftTime;
            }
            set
            {
                this._RundToBigGiftTime = value;
            }
        }

        public bool IsGiftTime
        {
            get
            {
                return this._isGiftTime;
            }
            set
            {
                this._isGiftTime = value;
            }
        }

        public string MyShare
        {
            get
            {
                return this._MyShare;
            }
            set
            {
                this._MyShare = value;
            }
        }

        public int MaxLevel
        {
            get
            {
                return this._MaxLevel;
            }
            set
            {
                this._MaxLevel = value;
            }
        }

        /// <summary>
        /// Returns the stored list itself, so changes made through the returned reference are seen
        /// by every holder of this object.
        /// </summary>
        public List<int> betLevel
        {
            get
            {
                return this._betLevel;
            }
            set
            {
                this._betLevel = value;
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

        public bool isMessageCome
        {
            get
            {
                return this._isMessageCome;
            }
            set
            {
                this._isMessageCome = value;
            }
        }

        public Guid Session
        {
            get
            {
                return this._Session;
            }
            set
            {
                this._Session = value;
            }
        }

        public long PointsToTheNextStar
        {
            get
            {
                return this._PointsToTheNextStar;
            }
            set
            {
                this._PointsToTheNextStar = value;
            }
        }

        public long PointsToTheNextLevel
        {
            get
            {
                return this._PointsToTheNextLevel;
            }
            set
            {
                this._PointsToTheNextLevel = value;
            }
        }

        public long CurrentLevelPoints
        {
            get
            {
                return this._CurrentLevelPoints;
            }
            set
            {
                this._CurrentLevelPoints = value;
            }
        }

        /// <summary>
        /// Reads and writes _Level, so LevelGame is the only way to reach that field.
        /// </summary>
        public int LevelGame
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

        public long UserId
        {
            get
            {
                return this._UserId;
            }
            set
            {
                this._UserId = value;
            }
        }

        public int GameTypeID
        {
            get
            {
                return this._GameTypeID;
            }
            set
            {
                this._GameTypeID = value;
            }
        }

        public int Multiplier
        {
            get
            {
                return this._Multiplier;
            }
            set
            {
                this._Multiplier = value;
            }
        }

        public int ToturialVersion
        {
            get
            {
                return this._ToturialVersion;
            }
            set
            {
                this._ToturialVersion = value;
            }
        }

        public int FinishToturial
        {
            get
            {
                return this._FinishToturial;
            }
            set
            {
                this._FinishToturial = value;
            }
        }

        public int PopAboveSpin
        {
            get
            {
                return this._PopAboveSpin;
            }
            set
            {
                this._PopAboveSpin = value;
            }
        }

        public int PopAboveRandomSpin
        {
            get
            {
                return this._PopAboveRandomSpin;
            }
            set
            {
                this._PopAboveRandomSpin = value;
            }
        }

        public int PopAboveRandomAuto {
            get {
                return this._PopAboveRandomAuto;
            }
            set {
                this._PopAboveRandomAuto = value;
            }
        }

        public int PopSelectLinesSpin
        {
            get
            {
                return this._PopSelectLinesSpin;
            }
            set
            {
                this._PopSelectLinesSpin = value;
            }
        }

        public int LongSpinsAppflyer
        {
            get
            {
                return this._LongSpinsAppflyer;
            }
            set
            {
                this._LongSpinsAppflyer = value;
            }
        }

        public int ShortSpinsAppflyer
        {
            get
            {
                return this._ShortSpinsAppflyer;
            }
            set
            {
                this._ShortSpinsAppflyer = value;
            }
        }

        public int MediumSpinsAppflyer
        {
            get
            {
                return this._MediumSpinsAppflyer;
            }
            set
            {
                this._MediumSpinsAppflyer = value;
            }
        }

        public int DayRetention
        {
            get
            {
                return this._DayRetention;
            }
            set
            {
                this._DayRetention = value;
            }
        }

        public int LevelOpen1
        {
            get
            {
                return this._LevelOpen1;
            }
            set
            {
                this._LevelOpen1 = value;
            }
        }

        public int LevelOpen2
        {
            get
            {
                return this._LevelOpen2;
            }
            set
            {
                this._LevelOpen2 = value;
            }
        }

        public int LevelOpen3
        {
            get
            {
                return this._LevelOpen3;
            }
            set
            {
                this._LevelOpen3 = value;
            }
        }
    }
}
