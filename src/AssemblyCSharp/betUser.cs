/*
 * Holds one user's bet: the user id, a jackpot amount and the indices of the bet lines. The
 * constructor keeps the caller's list itself, so later changes to that list show up here.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class betUser
	{
		private long _UserID;
		private long _Jackpot;
		private List<int> _Lines;

		public betUser(long userID, long jackpot, List<int> lines)
		{
			_UserID = userID;
			_Jackpot = jackpot;
			_Lines = lines;
		}

		public long Jackpot
		{
			get{ return _Jackpot;}
			set{ _Jackpot = value;}
		}

		public List<int> Lines
		{
			get{ return _Lines;}
			set{ _Lines = value;}
		}

		public long UserID
		{
			get{ return _UserID;}
			set{ _UserID = value;}
		}
	}
}
