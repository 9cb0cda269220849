// Job test of the Facebook login, and its retry and cancel paths.
using UnityEngine;
using Xunit;

public class FacebookTests
{
	[Fact]
	public void FacebookSignInAtStartReachesTheLobbyAsTheFacebookUser()
	{
		// The second argument, "id:name", is the Facebook user signed in, in the same form FB_USER
		// takes.
		using (Game game = new Game("fb-device", "1000001:Ann Lee"))
		{
			Assert.True(game.Until(() => Engine.SceneName == "Menu" && Game.Find<Menu>() != null));
			StandInServer.User user = game.Server.FindUser("1000001");
			Assert.Equal("Ann Lee", user.Name);
			Assert.Equal(user.Id, Globals.client.uGameBO.UserId);
			Assert.Equal("Ann Lee", Globals.facebookName);
			Assert.Equal("1000001", Globals.facebookID);
			Assert.Contains(Globals.invitable_friends, friend => friend["name"] != "" && friend["url"].EndsWith(".png"));
		}
	}

	[Fact]
	public void RefusedFacebookLoginCanBeRetriedWithTheButton()
	{
		using (Game game = new Game("fb-refused", "1000002:Bob Ray"))
		{
			game.Server.RefusedDevices.Add("fb-refused");
			AppsFlyer.Calls.Clear();
			FacebookLogin facebook = Game.Find<FacebookLogin>();
			// The tracked event marks the end of the refused attempt, so the checks below see its
			// outcome.
			Assert.True(game.Until(() => AppsFlyer.Calls.Contains("trackEvent All_logins All_logins")));
			Assert.Equal(Globals.GuidZero, Globals.client.Session);
			Assert.True(facebook.FacebookButCol.enabled);
			game.Server.RefusedDevices.Clear();
			Game.Click("FacebookLogin");
			Assert.True(game.Until(() => Engine.SceneName == "Menu"));
			Assert.Equal(game.Server.FindUser("1000002").Id, Globals.client.uGameBO.UserId);
		}
	}

	[Fact]
	public void CancelledFacebookPressHidesTheLoaderAndLeavesTheButtonUsable()
	{
		using (Game game = new Game())
		{
			PreLoader preLoader = Game.Find<PreLoader>();
			FacebookLogin facebook = Game.Find<FacebookLogin>();
			Assert.True(game.Until(() => !preLoader.ShowLoader.enabled));
			Game.Click("FacebookLogin");
			// A condition that never holds just runs one second of frames.
			game.Until(() => false, 1f);
			Assert.False(preLoader.ShowLoader.enabled);
			Assert.True(facebook.FacebookButCol.enabled);
		}
	}
}
