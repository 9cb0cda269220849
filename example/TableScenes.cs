// The scene table of the start, table part: Loading, BlankScene and Slot Machine, with the inspector
// values and lists their scripts need. Other references are filled by the engine.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class TableScenes
{
	/// <summary>Seats at a table (Location 0 to 5), paylines and reels of a machine.</summary>
	public const int Seats = 6, Lines = 9, Reels = 5;

	public static void Register()
	{
		Engine.RegisterScene("Loading", Loading);
		Engine.RegisterScene("BlankScene", BlankScene);
		Engine.RegisterScene("Slot Machine", SlotMachine);
	}

	static void Loading()
	{
		Scenes.Add<Globals>("Globals");
		LoadingLevel loading = Scenes.Add<LoadingLevel>("LoadingLevel");
		loading.FPS = 10;
	}

	static void BlankScene()
	{
		Scenes.Add<BlankScene>("BlankScene");
	}

	static void SlotMachine()
	{
		Scenes.Add<Globals>("Globals");
		SlotMachine machine = Scenes.Add<SlotMachine>("SlotMachine");

		// The reels: each one waits for the reel before it (p) to stop; a reel holds the machine's
		// 14 symbols, 165 apart, so that the three rows sit at 165, 0 and -165.
		machine.Spinners = new Spinner[Reels];
		for (int i = 0; i < Reels; i++)
		{
			Spinner spinner = Scenes.Add<Spinner>("Reel" + i);
			spinner.spinnerId = "spinnerId " + i;
			spinner.Size = 140;
			spinner.Spacing = 25;
			spinner.Length = 14;
			spinner.p = i == 0 ? Scenes.None<Spinner>() : machine.Spinners[i - 1];
			machine.Spinners[i] = spinner;
		}

		// The win display: a frame on each of the 15 cells (row * 5 + reel) and one sprite a payline.
		ShowWinLine showWinLine = Scenes.Add<ShowWinLine>("ShowWinLine");
		showWinLine.Tokenframe = new List<TokenFrameSliced>();
		for (int i = 0; i < 15; i++)
		{
			TokenFrameSliced frame = Scenes.Add<TokenFrameSliced>("CellFrame" + i);
			frame.TokenFrameIndex = i;
			showWinLine.Tokenframe.Add(frame);
		}
		showWinLine.SpriteShow = new List<ShowLineSliced>();

		// The line markers: one a payline, each taking a click; the label says how many are left.
		// A table of more possible lines (the tutorial's 25) has a marker for each.
		UILabel numberLineBet = Scenes.Add<UILabel>("NumberLineBet");
		List<LineSelect> lineSelects = new List<LineSelect>();
		for (int line = 1; line <= Math.Max(Lines, Globals.client.newUser.NumberOfPossibleLines); line++)
		{
			LineSelect lineSelect = Scenes.Button<LineSelect>("Line" + line);
			LineToken lineToken = lineSelect.gameObject.AddComponent<LineToken>();
			lineToken.lineid = line;
			lineToken.Col = lineSelect.collider;
			lineToken.Sprite = Scenes.Child<UISlicedSprite>(lineSelect, "LineMarker" + line);
			lineToken.Sprite.spriteName = "ButtEmpty@2x~ipad";
			lineSelect.Line = line;
			lineSelect.lineToken = lineToken;
			lineSelect.NumberLineBet = numberLineBet;
			lineSelects.Add(lineSelect);

			ShowLineSliced payline = Scenes.Add<ShowLineSliced>("Payline" + line);
			payline.LineIndex = line;
			showWinLine.SpriteShow.Add(payline);
		}
		machine.lineSelects = lineSelects;

		// The bet area: random lines, autobet and spin, in the order of ButtonsBetCol.
		AutoSelect autoSelect = Scenes.Button<AutoSelect>("AutoSelect");
		autoSelect.lineSelects = new List<LineSelect>(lineSelects);
		AutoBet autoBet = Scenes.Button<AutoBet>("AutoBet");
		BetButton betButton = Scenes.Button<BetButton>("BetButton");
		ClearButton clearButton = Scenes.Button<ClearButton>("ClearButton");
		clearButton.lineSelects = new List<LineSelect>(lineSelects);
		clearButton.NumberLineBet = numberLineBet;
		machine.ButtonsBetCol = new Collider[] { autoSelect.collider, autoBet.collider, betButton.collider };
		ButtonsHide buttonsHide = Scenes.Add<ButtonsHide>("ButtonsHide");
		buttonsHide.AutoSelect = Scenes.Child<UISprite>(buttonsHide, "AutoSelectSprite");
		Scenes.Button<BackButton>("BackButton");
		// The pay table button's label is also the one autobet turns into "Stop".
		PayTable payTable = Scenes.Button<PayTable>("PayTable");
		payTable.payTable = Scenes.Add<UILabel>("PayTableLabel");
		payTable.payTable.text = "PAY TABLE";
		machine.payTable = payTable.payTable;

		// The round timer's line bars.
		ProgressBarTime progressBarTime = Scenes.Add<ProgressBarTime>("ProgressBarTime");
		for (int i = 0; i < 10; i++)
		{
			progressBarTime.element.Add(Scenes.Child<UISprite>(progressBarTime, "LineBar" + i));
		}

		// The seats in a row, each with its win counter, to which the coins fly; the player's own
		// seat also shows his cash in the top bar. A seat's player starts as an empty one, as Unity
		// makes a serialized field.
		TopBackGround top = Scenes.Add<TopBackGround>("TopBackGround");
		top.UserCashLabel = Scenes.Add<UILabel>("UserCash");
		machine.PlayerGames = new PlayerGame[Seats];
		machine.WinnerPlayers = new WinnerPlayer[Seats];
		machine.PlayerGameCol = new Collider[Seats];
		for (int i = 0; i < Seats; i++)
		{
			PlayerGame seat = Scenes.Button<PlayerGame>("Seat" + i);
			seat.playerID = i;
			seat.Vector = new Vector3(-500 + 200 * i, -300, 0);
			seat.transform.localPosition = seat.Vector;
			seat.p = new AssemblyCSharp.Player();
			seat.UserCashLabelOut = top.UserCashLabel;
			seat.cashPlayerLabel = Scenes.Child<UILabel>(seat, "SeatCash" + i);
			seat.Player = Scenes.Child<UILabel>(seat, "SeatName" + i);
			machine.PlayerGames[i] = seat;
			machine.PlayerGameCol[i] = seat.collider;
			WinnerPlayer winner = Scenes.Add<WinnerPlayer>("Winner" + i);
			winner.playerID = i;
			winner.CoinX = seat.Vector.x;
			winner.CoinY = seat.Vector.y;
			winner.WinnercashLabel = Scenes.Child<UILabel>(winner, "SeatWin" + i);
			machine.WinnerPlayers[i] = winner;
		}

		// A coin flies to a winner's seat and is destroyed on arrival.
		JackPot jackPot = Scenes.Add<JackPot>("JackPot");
		jackPot.NumberJackPotLabel = Scenes.Add<UILabel>("Jackpot");
		Coin coin = Engine.Make("Coin", typeof(Coin), typeof(UISprite)).GetComponent<Coin>();
		coin.coin = coin.GetComponent<UISprite>();
		jackPot.coinPrefab = coin;

		// The bonus screen: five tokens, each taking a click, with its icon, its win and lose
		// animations and the amount it shows; the round's total under them.
		Bonus bonus = Scenes.Add<Bonus>("Bonus");
		bonus.label4 = Scenes.Child<UILabel>(bonus, "BonusTotal");
		bonus.showBonusToken = new List<ShowBonusToken>();
		bonus.looseBonusToken = new List<LooseBonusToken>();
		bonus.winBonusToken = new List<WinBonusToken>();
		for (int i = 1; i <= 5; i++)
		{
			ShowBonusToken token = Scenes.Button<ShowBonusToken>("BonusToken" + i);
			token.transform.parent = bonus.transform;
			token.ID = i;
			token.LocalScale = new Vector3(145, 145, 0);
			token.Butt = token.gameObject.AddComponent<UIButtonMessage>();
			token.Labelwin = Scenes.Child<UILabel>(token, "BonusAmount" + i);
			token.BonusTokenPrefab = Scenes.Child<BonusToken>(token, "BonusIcon" + i);
			token.WinBonusTokenPrefab = Scenes.Child<WinBonusToken>(token, "BonusWin" + i);
			token.LooseBonusTokenPrefab = Scenes.Child<LooseBonusToken>(token, "BonusLoose" + i);
			bonus.showBonusToken.Add(token);
			bonus.winBonusToken.Add(token.WinBonusTokenPrefab);
			bonus.looseBonusToken.Add(token.LooseBonusTokenPrefab);
		}

		// The free-spin counter, and the auto-spin list: a choice (" 25 Spins", " 50 Spins",
		// " 75 Spins", " 100 Spins") comes to it as OnSelectionChange; the count left shows by the
		// pay table button.
		machine.FreeSpins = Scenes.Add<FreeSpins>("FreeSpins");
		machine.FreeSpins.numberfreespin = Scenes.Add<UILabel>("FreeSpinCount");
		Scenes.Add<Try>("AutoSpin").AutoBet = autoBet;
		payTable.RoundSpriteLabel = Scenes.Add<UILabel>("AutoSpinCount");

		Announcement announcement = Scenes.Add<Announcement>("Announcement");
		announcement.NumberAnnouncementLabel = Scenes.Add<UILabel>("WinAnnouncement");
		SettingsScenes.AddToTable(machine);
		TutorialScenes.AddToTable(machine);
		TableWindowsScenes.AddToTable(machine);
	}
}
