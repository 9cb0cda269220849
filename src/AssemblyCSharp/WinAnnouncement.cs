/*
 * Describes one win to announce: the winning line, its type, the amount, a title and the pictures
 * to play. It is serialized as a WinAnnouncement element with attributes and a child list of Photo
 * elements. MessageId is kept out of the XML.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace AssemblyCSharp
{
	[System.Serializable]
	[XmlType("WinAnnouncement")]
	public class WinAnnouncement
	{
		
		/// <summary>
		/// Unknown is 0, so a new announcement has type Unknown until WinType is set.
		/// </summary>
		public enum WinTypes
		{
			Unknown = 0,
			simple,
			Scatered,
			Bonus,
			WiledJoker,
			Jackpot
		}
		
		
		private int _LineNumber;
		private long _Amount;
		private List<Photo> _PhotoList;
		private string _NameOfWining = string.Empty;
		
		private long _MessageId = -1;
		
		private WinTypes winType;
		
		public WinAnnouncement()
		{
			// XmlSerializer uses this constructor. It starts with an empty picture list, so
			// PhotoList is not null afterwards.
			_PhotoList = new List<Photo>();
		}
		
		public WinAnnouncement( int lineNumber, string nameOfWining, long amount, List<Photo> photoList )
		{
			_LineNumber = lineNumber;
			_NameOfWining = nameOfWining;
			_Amount = amount;
			// Stores the caller's list itself. WinType stays Unknown and MessageId stays -1.
			_PhotoList = photoList;
		}
		
		[XmlAttribute("WinTypes")]
		public WinTypes WinType
		{
			get{ return winType;}
			set{ winType = value;}
		}
		
		/// <summary>
		/// 赢得的线数.
		/// </summary>
		/// <value>The line number.</value>
		[XmlAttribute("LineNumber")]
		public int LineNumber
		{
			get{ return _LineNumber;}
			set{ _LineNumber = value;}
		}
		
		/// <summary>
		/// 播放的图片.
		/// </summary>
		/// <value>The photo list.</value>
		public List<Photo> PhotoList
		{
			get{ return _PhotoList;}
			set{ _PhotoList = value;}
		}
		
		/// <summary>
		/// 标题名称.
		/// </summary>
		/// <value>The name of the wining.</value>
		[XmlAttribute("NameOfWining")]
		public string NameOfWining
		{
			get{ return _NameOfWining;}
			set{ _NameOfWining = value;}
		}
		
		/// <summary>
		/// 金额.
		/// </summary>
		/// <value>The amount.</value>
		[XmlAttribute("Amount")]
		public long Amount
		{
			get{ return _Amount;}
			set{ _Amount = value;}
		}
		
		[XmlIgnore]
		public long MessageId
		{
			get{ return _MessageId;}
			set{_MessageId = value;}
		}
	}
}
