// The scene table of the start: for each scene name, the objects and scripts that scene holds, with
// the inspector values and lists the scripts need. Other references are filled by the engine.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		Engine.RegisterScene("Login", Login);
		Engine.RegisterScene("Beetween", Beetween);
		Engine.RegisterScene("Menu", Menu);
		Engine.RegisterScene("Store", Store);
		TableScenes.Register();
	}

	/// <summary>An object holding one script, named after the object.</summary>
	public static T Add<T>(string name) where T : Component
	{
		return Engine.Make(name, typeof(T)).GetComponent<T>();
	}

	/// <summary>The scene's object holding this script, added under the given name when there is none yet.</summary>
	public static T Once<T>(string name) where T : Component
	{
		T existing = UnityEngine.Object.FindObjectOfType<T>();
		return existing != null ? existing : Add<T>(name);
	}

	/// <summary>An object holding one script, put under the parent.</summary>
	public static T Child<T>(Component parent, string name) where T : Component
	{
		T child = Add<T>(name);
		child.transform.parent = parent.transform;
		return child;
	}

	/// <summary>An object holding one script and a collider, so that it takes clicks.</summary>
	public static T Button<T>(string name) where T : Component
	{
		return Engine.Make(name, typeof(T), typeof(BoxCollider)).GetComponent<T>();
	}

	/// <summary>A button drawn by a sprite, put under the parent if one is given: its script, the
	/// collider that takes its clicks and the sprite.</summary>
	public static T Part<T>(string name, Component parent, out UISprite sprite) where T : Component
	{
		T part = Button<T>(name);
		if (parent != null) part.transform.parent = parent.transform;
		sprite = part.gameObject.AddComponent<UISprite>();
		return part;
	}

	/// <summary>A label with its text.</summary>
	public static UILabel Label(string name, string text)
	{
		UILabel label = Add<UILabel>(name);
		label.text = text;
		return label;
	}

	/// <summary>An inspector reference left empty (None): a destroyed object, which compares equal to
	/// null and which the engine does not fill.</summary>
	public static T None<T>() where T : Component
	{
		GameObject holder = new GameObject("None");
		T none = (T)Activator.CreateInstance(typeof(T));
		none.gameObject = holder;
		UnityEngine.Object.DestroyImmediate(none);
		UnityEngine.Object.DestroyImmediate(holder);
		return none;
	}

	static void Login()
	{
		PreLoader preLoader = Add<PreLoader>("PreLoader");
		preLoader.FPS = 10;
		preLoader.Loop = true;
		Add<MainScene>("MainScene");
		Add<DeviceInfo>("DeviceInfo");
		GuestLogin guest = Button<GuestLogin>("GuestLogin");
		guest.GuestLoginButCol = guest.collider;
		FacebookLogin facebook = Button<FacebookLogin>("FacebookLogin");
		facebook.FacebookButCol = facebook.collider;
		Reconnect reconnect = Button<Reconnect>("TryAgain");
		reconnect.SpriteButtonCol = reconnect.collider;
		reconnect.LabelTryAgain = Add<UILabel>("LabelTryAgain");
		reconnect.LabelTryAgain.text = "Try again";
		Notification notification = Add<Notification>("Notification");
		notification.LabelTot = Add<UILabel>("Notice");
		notification.LabelTot.text = "Login failed\nPlease try again";
	}

	static void Menu()
	{
		Add<Globals>("Globals");
		Menu menu = Add<Menu>("Menu");
		for (int level = 1; level <= 9; level++)
		{
			SlotMachineLaunchButton launch = Button<SlotMachineLaunchButton>("Level" + level);
			launch.Level = level;
			launch.MachineTypeID = Globals.MachineIds[level - 1];
			launch.nameOfLevel = Globals.MachineIds[level - 1];
			menu.SlotMachineLaunchButton.Add(launch.gameObject.AddComponent<UIButton>());
			LockLevel lockLevel = Add<LockLevel>("LockLevel" + level);
			lockLevel.locklevelid = level;
			menu.LockLevel.Add(lockLevel);
			iButton info = Button<iButton>("Info" + level);
			info.iButtonId = level;
			menu.iButtonButton.Add(info.gameObject.AddComponent<UIButton>());
		}
		menu.MenuFetures.Add(Button<FreeCoinsButton>("FreeCoins").gameObject.AddComponent<UIButton>());
		menu.MenuFetures.Add(Button<ShowFriendsButton>("Friends").gameObject.AddComponent<UIButton>());
		menu.MenuFetures.Add(Button<CollectGiftButton>("CollectGifts").gameObject.AddComponent<UIButton>());
		menu.MenuFetures.Add(Button<SendGiftsButton>("SendGifts").gameObject.AddComponent<UIButton>());
		menu.MenuFetures.Add(Button<LeaderButton>("Leaderboard").gameObject.AddComponent<UIButton>());
		menu.MenuFetures.Add(Button<VipButton>("Vip").gameObject.AddComponent<UIButton>());
		menu.MenuFetures.Add(Button<SettingsButton>("Settings").gameObject.AddComponent<UIButton>());
		Button<LogOut>("LogOut");
		// The popup's exit button: it closes the window that the popup shows.
		Popup popup = Once<Popup>("Popup");
		PopUpExit exit = Button<PopUpExit>("PopUpExit");
		popup.PopupExitCol = exit.collider;
		popup.PopupExit = exit.gameObject.AddComponent<UISprite>();
		MessagesScenes.AddToLobby(menu);
		LeaderVipScenes.AddToLobby(menu);
		GiftsScenes.AddToLobby(menu);
		SettingsScenes.AddToLobby(menu);
		TutorialScenes.AddToLobby(menu);
		FriendsScenes.AddToLobby(menu);
	}

	static void Store()
	{
		Add<Globals>("Globals");
		Add<Store>("Store");
		BuyCoins buy = Button<BuyCoins>("BuyCoins");
		Button<ExitStore>("ExitStore");

		// The bundle rows: ChooseBundle copies the row for each bundle. A row's check box is one of
		// the rows' radio buttons; picking it makes its bundle the one to buy and shows its star
		// points. Buy takes clicks once the rows are shown.
		ChooseBundle bundles = Add<ChooseBundle>("ChooseBundle");
		bundles.PopUpGame = Scenes.None<PopUpGame>();
		bundles.StoreTokenChoze = Scenes.None<StoreToken>();
		bundles.ColBuyButoon = buy.collider;
		bundles.StarLabel = Add<UILabel>("StarPoints");
		bundles.BuyCoinLabel = Add<UILabel>("BuyCoinLabel");
		bundles.BuyCoinLabel.text = "Buy";
		StoreToken row = Engine.MakePrefab("Bundle", typeof(StoreToken)).GetComponent<StoreToken>();
		row.Checkbox = Engine.Make("Checkbox", typeof(UICheckbox), typeof(StoreCheckBox), typeof(BoxCollider)).GetComponent<UICheckbox>();
		row.Checkbox.transform.parent = row.transform;
		row.Checkbox.startsChecked = false;
		row.Checkbox.radioButtonRoot = bundles.transform;
		row.Checkbox.GetComponent<StoreCheckBox>().StarLabel = bundles.StarLabel;
		bundles.StoreTokenPrefab = row;
	}

	static void Beetween()
	{
		Beetween beetween = Add<Beetween>("Beetween");
		beetween.FPS = 10;
		beetween.Loop = true;
	}
}
