/*
 * Carries one player's data for XML exchange: name, picture link, ids, cash, total bet, star
 * progress, seat and the lines bet on. Scalar values become attributes of a Player element.
 * BetLines has no attribute mark, so it is written as a child element of integers.
 */
using System;
using System.Collections.Generic;

using System.Xml.Serialization;
namespace AssemblyCSharp
{
	[System.Serializable]
	[XmlType("Player")]
	public class Player
	{
		/// <summary>
		/// Indices of the board lines this player bets on. It starts empty, and the setter stores
		/// the given list itself rather than a copy.
		/// </summary>
		private List<int> _BetLines = new List<int>(); //矩阵线的下标
		private string _UserName = string.Empty;
		private string _PictureUrl = string.Empty;
		/// <summary>
		/// UserID, TotalCash and Location start at -1 until the player's data is filled in.
		/// </summary>
		private long _UserID = -1;
		private long _TotalCash = -1;
		private long totalBet;
		private string _FacebookID = string.Empty;

		/// <summary>
		/// Star progress starts at one star, with one point and ten points needed for the next
		/// star.
		/// </summary>
		private int _Stars = 1;
		private long _StarCurrentPoints = 1;
		private long _PointsToTheNextStar = 10;
		
		private int _Location = -1;
		
		/// <summary>
		/// XmlSerializer needs this public parameterless constructor to rebuild a Player.
		/// </summary>
		public Player ()
		{
		}
		
		/// <summary>
		/// Gets or sets the bet lines.
		/// </summary>
		/// <value>The bet lines.</value>
		public List<int> BetLines
		{
			get
			{
				return _BetLines;
			}
			set
			{
				_BetLines = value;
			}
		}
		
		/// <summary>
		/// 占位0-7.
		/// </summary>
		/// <returns>The location.</returns>
		[XmlAttribute("Location")]
		public int Location
		{
			get
			{
				return _Location;
			}
			set
			{
				_Location = value;
			}
		}
		
		[XmlAttribute("PointsToTheNextStar")]
		public long PointsToTheNextStar
		{
			get
			{
				return _PointsToTheNextStar;
			}
			set
			{
				_PointsToTheNextStar = value;
			}
		}
		
		[XmlAttribute("StarCurrentPoints")]
		public long StarCurrentPoints
		{
			get
			{
				return _StarCurrentPoints;
			}
			set
			{
				_StarCurrentPoints = value;
			}
		}
		
		[XmlAttribute("Stars")]
		public int Stars
		{
			get{ return _Stars;}
			set{ _Stars = value;}
		}
		
		[XmlAttribute("UserName")]
		public string UserName
		{
			get
			{
				return _UserName;
			}
			set
			{
				_UserName = value;
			}
		}
		
		[XmlAttribute("PictureUrl")]
		public string PictureUrl
		{
			get
			{
				return _PictureUrl;
			}
			set
			{
				_PictureUrl = value;
			}
		}
		
		[XmlAttribute("TotalBet")]
		public long TotalBet
		{
			get{ return totalBet;}
			set{ totalBet = value;}
		}
		
		[XmlAttribute("UserID")]
		public long UserID
		{
			get{ return _UserID;}
			set{ _UserID = value;}
		}
		
		[XmlAttribute("TotalCash")]
		public long TotalCash
		{
			get { return _TotalCash;}
			set{ _TotalCash = value;}
		}
		
		[XmlAttribute("FacebookID")]
		public string FacebookID
		{
			get{ return _FacebookID;}
			set{ _FacebookID = value;}
		}
	}
}
