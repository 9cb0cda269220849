/*
 * Describes one gift for XML exchange. Every public property carries XmlAttribute, so
 * XmlSerializer writes each one as an attribute under the given name, such as TypeShareID for the
 * typeShareID property. GiftType uses an enum from GiftShareResponseBO, and typeShareID uses the
 * nested TypeShareID enum, which is written by member name, such as sms. GiftID, Amount, Platform
 * and Version start at -1 and Description starts empty. Picture and SmallPicture start null, and
 * XmlSerializer writes no attribute for a null string.
 */
using System;

namespace AssemblyCSharp
{
    public class WebGiftBO
    {
        private GiftShareResponseBO.GiftTypes _GiftType;

        /// <summary>
        /// Starts at 0, which matches no named TypeShareID member because the enum begins at 1. It
        /// keeps that value until a caller sets one.
        /// </summary>
        private TypeShareID _TypeShareID;

        private int _GiftID = -1;

        private long _Amount = -1L;

        private string _Description = string.Empty;

        /// <summary>
        /// ProductKey starts at 0, unlike the -1 defaults of the other integers.
        /// </summary>
        private int _ProductKey;

        private string _Picture;

        private string _SmallPicture;

        private int _Platform = -1;

        private int _Version = -1;

        [System.Xml.Serialization.XmlAttributeAttribute("GiftID")]
        public int GiftID
        {
            get
            {
                return this._GiftID;
            }
            set
            {
                this._GiftID = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Platform")]
        public int Platform
        {
            get
            {
                return this._Platform;
            }
            set
            {
                this._Platform = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Version")]
        public int Version
        {
            get
            {
                return this._Version;
            }
            set
            {
                this._Version = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("GiftType")]
        public GiftShareResponseBO.GiftTypes GiftType
        {
            get
            {
                return this._GiftType;
            }
            set
            {
                this._GiftType = value;
            }
        }

        /// <summary>
        /// The C# property name is lowercase while the XML attribute name is TypeShareID, so the
        /// two names differ.
        /// </summary>
        [System.Xml.Serialization.XmlAttributeAttribute("TypeShareID")]
        public TypeShareID typeShareID
        {
            get
            {
                return this._TypeShareID;
            }
            set
            {
                this._TypeShareID = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Amount")]
        public long Amount
        {
            get
            {
                return this._Amount;
            }
            set
            {
                this._Amount = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Description")]
        public string Description
        {
            get
            {
                return this._Description;
            }
            set
            {
                this._Description = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("ProductKey")]
        public int ProductKey
        {
            get
            {
                return this._ProductKey;
            }
            set
            {
                this._ProductKey = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("Picture")]
        public string Picture
        {
            get
            {
                return this._Picture;
            }
            set
            {
                this._Picture = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute("SmallPicture")]
        public string SmallPicture
        {
            get
            {
                return this._SmallPicture;
            }
            set
            {
                this._SmallPicture = value;
            }
        }

        /// <summary>
        /// Nested, so outside code names it WebGiftBO.TypeShareID. Members after facebookFriend
        /// take the next integers: facebookWall is 2, sms 4, gift 6 and MagaTimeBonos 9. Casting an
        /// integer outside 1 to 9 still compiles but gives an unnamed value.
        /// </summary>
        public enum TypeShareID
        {
            facebookFriend = 1,
            facebookWall,
            email,
            sms,
            like,
            gift,
            bigBonos,
            TimeBonos,
            MagaTimeBonos
        }
    }
}
