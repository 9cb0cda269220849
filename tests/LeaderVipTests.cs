// Job tests of the lobby's leaderboard (all players, pages, "Me", friends) and VIP window (stars,
// benefits, star info, an unpaid upgrade); then the redraw of the last page the right arrow leads to.
using System.Linq;
using StandInServer;
using Xunit;

public class LeaderVipTests
{
	/// <summary>Other players: guests made by the server's Login, player i with 100,000 + i × 10,000 cash
	/// (so rank count + 1 - i above a new guest); answers their sessions by i - 1.</summary>
	static string[] Players(Game game, int count)
	{
		string[] sessions = new string[count];
		for (int i = 1; i <= count; i++)
		{
			sessions[i - 1] = Game.Login(game.Server, "player" + i);
			// With 11 players, player11 has 210,000 and ranks first, player1 has 110,000 and ranks
			// eleventh, and a new guest with 100,000 ranks twelfth.
			game.Server.FindUser("player" + i).Cash = 100000 + i * 10000;
		}
		return sessions;
	}

	/// <summary>The names by rank (index rank - 1): the players, then the guest of this device, poorest.</summary>
	static string[] Names(Game game, int count, string device)
	{
		return Enumerable.Range(1, count).Reverse().Select(i => game.Server.FindUser("player" + i).Name).Concat(new[] { game.Server.FindUser(device).Name }).ToArray();
	}

	/// <summary>The board's rows, as "rank name|...".</summary>
	static string Rows()
	{
		return string.Join("|", Game.Find<ShowLeader>().LeaderTokens.Where(t => t != null).Select(t => t.LabelNumber.text + " " + t.LabelName.text));
	}

	static string Ranks(string[] names, int from, int till)
	{
		return string.Join("|", Enumerable.Range(from, till - from + 1).Select(r => r + " " + names[r - 1]));
	}

	/// <summary>Waits until the board shows these rows and takes clicks again.</summary>
	static bool Shows(Game game, string rows)
	{
		LeaderBoard1 board = Game.Find<LeaderBoard1>();
		return game.Until(() => Rows() == rows && board.RightSpriteCol.enabled && board.LeftSpriteCol.enabled);
	}

	[Fact]
	public void LeaderboardShowsTheTopThreeThePlayersPageTheOtherPagesAndHisFriends()
	{
		using (Game game = new Game("leader-me"))
		{
			string[] sessions = Players(game, 11);
			game.GuestToLobby();
			string[] names = Names(game, 11, "leader-me");
			foreach (int rank in new[] { 2, 5, 8, 11 })
				Game.Get(game.Server, "FriendAndGiftHandler", "Op=AddFriendship&Session=" + sessions[11 - rank] + "&UserID=" + Globals.client.uGameBO.UserId);
			LeaderBoard1 board = Game.Find<LeaderBoard1>();

			// 12 is the guest's own rank, and the board opens at his page.
			Assert.True(game.Until(() => Game.Find<ShowLeader>().middlenumber == 12));

			Game.Click("Leaderboard");
			Assert.True(Shows(game, Ranks(names, 9, 12)));
			Assert.Equal(new[] { names[0], names[1], names[2] }, new[] { board.UserProfileLabel1.text, board.UserProfileLabel2.text, board.UserProfileLabel3.text });
			Assert.Equal(Game.Cash(210000), board.UserProfileCash1.text);
			Assert.Equal(Game.Cash(100000), Game.Find<ShowLeader>().LeaderTokens.Last().LabelCash.text);

			Game.Click("LeaderBegin");
			// LeaderBegin shows ranks 4 to 10, because the first three are in the top-three
			// labels.
			Assert.True(Shows(game, Ranks(names, 4, 10)));
			Game.Click("LeaderRight");
			Assert.True(Shows(game, Ranks(names, 11, 12)));
			Game.Click("LeaderLeft");
			Assert.True(Shows(game, Ranks(names, 4, 10)));
			Game.Click("LeaderMe");
			Assert.True(Shows(game, Ranks(names, 9, 12)));

			Game.Click("LeaderFriends");
			// Among friends the board numbers by place: ranks 2, 5 and 8 fill the top three, rank
			// 11 shows as 4 and the guest as 5.
			Assert.True(Shows(game, "4 " + names[10] + "|5 " + names[11]));
			Assert.Equal(new[] { names[1], names[4], names[7] }, new[] { board.UserProfileLabel1.text, board.UserProfileLabel2.text, board.UserProfileLabel3.text });
		}
	}

	[Fact]
	public void VipShowsTheStarsAndTheirBenefitsAndAnUnpaidUpgradeChangesNothing()
	{
		using (Game game = new Game("vip-player"))
		{
			Menu menu = game.GuestToLobby();
			User user = game.Server.FindUser("vip-player");
			Popup popup = Game.Find<Popup>();
			ChooseStar stars = Game.Find<ChooseStar>();
			Vip1 vip = Game.Find<Vip1>();
			BottomVip bottom = Game.Find<BottomVip>();

			Game.Click("Vip");
			Assert.True(game.Until(() => stars.StarTokens.Count == 8 && popup.PopupExitCol.enabled));
			Assert.Equal("status1star", vip.StarBefore.spriteName);
			Assert.Equal("1 / 10", vip.ProgressBarcenter.text);
			StarToken jackpot = stars.StarTokens[2];
			Assert.Equal(new[] { "Jackpot Bonus", "+0", "5%", "25%" }, new[] { jackpot.PackageLabel.text, jackpot.StarLabel1.text, jackpot.StarLabel2.text, jackpot.StarLabel5.text });
			Assert.Equal(new[] { "$4.99", "60000", "$49.99" }, new[] { bottom.LabelPrice2.text, bottom.LabelPorcahse2.text, bottom.LabelPrice5.text });

			jackpot.iStarButton.SendMessage("OnClick");
			Assert.True(jackpot.iPopUpLabel.enabled);
			Assert.Equal("Extra share of every jackpot you win", jackpot.iPopUpLabel.text);
			Assert.False(jackpot.StarLabel1.enabled);

			string cash = menu.TopBackGround.UserCashLabel.text;
			Game.Click("Upgrade2");
			Assert.False(bottom.PreloaderMark.enabled);
			Assert.True(bottom.Update2Col.enabled);
			Assert.Equal(1, Globals.client.uGameBO.Stars);
			Assert.Equal(100000, user.Cash);
			// Nothing is bought, so stars, stored cash and shown cash stay as they were.
			Assert.Equal(cash, menu.TopBackGround.UserCashLabel.text);

			Game.Click("PopUpExit");
			Assert.True(game.Until(() => !popup.PopupBackground.enabled));
			Assert.False(vip.ProgressBarcenter.enabled);
			Assert.Equal(0, stars.StarTokens.Count);
			Assert.True(jackpot == null);
		}
	}

	[Fact]
	public void RightArrowOnTheLastPageShowsThatPageAgainWithTheSameNames()
	{
		using (Game game = new Game("last-page"))
		{
			Players(game, 5);
			game.Server.FindUser("player2").Name = "שרה כהן";
			game.GuestToLobby();
			string[] names = Names(game, 5, "last-page");
			// player2 holds rank 4 of 6, and the board shows his right-to-left name with its
			// letters reversed.
			names[3] = "ןהכ הרש";

			Game.Click("Leaderboard");
			// Five players and the guest make six ranks; the last page is 4 to 6, and the right
			// arrow on it draws that page again.
			Assert.True(Shows(game, Ranks(names, 4, 6)));
			Game.Click("LeaderRight");
			Assert.True(Shows(game, Ranks(names, 4, 6)));
		}
	}
}
