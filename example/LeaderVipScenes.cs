// The scene table of the start, lobby part: the Popup's leaderboard window (the three top places, the
// rows, the tabs and arrows) and VIP window (the star rows with their info buttons, the upgrade buttons).
using UnityEngine;

public static class LeaderVipScenes
{
	public static void AddToLobby(Menu menu)
	{
		// The leaderboard: the first place's picture is the placeholder the rows start from; the
		// rows are copies of ShowLeader's LeaderToken prefab; the All tab shows as pressed.
		LeaderBoard1 board = Scenes.Add<LeaderBoard1>("LeaderBoard1");
		board.UserProfilePic1 = Scenes.Add<UITexture>("UserProfilePic1");
		board.UserProfilePic1.mainTexture = new Texture2D(90, 80);
		Scenes.Add<ShowLeader>("ShowLeader");
		board.AllButtonCol = Scenes.Part<LeadelAllButton>("LeaderAll", null, out board.AllButtonSprite).collider;
		board.AllButtonSprite.spriteName = "allplayersButtPress";
		board.FriendsButtonCol = Scenes.Part<FriendsButton>("LeaderFriends", null, out board.FriendsButton).collider;
		board.FriendsButton.spriteName = "friendsButtOff";
		board.LeftSpriteCol = Scenes.Part<LeftLeader>("LeaderLeft", null, out board.LeftSprite).collider;
		board.RightSpriteCol = Scenes.Part<RightLeader>("LeaderRight", null, out board.RightSprite).collider;
		board.LeftSpriteBeginCol = Scenes.Part<LeftSpriteBegin>("LeaderBegin", null, out board.LeftSpriteBegin).collider;
		board.RightSpriteMeCol = Scenes.Part<MeButtonLeader>("LeaderMe", null, out board.RightSpriteMe).collider;

		// VIP: a star row (StarToken) with its info button is the prefab of ChooseStar's rows, whose
		// copies become live under ChooseStar. The row and its button point at each other; ChooseStar's
		// last row and button start as the prefab's.
		Scenes.Add<Vip1>("Vip1");
		StarToken row = Engine.MakePrefab("StarRow", typeof(StarToken)).GetComponent<StarToken>();
		row.iStarButton = Scenes.Button<iStarButton>("StarInfo");
		row.iStarButton.transform.parent = row.transform;
		row.iStarButton.StarToken = row.iStarButton.lastStarToken = row;
		ChooseStar choose = Scenes.Add<ChooseStar>("ChooseStar");
		choose.StarTokenPrefab = choose.lastStarToken = row;
		choose.iStarButton = row.iStarButton;
		BottomVip bottom = Scenes.Once<BottomVip>("BottomVip");
		bottom.Update2 = Upgrade(2, out bottom.Update2Col);
		bottom.Update3 = Upgrade(3, out bottom.Update3Col);
		bottom.Update4 = Upgrade(4, out bottom.Update4Col);
		bottom.Update5 = Upgrade(5, out bottom.Update5Col);
	}

	/// <summary>The upgrade button to the star: it buys the bundle of BottomVip's slot of that star.</summary>
	static UISprite Upgrade(int star, out Collider collider)
	{
		UISprite sprite;
		UpdateStar button = Scenes.Part<UpdateStar>("Upgrade" + star, null, out sprite);
		button.ButtonID = star.ToString();
		collider = button.collider;
		return sprite;
	}
}
