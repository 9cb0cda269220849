/*
 * Holds one bet record for a slot game as a plain data object for XmlSerializer. Every public
 * property reads and writes its own private field with no checks, and each is tagged as an XML
 * attribute with the property's name. The field initializers at the end set the starting values.
 */
using System;
using System.Xml.Serialization;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	[XmlType("BetGroupSlot")]
	[Serializable]
	public class BetGroupSlot
	{ 
        /// <summary>
        /// Reads -1 until a caller assigns a real id, because of the userId initializer.
        /// </summary>
        [XmlAttribute("UserId")]
        public long UserId
        {
            get
            {
                return this.userId;
            }
            set
            {
                this.userId = value;
            }
        }
		/// <summary>
		/// The setter stores the given list reference as is, so a caller can replace the default
		/// empty list, or set it to null.
		/// </summary>
		[XmlAttribute("Lines")]
		public List<int> Lines
		{ 
			get { return this.lines; }
			set{ this.lines = value; } 
        }

		[XmlAttribute("Jackpot")]
		public long Jackpot
        {
            get
            {
                return _Jackpot;
            }
            set
            {
                _Jackpot = value;
            }
		}

        [XmlAttribute("WinSize")]
        public long WinSize
        {
            get
            {
                return this.winSize;
            }
            set
            {
                this.winSize = value;
            }
        }
        /// <summary>
        /// Starts at 1, not 0, because of the _Stars initializer.
        /// </summary>
        [XmlAttribute("Stars")]
        public int Stars
        {
            get
            {
                return _Stars;
            }
            set
            {
                _Stars = value;
            }
        }
        /// <summary>
        /// Starts at -1 because of the _Level initializer.
        /// </summary>
        [XmlAttribute("Level")]
        public int Level
        {
            get
            {
                return _Level;
            }
            set
            {
                _Level = value;
            }
        }
        [XmlAttribute("Amount")]
        public long Amount
        {
            get
            {
                return _Amount;
            }
            set
            {
                _Amount = value;
            }
        }

        [XmlAttribute("JackpotBonos")]
        public long JackpotBonos
        {
            get
            {
                return _JackpotBonos;
            }
            set
            {
                _JackpotBonos = value;
            }
        }

        [XmlAttribute("JackpotBonosStars")]
        public long JackpotBonosStars
        {
            get
            {
                return _JackpotBonosStars;
            }
            set
            {
                _JackpotBonosStars = value;
            }
        }
        [XmlAttribute("JackpotBonosExperience")]
        public long JackpotBonosExperience
        {
            get
            {
                return _JackpotBonosExperience;
            }
            set
            {
                _JackpotBonosExperience = value;
            }
        }

        /// <summary>
        /// A new instance starts with an empty list rather than null, so items can be added to
        /// Lines without creating a list first.
        /// </summary>
        private List<int> lines = new List<int>();
        private long userId = -1;
        /// <summary>
        /// This field and the other fields with no initializer start at 0.
        /// </summary>
        private long winSize;
		private long _Jackpot;
        private int _Stars = 1;
        private int _Level = -1;
        private long _Amount;
        private long _JackpotBonos;
        private long _JackpotBonosStars;
        private long _JackpotBonosExperience;
    }
}
