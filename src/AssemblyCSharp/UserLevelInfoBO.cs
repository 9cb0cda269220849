/*
 * Carries a player's level and star progress, cash and allowed bet levels, plus Ftp, Ftp_First,
 * Acc and Acc_Count values, all as plain get/set properties with no checks. Unlike UserGameBO, the
 * level and level points start at 0 instead of -1. The star fields share its defaults: star 1,
 * with 1 of 10 points.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
    public class UserLevelInfoBO
    {
        private int _LevelGame;

        /// <summary>
        /// Points are longs, so totals above the int range fit.
        /// </summary>
        private long _CurrentLevelPoints;

        private long _PointsToTheNextLevel;
        private int _Stars = 1;
        private long _StarCurrentPoints = 1L;
        private long _PointsToTheNextStar = 10L;
        /// <summary>
        /// Ftp and Ftp_First are strings that start as "0", not empty or null, so a string compare
        /// with "0" holds until they are set.
        /// </summary>
        private string _Ftp = "0";

        /// <summary>
        /// Cash is a long starting at 0.
        /// </summary>
        private long _UserCash;

        /// <summary>
        /// BetLivel reads null until a list is assigned. Its getter returns the list by reference,
        /// so edits made through it change this object's list.
        /// </summary>
        private List<int> _betLivel;
        /// <summary>
        /// Acc_Count starts at 0 and Acc at 0.0f, and this class keeps them as independent values.
        /// </summary>
        private int _Acc_Count;

        private float _Acc;

        private string _Ftp_First = "0";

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

        public List<int> BetLivel
        {
            get
            {
                return this._betLivel;
            }
            set
            {
                this._betLivel = value;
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

        public string Ftp
        {
            get
            {
                return this._Ftp;
            }
            set
            {
                this._Ftp = value;
            }
        }

        public int Acc_Count
        {
            get
            {
                return this._Acc_Count;
            }
            set
            {
                this._Acc_Count = value;
            }
        }

        public float Acc
        {
            get
            {
                return this._Acc;
            }
            set
            {
                this._Acc = value;
            }
        }

        public string Ftp_First
        {
            get
            {
                return this._Ftp_First;
            }
            set
            {
                this._Ftp_First = value;
            }
        }
    }
}
