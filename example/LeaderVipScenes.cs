// The scene table of the start, lobby part: the Popup's leaderboard window (the three top places, the
// rows, the tabs and arrows) and VIP window (the star rows with their info buttons, the upgrade buttons).
using System;
using UnityEngine;

public static class LeaderVipScenes
{
	public static void AddToLobby(Menu menu)
	{
		Popup popup = Scenes.Once<Popup>("Popup");

		// The leaderboard: the first place's picture is the placeholder the rows start from; the
		// rows are copies of ShowLeader's LeaderToken prefab; the All tab shows as pressed.
		LeaderBoard1 board = Scenes.Add<LeaderBoard1>("LeaderBoard1");
		board.UserProfilePic1 = Scenes.Add<UITexture>("UserProfilePic1");
		board.UserProfilePic1.mainTexture = new Texture2D(90, 80);
		Scenes.Add<ShowLeader>("ShowLeader");
		board.AllButtonSprite = Part<LeadelAllButton>("LeaderAll", out board.AllButtonCol);
		board.AllButtonSprite.spriteName = "allplayersButtPress";
		board.FriendsButton = Part<FriendsButton>("LeaderFriends", out board.FriendsButtonCol);
		board.FriendsButton.spriteName = "friendsButtOff";
		board.LeftSprite = Part<LeftLeader>("LeaderLeft", out board.LeftSpriteCol);
		board.RightSprite = Part<RightLeader>("LeaderRight", out board.RightSpriteCol);
		board.LeftSpriteBegin = Part<LeftSpriteBegin>("LeaderBegin", out board.LeftSpriteBeginCol);
		board.RightSpriteMe = Part<MeButtonLeader>("LeaderMe", out board.RightSpriteMeCol);

		// VIP: a star row (StarToken) with its info button is the prefab of ChooseStar's rows; it
		// waits under an inactive holder, and its copies become live under ChooseStar.
		Scenes.Add<Vip1>("Vip1");
		GameObject prefabs = new GameObject("Prefabs");
		prefabs.SetActive(false);
		StarToken row = Scenes.Add<StarToken>("StarRow");
		row.transform.parent = prefabs.transform;
		row.iStarButton = Scenes.Button<iStarButton>("StarInfo");
		row.iStarButton.transform.parent = row.transform;
		Scenes.Add<ChooseStar>("ChooseStar").StarTokenPrefab = row;
		BottomVip bottom = Scenes.Once<BottomVip>("BottomVip");
		bottom.Update2 = Upgrade(2, out bottom.Update2Col);
		bottom.Update3 = Upgrade(3, out bottom.Update3Col);
		bottom.Update4 = Upgrade(4, out bottom.Update4Col);
		bottom.Update5 = Upgrade(5, out bottom.Update5Col);
	}

	/// <summary>A button of the window: its script, its sprite and the collider that takes its clicks.</summary>
	static UISprite Part<T>(string name, out Collider collider) where T : Component
	{
		GameObject go = Engine.Make(name, typeof(T), typeof(BoxCollider), typeof(UISprite));
		collider = go.GetComponent<Collider>();
		return go.GetComponent<UISprite>();
	}

	/// <summary>The upgrade button to the star: it buys the bundle of BottomVip's slot of that star.</summary>
	static UISprite Upgrade(int star, out Collider collider)
	{
		UISprite sprite = Part<UpdateStar>("Upgrade" + star, out collider);
		sprite.GetComponent<UpdateStar>().ButtonID = star.ToString();
		return sprite;
	}
}
