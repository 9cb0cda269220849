using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using AssemblyCSharp;
using SimpleJSON;
using Unity.Core.IO.ScriptSerialization;
using UnityEngine;

/// <summary>
/// Controller of the slot table: it receives the table's game events from the client and hands
/// them to the seats, the reels, the win display and the money counters.
/// </summary>
public class SlotMachine : MonoBehaviour
{
	public enum PopUpOpen
	{
		Nuthing,
		RealPopUp,
		ShowBonusPopUp,
		payTablePopUp
	}

	public delegate void GetWWW(string resolt);

	public PopUpGame PopUpGame;
	public ProgressBarTime ProgressBarTime;
	public PayTable PayTable;
	public PayTablePic PayTablePic;
	public TimeLeftBonus TimeLeftBonus;
	public Bonus Bonus;
	public Deal Deal;
	public BackButton BackButton;
	public SlotMachineHide slotMachineHide;
	public BetButton BetButton;
	public ShowWinLine ShowWinLine;
	public JackPot JackPot;
	public SoundOnOff SoundOnOff;
	public FreeSpins FreeSpins;

	public Spinner[] Spinners;
	/// <summary>
	/// The seats and their win counters; each one's playerID is the seat Location (0-7).
	/// </summary>
	public PlayerGame[] PlayerGames;
	public WinnerPlayer[] WinnerPlayers;
	public List<LineSelect> lineSelects = new List<LineSelect>();
	public Collider[] ButtonsBetCol;
	public Collider[] PlayerGameCol;

	public UILabel payTable;
	public UISprite BackgroundSprite;
	public UISprite MachineBackground;
	public UISprite BackgroundBonus;
	public UIAtlas atlas;
	public UIAtlas atlasBonus;
	public Color MyColor = Color.white;

	public Stack<PopUpOpen> stack = new Stack<PopUpOpen>();
	public PopUpOpen Fun1;
	public DateTime BetinRoundTime;

	public bool AutobetButton;
	public bool pressbetbuton;
	public bool timeleft;
	public bool ShowslotMachineHide;
	public bool isBetengRuondEnd;
	public bool waitnextround;
	public bool flagforfreespin;
	public bool justonetime;
	public bool flagformessagebonus;
	public bool ShowButtonsHide;
	public bool ShowtopBackGround;
	public bool ShowGeneral;
	public bool ShowJackPot;
	public bool EnableMessagesLabel;
	public int press;
	public int countforround;

	/// <summary>
	/// The events the socket thread handed over, in arrival order; Update runs them.
	/// </summary>
	private List<Action> arrived = new List<Action>();
	private object lockArrived = new object();

	/// <summary>
	/// The reels spin from a spin announcement until the last one stops; the slots of each round
	/// whose wins are being shown wait in toPay. A UserInfo waits in userInfo until both are over, no
	/// free spin waits, and the player's seat has taken its last amount to count in, so that the
	/// server's figure is the one that stays.
	/// </summary>
	private bool spinning;
	private Queue<List<BetGroupSlot>> toPay = new Queue<List<BetGroupSlot>>();
	private UserLevelInfoBO userInfo;
	private WinAnnouncement_list winAnnouncements;
	private List<BetGroupSlot> betGroupSlots;
	private Queue<Action> afterShown = new Queue<Action>();
	private List<BetGroupSlot> freeSpinSlots;

	private CultureInfo ci = new CultureInfo("en-us");

	void Start()
	{
		// Each scene has its own Globals, so the machine's symbols are chosen again here.
		Globals.Instance.SelectMachineType(Globals.MachineTypeIDentification);
		// Levels 1 and 2 keep the atlas of the scene; the others use the one Loading downloaded.
		if (Globals.MachineTypeIDentification != "Atlasp" && Globals.MachineTypeIDentification != "Atlasw")
		{
			atlas = Globals.atlas;
			atlasBonus = Globals.atlasBonus;
		}
		// The sound settings of the lobby apply at the table, as Menu.Start applies them in the lobby.
		if (Globals.MutedOn)
		{
			SoundOnOff.state = SoundOnOff.State.start;
		}
		else
		{
			SoundOnOff.muted = true;
			SoundOnOff.state = SoundOnOff.State.stop;
		}
		foreach (Spinner spinner in Spinners)
		{
			spinner.atlas = atlas;
			spinner.atlasBonus = atlasBonus;
			foreach (Globals.SlotMachineToken token in Globals.Instance.MachineType.tokens)
			{
				spinner.AddToken(token, atlas);
			}
			spinner.Eventstopspining += new Spinner.stopspining(onStopSpining);
		}
		ShowWinLine.EventWinResolt += new ShowWinLine.winResoltDelegeate(onWinResolt);

		LineSelect._pressInt = 0;
		// The players of the join's reply sit at once: a roster the server sent while this scene
		// loaded found no one to take it. The tutorial's players sit at its first Continue.
		onGameStart(Globals.Tototurial == 1 ? Globals.client.newUser.Player.ToArray() : new Player[0]);
		JackPot.NumberJackPotLabel.text = Globals.client.newUser.Jackpot.ToString("N01", ci).Replace(".0", string.Empty);

		Globals.client.GameStartEvent += GameStartEvent;
		Globals.client.NewUserAnnouncementEvent += NewUserAnnouncementEvent;
		Globals.client.UserLeftEvent += UserLeftEvent;
		Globals.client.bettingRoundEvent += bettingRoundEvent;
		Globals.client.BetEvent += BetEvent;
		Globals.client.BettingRoundEndEvent += BettingRoundEndEvent;
		Globals.client.SpinEvent += SpinEvent;
		Globals.client.SpinAnnouncementEvent += SpinAnnouncementEvent;
		Globals.client.SpinFreeEvent += SpinFreeEvent;
		Globals.client.SpinFreeAnnouncementEvent += SpinFreeAnnouncementEvent;
		Globals.client.BonusEvent += BonusEvent;
		Globals.client.BonusAnnouncementEvent += BonusAnnouncementEvent;
		Globals.client.BonusEndEvent += BonusEndEvent;
		Globals.client.GameEndEvent += GameEndEvent;
		Globals.client.NotHaveEnoughCashEvent += NotHaveEnoughCashEvent;
		Globals.client.UserInfoEvent += UserInfoEvent;
	}

	void OnDestroy()
	{
		Globals.client.GameStartEvent -= GameStartEvent;
		Globals.client.NewUserAnnouncementEvent -= NewUserAnnouncementEvent;
		Globals.client.UserLeftEvent -= UserLeftEvent;
		Globals.client.bettingRoundEvent -= bettingRoundEvent;
		Globals.client.BetEvent -= BetEvent;
		Globals.client.BettingRoundEndEvent -= BettingRoundEndEvent;
		Globals.client.SpinEvent -= SpinEvent;
		Globals.client.SpinAnnouncementEvent -= SpinAnnouncementEvent;
		Globals.client.SpinFreeEvent -= SpinFreeEvent;
		Globals.client.SpinFreeAnnouncementEvent -= SpinFreeAnnouncementEvent;
		Globals.client.BonusEvent -= BonusEvent;
		Globals.client.BonusAnnouncementEvent -= BonusAnnouncementEvent;
		Globals.client.BonusEndEvent -= BonusEndEvent;
		Globals.client.GameEndEvent -= GameEndEvent;
		Globals.client.NotHaveEnoughCashEvent -= NotHaveEnoughCashEvent;
		Globals.client.UserInfoEvent -= UserInfoEvent;
	}

	void Update()
	{
		// Each event is taken off the list before it runs, so one that throws is not run again.
		while (true)
		{
			Action next;
			lock (lockArrived)
			{
				if (arrived.Count == 0)
				{
					break;
				}
				next = arrived[0];
				arrived.RemoveAt(0);
			}
			next();
		}
		if (userInfo != null && !spinning && toPay.Count == 0 && afterShown.Count == 0)
		{
			PlayerGame playerGame = SeatOf(Globals.client.uGameBO.UserId);
			if (playerGame == null || playerGame.cashADD == 0)
			{
				ShowUserInfo(userInfo);
				userInfo = null;
			}
		}

		// The round timer: seconds left on the clock and a bar that empties over TurnTime.
		if (timeleft)
		{
			TimeSpan left = BetinRoundTime - DateTime.Now;
			if (left.TotalSeconds > 0)
			{
				ProgressBarTime.Foreground.fillAmount = (float)(left.TotalSeconds / Globals.client.newUser.TurnTime);
				ProgressBarTime.SpriteTime.spriteName = ((int)Math.Ceiling(left.TotalSeconds)).ToString();
			}
			else
			{
				timeleft = false;
				ProgressBarTime.Foreground.fillAmount = 0;
				ProgressBarTime.SpriteTime.spriteName = "0";
			}
		}
	}

	#region socket thread

	/// <summary>
	/// Called on the socket thread: keeps the event for Update.
	/// </summary>
	private void Keep(Action action)
	{
		lock (lockArrived)
		{
			arrived.Add(action);
		}
	}

	private void GameStartEvent(Player[] players)
	{
		Keep(delegate { onGameStart(players); });
	}

	private void NewUserAnnouncementEvent(Player player)
	{
		Keep(delegate { onNewUserAnnouncement(player); });
	}

	private void UserLeftEvent(long UserId)
	{
		Keep(delegate { onUserLeft(UserId); });
	}

	private void bettingRoundEvent()
	{
		Keep(delegate { onbettingRoundEvent(); });
	}

	private void BetEvent(long UserID, long Jackpot, List<int> Lines)
	{
		Keep(delegate { onBetEvent(UserID, Jackpot, Lines); });
	}

	private void BettingRoundEndEvent(string s)
	{
		Keep(delegate { onBettingRoundEndEvent(s); });
	}

	private void SpinEvent()
	{
		Keep(delegate { onSpinEvent(); });
	}

	private void SpinAnnouncementEvent(WinAnnouncement_list winAnnouncements, List<BetGroupSlot> BetGroupSlots, int freeSpin, MatrixGame mat)
	{
		Keep(delegate { onSpinAnnouncement(winAnnouncements, BetGroupSlots, freeSpin, mat); });
	}

	private void SpinFreeEvent(WinAnnouncement_list winAnnouncements, int freeSpin, MatrixGame mat)
	{
		Keep(delegate { onSpinFree(winAnnouncements, freeSpin, mat); });
	}

	private void SpinFreeAnnouncementEvent(List<BetGroupSlot> BetGroupSlots)
	{
		Keep(delegate { onSpinFreeAnnouncement(BetGroupSlots); });
	}

	private void BonusEvent(BonosGroupSlot[] bonosGroupSlot)
	{
		Keep(delegate { onBonus(bonosGroupSlot); });
	}

	private void BonusAnnouncementEvent(List<BetGroupSlot> BetGroupSlots)
	{
		Keep(delegate { onBonusAnnouncement(BetGroupSlots); });
	}

	private void BonusEndEvent(string s)
	{
		Keep(delegate { onBonusEnd(s); });
	}

	private void GameEndEvent(string s)
	{
		Keep(delegate { onGameEnd(s); });
	}

	private void NotHaveEnoughCashEvent(string s)
	{
		Keep(delegate { onNotHaveEnoughCash(s); });
	}

	private void UserInfoEvent(UserLevelInfoBO userLevelInfo)
	{
		// The client fills the same object on every UserInfo, so a copy is kept.
		UserLevelInfoBO info = new UserLevelInfoBO();
		info.UserCash = userLevelInfo.UserCash;
		info.PointsToTheNextLevel = userLevelInfo.PointsToTheNextLevel;
		info.CurrentLevelPoints = userLevelInfo.CurrentLevelPoints;
		info.LevelGame = userLevelInfo.LevelGame;
		info.Stars = userLevelInfo.Stars;
		info.PointsToTheNextStar = userLevelInfo.PointsToTheNextStar;
		info.StarCurrentPoints = userLevelInfo.StarCurrentPoints;
		Keep(delegate { userInfo = info; });
	}

	#endregion

	#region seats

	private PlayerGame SeatOf(long UserID)
	{
		foreach (PlayerGame playerGame in PlayerGames)
		{
			if (playerGame.existPlayer && playerGame.UserID == UserID)
			{
				return playerGame;
			}
		}
		return null;
	}

	private WinnerPlayer WinnerOf(PlayerGame playerGame)
	{
		foreach (WinnerPlayer winnerPlayer in WinnerPlayers)
		{
			if (winnerPlayer.playerID == playerGame.playerID)
			{
				return winnerPlayer;
			}
		}
		return null;
	}

	/// <summary>
	/// Puts the player on the seat of his Location, with his name, picture and cash.
	/// </summary>
	private void Seat(Player player)
	{
		foreach (PlayerGame playerGame in PlayerGames)
		{
			if (playerGame.playerID == player.Location)
			{
				playerGame.p = player;
				playerGame.UserID = player.UserID;
				playerGame.existPlayer = true;
				playerGame.Player.text = player.UserName;
				playerGame.cashBegin = 1;
				if (!string.IsNullOrEmpty(player.PictureUrl))
				{
					playerGame.GetTextureFacebook(player.PictureUrl);
				}
				WinnerPlayer winnerPlayer = WinnerOf(playerGame);
				if (winnerPlayer != null)
				{
					winnerPlayer.UserID = player.UserID;
					winnerPlayer.existWinnerPlayer = true;
				}
			}
		}
	}

	/// <summary>
	/// The whole table: every seat not in the list is emptied.
	/// </summary>
	public void onGameStart(Player[] players)
	{
		foreach (PlayerGame playerGame in PlayerGames)
		{
			playerGame.existPlayer = false;
			playerGame.UserID = -1;
		}
		foreach (Player player in players)
		{
			Seat(player);
		}
	}

	public void onNewUserAnnouncement(Player player)
	{
		Seat(player);
	}

	public void onUserLeft(long UserId)
	{
		PlayerGame playerGame = SeatOf(UserId);
		if (playerGame != null)
		{
			playerGame.existPlayer = false;
			playerGame.UserID = -1;
			WinnerPlayer winnerPlayer = WinnerOf(playerGame);
			if (winnerPlayer != null)
			{
				winnerPlayer.existWinnerPlayer = false;
			}
		}
	}

	#endregion

	#region round

	/// <summary>
	/// Betting opens: the clock runs for TurnTime seconds, the line bars show the lines picked, and
	/// the bet button takes a press again. Autobet bets again by itself.
	/// </summary>
	public void onbettingRoundEvent()
	{
		isBetengRuondEnd = false;
		waitnextround = false;
		pressbetbuton = false;
		timeleft = true;
		BetinRoundTime = DateTime.Now.AddSeconds(Globals.client.newUser.TurnTime);

		ProgressBarTime.SpriteTimeBackground.enabled = true;
		ProgressBarTime.Foreground.enabled = true;
		ProgressBarTime.SpriteTime.enabled = true;
		ProgressBarTime.Foreground.fillAmount = 1;
		int i = 0;
		foreach (UISprite element in ProgressBarTime.element)
		{
			element.enabled = i < Globals.client.newUser.NumberLineBet;
			element.spriteName = i < LineSelect._pressInt ? "elementGrey" : "elementWhite";
			i++;
		}

		if (AutobetButton)
		{
			pressbetbuton = true;
			BetButton.bet(false);
		}
	}

	public void onBetEvent(long UserID, long Jackpot, List<int> Lines)
	{
		JackPot.NumberJackPotLabel.text = Jackpot.ToString("N01", ci).Replace(".0", string.Empty);
		PlayerGame playerGame = SeatOf(UserID);
		if (playerGame != null)
		{
			playerGame.p.BetLines = Lines;
			playerGame.cashADD -= Lines.Count * Globals.client.newUser.BetLevel;
		}
	}

	/// <summary>
	/// Betting closes: the clock and the line bars go.
	/// </summary>
	public void onBettingRoundEndEvent(string s)
	{
		isBetengRuondEnd = true;
		timeleft = false;
		ProgressBarTime.BettingRoundEndEvent(s);
		ProgressBarTime.SpriteTimeBackground.enabled = false;
		ProgressBarTime.Foreground.enabled = false;
		ProgressBarTime.SpriteTime.enabled = false;
		foreach (UISprite element in ProgressBarTime.element)
		{
			element.enabled = false;
		}
		// In the tutorial no spin comes from the server: Continue leads to the built-in one.
		if (Globals.Tototurial != 1)
		{
			ShowContinue();
		}
	}

	/// <summary>
	/// The spin starts: the last round's win counters, banner and free spins are cleared.
	/// </summary>
	public void onSpinEvent()
	{
		flagforfreespin = false;
		FreeSpins.freespin.enabled = false;
		FreeSpins.numberfreespin.enabled = false;
		foreach (WinnerPlayer winnerPlayer in WinnerPlayers)
		{
			winnerPlayer.reset();
			winnerPlayer.WinnerBack.enabled = false;
		}
		JackPot.Fun = JackPot.GameState.Nuthing;
	}

	/// <summary>
	/// Spins each reel onto its column of the grid, top row first. The wins are shown when the last
	/// reel stops.
	/// </summary>
	public void onSpinAnnouncement(WinAnnouncement_list winAnnouncements, List<BetGroupSlot> BetGroupSlots, int freeSpin, MatrixGame mat)
	{
		this.winAnnouncements = winAnnouncements;
		this.betGroupSlots = BetGroupSlots;
		spinning = true;
		for (int cell = 0; cell < Spinners.Length; cell++)
		{
			List<int> pic = new List<int>();
			for (int line = 0; line < mat.Lines; line++)
			{
				pic.Add(mat.getLine(cell, line));
			}
			Spinners[cell].Spin(mat.isSceterWin, false, false, pic);
		}
	}

	/// <summary>
	/// The tutorial's spin: part 0 is an XML win list, part 1 the slots, part 2 the free spins and
	/// the rest the grid. When its wins have been shown, Continue leads on.
	/// </summary>
	public void SpinAnnouncementMessageHandling(BodyParser body)
	{
		WinAnnouncement_list winAnnouncements = Client.WinAnnouncement_listObject(body.BodyParts[0]);
		List<BetGroupSlot> BetGroupSlots = Client.BetGroupSlotObject1(body.BodyParts[1]);
		int freeSpin = int.Parse(body.BodyParts[2]);
		List<string> pic = new List<string>();
		for (int i = 3; i < body.BodyParts.Length; i++)
		{
			pic.Add(body.BodyParts[i]);
		}
		onSpinAnnouncement(winAnnouncements, BetGroupSlots, freeSpin, new MatrixGame(3, 5, pic));
		StartCoroutine(ContinueAfterSpin());
	}

	/// <summary>
	/// The tutorial has two spins. After the second the tutorial is over: the player's own id and
	/// cash come back, as BackButton puts them back, the top bar shows his cash (the seat's count-up
	/// no longer writes it then), and Continue leads to the machine's real table.
	/// </summary>
	private IEnumerator ContinueAfterSpin()
	{
		while (spinning || toPay.Count > 0)
		{
			yield return null;
		}
		if (countforround == 2)
		{
			Globals.client.uGameBO.UserCash = Globals.originalCash;
			Globals.client.uGameBO.UserId = Globals.ToturialIUserIDOriginal;
			Globals.Tototurial = 1;
			PlayerGames[0].UserCashLabelOut.text = Globals.originalCash.ToString("N01", ci).Replace(".0", string.Empty);
		}
		ShowContinue();
	}

	/// <summary>
	/// The tutorial's Continue button, which leads to its next step.
	/// </summary>
	public void ShowContinue()
	{
		PopUpGame.SpriteContinue.enabled = true;
		PopUpGame.SpriteContinueCol.enabled = true;
		PopUpGame.LabelTot1.color = Color.white;
		PopUpGame.LabelTot1.text = "Continue";
		PopUpGame.LabelTot1.enabled = true;
	}

	/// <summary>
	/// The last reel stopped: the winning lines are shown, the player's own lines marked as his,
	/// and the round is paid when they have been. Without a win it is paid at once.
	/// </summary>
	private void onStopSpining()
	{
		spinning = false;
		if (winAnnouncements.Count == 0)
		{
			Pay(betGroupSlots);
			return;
		}
		toPay.Enqueue(betGroupSlots);
		List<int> LineOn = new List<int>();
		Dictionary<int, List<WinAnnouncement>> LineShowWinAnnouncement = new Dictionary<int, List<WinAnnouncement>>();
		foreach (WinAnnouncement winAnnouncement in winAnnouncements)
		{
			LineOn.Add(winAnnouncement.LineNumber);
			if (!LineShowWinAnnouncement.ContainsKey(winAnnouncement.LineNumber))
			{
				LineShowWinAnnouncement[winAnnouncement.LineNumber] = new List<WinAnnouncement>();
			}
			LineShowWinAnnouncement[winAnnouncement.LineNumber].Add(winAnnouncement);
		}
		List<int> LineIBet = new List<int>();
		foreach (BetGroupSlot betGroupSlot in betGroupSlots)
		{
			if (betGroupSlot.UserId == Globals.client.uGameBO.UserId)
			{
				LineIBet.AddRange(betGroupSlot.Lines);
			}
		}
		ShowWinLine.startRunLin(LineOn, LineShowWinAnnouncement, LineIBet);
	}

	private void onWinResolt()
	{
		Pay(toPay.Dequeue());
	}

	/// <summary>
	/// Each winner's seat counts his amount in, with coins flying to it.
	/// </summary>
	private void Pay(List<BetGroupSlot> betGroupSlots)
	{
		countforround++;
		CountIn(betGroupSlots, (playerGame, winnerPlayer, amount) => JackPot.createcoin(winnerPlayer.CoinX, winnerPlayer.CoinY, amount, 5));
		if (betGroupSlots.Exists(betGroupSlot => betGroupSlot.UserId == Globals.client.uGameBO.UserId && betGroupSlot.Amount > 0 && SeatOf(betGroupSlot.UserId) != null))
		{
			JackPot.Fun = JackPot.GameState.BetWin;
		}
	}

	/// <summary>
	/// Each winner's seat counts his amount in and its sign shows it; coins (made by the caller from
	/// the seat, its sign and the amount) fly to it.
	/// </summary>
	private void CountIn(List<BetGroupSlot> betGroupSlots, Action<PlayerGame, WinnerPlayer, long> coins)
	{
		foreach (BetGroupSlot betGroupSlot in betGroupSlots)
		{
			PlayerGame playerGame = SeatOf(betGroupSlot.UserId);
			if (playerGame == null || betGroupSlot.Amount <= 0)
			{
				continue;
			}
			playerGame.cashADD += betGroupSlot.Amount;
			WinnerPlayer winnerPlayer = WinnerOf(playerGame);
			if (winnerPlayer != null)
			{
				winnerPlayer.WinnerBack.enabled = true;
				winnerPlayer.cashLabel(betGroupSlot.Amount, 30);
				coins(playerGame, winnerPlayer, betGroupSlot.Amount);
			}
		}
	}

	/// <summary>
	/// The server's figures for the player; his seat shows his cash once it has counted in the
	/// amounts before it.
	/// </summary>
	private void ShowUserInfo(UserLevelInfoBO info)
	{
		Globals.client.uGameBO.UserCash = info.UserCash;
		Globals.client.uGameBO.LevelGame = info.LevelGame;
		Globals.client.uGameBO.Stars = info.Stars;
		Globals.client.uGameBO.CurrentLevelPoints = info.CurrentLevelPoints;
		Globals.client.uGameBO.PointsToTheNextLevel = info.PointsToTheNextLevel;
		Globals.client.uGameBO.StarCurrentPoints = info.StarCurrentPoints;
		Globals.client.uGameBO.PointsToTheNextStar = info.PointsToTheNextStar;
		Globals.MyLevel = info.LevelGame;
		PlayerGame playerGame = SeatOf(Globals.client.uGameBO.UserId);
		if (playerGame != null)
		{
			playerGame.p.TotalCash = info.UserCash;
			playerGame.cashBegin = 1;
		}
	}

	public void onNotHaveEnoughCash(string s)
	{
		PopUpGame.OnClick("Store");
	}

	public void onGameEnd(string s)
	{
		BackButton.OnClick();
	}

	/// <summary>
	/// A free spin, once the spin before it has been shown and paid: the reels spin onto the grid
	/// without a bet, the counter shows the spins left and the wins show at the free-spin rate. Its
	/// slots come in SpinFreeAnnouncement, before the reels stop.
	/// </summary>
	public void onSpinFree(WinAnnouncement_list winAnnouncements, int freeSpin, MatrixGame mat)
	{
		List<BetGroupSlot> slots = new List<BetGroupSlot>();
		freeSpinSlots = slots;
		AfterShown(delegate
		{
			flagforfreespin = true;
			FreeSpins.freespin.enabled = true;
			FreeSpins.numberfreespin.enabled = true;
			FreeSpins.numberfreespin.text = freeSpin.ToString();
			JackPot.Fun = JackPot.GameState.freeSpins;
			onSpinAnnouncement(winAnnouncements, slots, freeSpin, mat);
		});
	}

	public void onSpinFreeAnnouncement(List<BetGroupSlot> BetGroupSlots)
	{
		freeSpinSlots.AddRange(BetGroupSlots);
	}

	/// <summary>
	/// The player won the bonus round: once the spin has been shown, the bonus screen takes his picks.
	/// </summary>
	public void onBonus(BonosGroupSlot[] bonosGroupSlot)
	{
		AfterShown(delegate { Bonus.getBonos(bonosGroupSlot); });
	}

	/// <summary>
	/// Free spins and the bonus screen wait in afterShown, in arrival order, until the reels have
	/// stopped and the wins before them have been paid.
	/// </summary>
	private void AfterShown(Action action)
	{
		afterShown.Enqueue(action);
		if (afterShown.Count == 1)
		{
			StartCoroutine(RunAfterShown());
		}
	}

	private IEnumerator RunAfterShown()
	{
		while (afterShown.Count > 0)
		{
			while (spinning || toPay.Count > 0)
			{
				yield return null;
			}
			afterShown.Peek()();
			afterShown.Dequeue();
		}
	}

	/// <summary>
	/// What each player won in the bonus round: his seat counts it in, with coins flying to it.
	/// </summary>
	public void onBonusAnnouncement(List<BetGroupSlot> BetGroupSlots)
	{
		JackPot.Fun = JackPot.GameState.Bonus1a;
		CountIn(BetGroupSlots, (playerGame, winnerPlayer, amount) => JackPot.StartCoroutine(JackPot.createcoinBonus(playerGame.playerID, winnerPlayer.CoinX, winnerPlayer.CoinY)));
	}

	/// <summary>
	/// The bonus round is over: a round still open stops, and the bonus screen goes.
	/// </summary>
	public void onBonusEnd(string s)
	{
		Bonus.StapBonos();
		if (Bonus.ShowBonus)
		{
			Bonus.ShowBonus = false;
		}
	}

	#endregion

	#region messages and shares

	public void SetActionButton(int type, string str)
	{
		string urlReal = "https://game-server.example/ashtestwebservice/MessageHandler.ashx?Op=ActionButton&Session=" + Globals.client.Session.ToString() + "&type=" + type + "&str=" + str;
		StartCoroutine(Globals.client.getUrL(urlReal, SetActionButtonResult));
	}

	/// <summary>
	/// True: the server has messages, so the invite and deal wait no more and the messages are
	/// fetched. False: an invite still waiting may open.
	/// </summary>
	public void SetActionButtonResult(string result)
	{
		if (bool.Parse(result))
		{
			PopUpGame.funMessageStateInviteInGame = PopUpGame.MessageState.Nuthing;
			PopUpGame.funMessageStateDealMessage = PopUpGame.MessageState.Nuthing;
			GetMessages();
		}
		else
		{
			if (PopUpGame.funMessageStateInviteInGame == PopUpGame.MessageState.Idle)
			{
				PopUpGame.funMessageStateInviteInGame = PopUpGame.MessageState.NotMessageCame;
			}
		}
	}

	public void GetMessages()
	{
		string urlReal = "https://game-server.example/ashtestwebservice/MessageHandler.ashx?Op=GetMessages&Session=" + Globals.client.Session.ToString();
		StartCoroutine(Globals.client.getUrL(urlReal, GetMessagesResolt));
	}

	/// <summary>
	/// Every message with an action goes to Globals.Messages. A bad entry stops the loop and the
	/// earlier ones stay.
	/// </summary>
	public void GetMessagesResolt(string result)
	{
		JSONNode messages = JSON.Parse(result);
		int Count = messages.Count;
		for (int x = 0; x < Count; x++)
		{
			MessageBO message = new MessageBO();
			message.MessageID = long.Parse((string)messages[x]["MessageID"]);
			message.MessageBody = (string)messages[x]["MessageBody"];
			message.messageType = (MessageBO.MessageType)messages[x]["messageType"].AsInt;
			message.Group = messages[x]["Group"].AsInt;
			message.MessageTitle = (string)messages[x]["MessageTitle"];
			message.Picture = (string)messages[x]["Picture"];
			message.UserIDFrom = long.Parse((string)messages[x]["UserIDFrom"]);
			message.UserIDTo = long.Parse((string)messages[x]["UserIDTo"]);
			int Count1 = messages[x]["Action"].Count;
			for (int y = 0; y < Count1; y++)
			{
				ActionButtonBO button = new ActionButtonBO();
				button.Action = (string)messages[x]["Action"][y]["Action"];
				button.ActionButtonID = messages[x]["Action"][y]["ActionButtonID"].AsInt;
				button.actionType = (ActionButtonBO.ActionType)messages[x]["Action"][y]["Actiontype"].AsInt;
				button.IsCheckBox = messages[x]["Action"][y]["IsCheckBox"].AsBool;
				button.MessageBody = (string)messages[x]["Action"][y]["MessageBody"];
				button.MessageTitle = (string)messages[x]["Action"][y]["MessageTitle"];
				button.NotAction = (string)messages[x]["Action"][y]["NotAction"];
				button.Picture = (string)messages[x]["Action"][y]["Picture"];
				button.Color1 = (string)messages[x]["Action"][y]["Color"];
				button.ScaleX = (string)messages[x]["Action"][y]["ScaleX"];
				button.ScaleY = (string)messages[x]["Action"][y]["ScaleY"];
				button.ScaleZ = (string)messages[x]["Action"][y]["ScaleZ"];
				button.TimeLeft = TimeSpan.Parse((string)messages[x]["Action"][y]["TimeLeft"]);
				button.X = (string)messages[x]["Action"][y]["X"];
				button.Y = (string)messages[x]["Action"][y]["Y"];
				button.Z = (string)messages[x]["Action"][y]["Z"];
				message.Action.Add(button);
			}
			if (message.Action.Count > 0)
			{
				Globals.Messages.Add(message);
			}
		}
	}

	public void WebShareJson(List<string> keyShare, int TypeShareID, GetWWW Callback)
	{
		string keyShareJson = string.Empty;
		JavaScriptSerializer serializer = new JavaScriptSerializer();
		keyShareJson = serializer.Serialize(keyShare);
		keyShareJson = WWW.EscapeURL(keyShareJson);
		string urlReal = "https://game-server.example/ashtestwebservice/FriendAndGiftHandler.ashx?Op=WebShares&Session=" + Globals.client.Session.ToString() + "&TypeShareID=" + TypeShareID;
		WWWForm form = new WWWForm();
		form.AddField("keyShare", keyShareJson);
		StartCoroutine(PostForm(urlReal, form, Callback));
	}

	/// <summary>
	/// A null list is left out of the form.
	/// </summary>
	public void WebShareJsonForGifts(List<string> MyFriends, int GiftId, List<string> FacebookIds, GetWWW Callback)
	{
		JavaScriptSerializer serializer = new JavaScriptSerializer();
		WWWForm form = new WWWForm();
		if (MyFriends != null)
		{
			form.AddField("MyFriends", WWW.EscapeURL(serializer.Serialize(MyFriends)));
		}
		if (FacebookIds != null)
		{
			form.AddField("FacebookIds", WWW.EscapeURL(serializer.Serialize(FacebookIds)));
		}
		string urlReal = "https://game-server.example/ashtestwebservice/FriendAndGiftHandler.ashx?Op=setGiftToMyFriends&Session=" + Globals.client.Session.ToString() + "&GiftId=" + GiftId;
		StartCoroutine(PostForm(urlReal, form, Callback));
	}

	/// <summary>
	/// Posts the form and passes the reply to Callback; an error or an empty reply skips it.
	/// </summary>
	private IEnumerator PostForm(string Url, WWWForm form, GetWWW Callback)
	{
		WWW www = new WWW(Url, form);
		yield return www;
		string reply = www.error == null ? www.text : string.Empty;
		www.Dispose();
		if (reply != string.Empty && Callback != null)
		{
			Callback(reply);
		}
	}

	#endregion

	/// <summary>
	/// Hides the table's message; LineSelect and AutoSelect call it on a pick.
	/// </summary>
	public void messageoff()
	{
		EnableMessagesLabel = false;
	}

	/// <summary>
	/// Closes the open windows: the pop-up window and the pay table.
	/// </summary>
	public void CloseAll()
	{
		if (PopUpGame.PopupBackground.enabled)
		{
			PopUpGame.OnClick();
		}
		if (stack.Contains(PopUpOpen.payTablePopUp))
		{
			PayTablePic.ExitPayTable.SendMessage("OnClick");
		}
	}
}
