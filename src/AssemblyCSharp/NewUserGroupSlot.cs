/*
 * Holds the settings and live state of one group slot table: board size, bettable lines, picture
 * count, turn timings, bet levels, jackpot and house percentages, the seated players and the
 * current GameState. It has no logic of its own. Every member is a field behind a get/set
 * property, and values are stored as given, without checks.
 */
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public class NewUserGroupSlot
	{
		/// <summary>
		/// The phases a table can be in. A new table starts in NotStarted.
		/// </summary>
		public enum GameState
		{
			BettingRound,
			BettingRoundEnd,
			Spin,
			WinnersAnnouncement,
			NotStarted,
			Started,
			FreeSpin,
			Bonos,
			GameEnd
		}
		
		/// <summary>
		/// The starting board, set by callers. It stays null until assigned.
		/// </summary>
		private MatrixGame _beginMatrix;

		private long _Jackpot;

		private int _ExceptionId;

		//棋盘格行/ 竖列
		private int _Lines = -1;
		/// <summary>
		/// -1 here and in _Lines marks the board size as not yet set.
		/// </summary>
		private int _Cell = -1;

		//拉霸机有多少条可投注线
		private int _NumberOfPossibleLines = -1;
		private int _NumberOfPictures = -1;

		/// <summary>
		/// Default turn times and bet settings. This class only stores them and never reads them.
		/// </summary>
		private int _TurnTime = 15;
		private int _BetFree = 1;
		private int _BetLevel = 100;
		private int _NumberLineBet = 3;
		private int _TurnTimeBuffuer = 5;
		private int _BonosTurnTime = 15;


		private long _JackpotBuyIn = 50;
		
		private long _GroupSlotId = -1;

		/// <summary>
		/// Both house shares default to 5 and are whole-number percentages held as long.
		/// </summary>
		private long _PercentJackpotToHome = 5;
		private long _PercentBetToHome = 5;
		
		private GameState _CurrentState = GameState.NotStarted;
		/// <summary>
		/// Starts as an empty list so players can be added at once. The setter can replace it with
		/// any list, including null.
		/// </summary>
		private List<Player> _Player = new List<Player>();
		/// <summary>
		/// Eight seats by default, which fits the 0-7 range documented on Player.Location.
		/// </summary>
		private int _MaxPlayer = 8;
		
		private int _Level = -1;
		private string _Exp = string.Empty;

		public NewUserGroupSlot()
		{
		}

		public int Level
		{
			get{ return _Level;}
			set{ _Level = value;}
		}

		public int ExceptionId
		{
			get{ return _ExceptionId;}
			set{_ExceptionId = value;}
		}

		public string Exp
		{
			get{ return _Exp;}
			set{ _Exp = value;}
		}

		public long GroupSlotId
		{
			get{ return _GroupSlotId;}
			set{ _GroupSlotId = value;}
		}

		public long PercentJackpotToHome
		{
			get{ return _PercentJackpotToHome;}
			set{ _PercentJackpotToHome = value;}
		}

		public long PercentBetToHome
		{
			get{ return _PercentBetToHome;}
			set{ _PercentBetToHome = value;}
		}

		public long Jackpot
		{
			get{ return _Jackpot;}
			set{ _Jackpot = value;}
		}

		public long JackpotBuyIn
		{
			get{ return _JackpotBuyIn;}
			set{ _JackpotBuyIn = value;}
		}

		public int MaxPlayer
		{
			get{ return _MaxPlayer;}
			set{ _MaxPlayer = value;}
		}

		public MatrixGame BeginMatrix
		{
			get{ return _beginMatrix;}
			set{ _beginMatrix = value;}
		}

		public int Lines
		{
			get{ return _Lines;}
			set{ _Lines = value;}
		}

		public int Cell
		{
			get{ return _Cell;}
			set{ _Cell = value;}
		}
		
		public int NumberOfPossibleLines
		{
			get{ return _NumberOfPossibleLines;}
			set{ _NumberOfPossibleLines = value;}
		}

		public List<Player> Player
		{
			get{ return _Player;}
			set{ _Player = value;}
		}

		public int BonosTurnTime
		{
			get{ return _BonosTurnTime;}
			set{ _BonosTurnTime = value;}
		}

		public int TurnTimeBuffuer
		{
			get{ return _TurnTimeBuffuer;}
			set{ _TurnTimeBuffuer = value;}
		}

		public int NumberLineBet
		{
			get{ return _NumberLineBet;}
			set{ _NumberLineBet = value;}
		}
		

		public int BetLevel
		{
			get{ return _BetLevel;}
			set{ _BetLevel = value;}
		}

		public GameState CurrentState
		{
			get{ return _CurrentState;}
			set{ _CurrentState = value;}
		}
		
		public int BetFree
		{
			get{ return _BetFree;}
			set{ _BetFree = value;}
		}

		public int TurnTime
		{
			get{ return _TurnTime;}
			set{ _TurnTime = value;}
		}
		
		public int NumberOfPictures
		{
			get
			{
				return _NumberOfPictures;
			}
			set
			{
				_NumberOfPictures = value;
			}
		}
	}
}
