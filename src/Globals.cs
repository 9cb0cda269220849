using System;
using System.Collections.Generic;
using AssemblyCSharp;
using Soomla.Store;
using UnityEngine;

/// <summary>
/// State shared by every scene: the client, the login and connection flags, the player's friends,
/// sound settings and the chosen machine. All members but the machine type are static; Instance is
/// the Globals component awake in the current scene.
/// </summary>
public class Globals : MonoSingleton<Globals>
{
	public class SlotMachineToken
	{
		public string Icon;

		public SlotMachineToken(string icon)
		{
			Icon = icon;
		}
	}

	/// <summary>
	/// The symbols of one machine: the reel tokens and the bonus round's tokens.
	/// </summary>
	public class MachineTypeTokens
	{
		public SlotMachineToken[] tokens;
		public SlotMachineToken[] bonusToken;
		public SlotMachineToken[] winBonusToken;
		public SlotMachineToken[] looseBonusToken;
	}

	public class InitialParameters
	{
		public string nameOfBonusAtlas;
	}

	public enum ArrayExceptionID
	{
		MaxOravage = 1,
		MinOravage = 2
	}

	public enum TypeShare
	{
		GiftToFriend = 6
	}

	public delegate void runOnMarketPurchase(string Url1);
	public delegate void runOnMarketCancelled();
	public delegate void runOnMarketFinish();

	public static event runOnMarketPurchase runOnMarketPurchaseEvent;
	public static event runOnMarketCancelled runOnMarketCancelledEvent;
	public static event runOnMarketFinish runOnMarketFinishEvent;

	/// <summary>
	/// Machine ids of levels 1 to 9, as the lobby buttons name them.
	/// </summary>
	public static readonly string[] MachineIds = { "Atlasp", "Atlasw", "Atlasa", "AtlasAladdin", "AtlasCarnival", "AtlasTravel", "AtlasSpa", "AtlasCafe", "AtlasCafeNew" };

	public MachineTypeTokens MachineType;

	public static Client client = Client.Instance();
	public static Guid GuidZero = Guid.Empty;

	public static bool LoginFailed;
	public static bool NoInternetConnection;
	public static bool YesInternetConnection;
	public static bool LittleDelay;
	public static bool AllreadyCallFaceBook;
	public static bool flagOnline;

	public static string AnroidVersion = string.Empty;
	public static string IphoneVersion = string.Empty;
	public static string apn = string.Empty;

	public static string facebookID = string.Empty;
	public static string facebookName = string.Empty;
	public static string facebookPicture = string.Empty;
	public static string gender = string.Empty;

	public static int MyLevel;
	public static int ChoosingLevel;
	public static int LevelFriend;
	public static string DeviceModel = string.Empty;

	public static bool simulate4G;
	public static bool simulate5G;
	public static bool simulateIPad;
	public static bool simulate3G;
	public static bool AndroidStandard;

	public static List<Dictionary<string, string>> invitable_friends = new List<Dictionary<string, string>>();
	public static List<string> friendFacebook = new List<string>();
	public static List<UserClientBO> FriendsFromServer = new List<UserClientBO>();
	public static List<UserClientBO> AllFriends = new List<UserClientBO>();
	public static List<UserClientBO> AllFriendsForPoUp = new List<UserClientBO>();
	public static List<string> AllMyFriends = new List<string>();
	public static List<long> AllFriendsLong = new List<long>();
	public static List<MessageBO> Messages = new List<MessageBO>();

	public static bool flagToBackLobby;
	public static bool flagWarningMessage;
	public static int TototurialLogo;

	public static string giftid = "0";
	public static int giftidamount;
	public static string giftidDescription = string.Empty;
	public static string giftidPicture = string.Empty;

	/// <summary>
	/// 1 = no tutorial; 0 = the tutorial table runs.
	/// </summary>
	public static int Tototurial = 1;
	public static long ToturialIUserIDOriginal;
	public static long originalCash;

	public static bool isMenu;
	public static bool ExitFromStore;
	public static bool BuyFromStore;
	public static bool buyFromVip;
	public static string lastestbuypopupname = string.Empty;

	public static Dictionary<string, string> StoreList;

	public static string MachineTypeIDentification = string.Empty;
	public static string levelofslots = string.Empty;
	public static bool isFriendLevel;
	public static bool isMyLevel;

	public static UIAtlas atlas;
	public static UIAtlas atlasBonus;

	/// <summary>
	/// True means the sound is on.
	/// </summary>
	public static bool MutedOn = true;
	public static bool mutedOn1 = true;
	public static float MusicVolume = 1f;
	public static float MusicVolume1 = 1f;
	public static float MusicVolume2 = 1f;
	public static float FxVolume = 1f;
	public static float fxVolume1 = 1f;
	public static bool flagForMusicHalf;

	/// <summary>
	/// Fills MachineType with the symbols of the machine: reel tokens Pic1 to Pic14, as many as a
	/// table's NumberOfPictures (10 scatter, 11 bonus, 12 wild), and the bonus round's tokens, each
	/// prefixed with the machine id.
	/// </summary>
	public void SelectMachineType(string id)
	{
		MachineType = new MachineTypeTokens();
		MachineType.tokens = Tokens(id + "Pic", 1, 14);
		MachineType.bonusToken = Tokens(id + "Bonus", 1, 8);
		MachineType.winBonusToken = Tokens(id + "Win", 1, 4);
		MachineType.looseBonusToken = Tokens(id + "Loose", 1, 4);
	}

	private static SlotMachineToken[] Tokens(string prefix, int from, int till)
	{
		SlotMachineToken[] tokens = new SlotMachineToken[till - from + 1];
		for (int i = from; i <= till; i++)
		{
			tokens[i - from] = new SlotMachineToken(prefix + i);
		}
		return tokens;
	}

	/// <summary>
	/// The bonus atlas of a known machine; an unknown id gives no atlas name.
	/// </summary>
	public InitialParameters getInitialParameters(string id)
	{
		InitialParameters parameters = new InitialParameters();
		if (Array.IndexOf(MachineIds, id) >= 0)
		{
			parameters.nameOfBonusAtlas = id + "Bonus";
		}
		return parameters;
	}

	public static string addurl(string url)
	{
		return url;
	}

	public static List<UserClientBO> MakeFacebookInvitable_FriendsOnly()
	{
		List<UserClientBO> friends = new List<UserClientBO>();
		if (invitable_friends == null)
		{
			return friends;
		}
		foreach (Dictionary<string, string> friend in invitable_friends)
		{
			UserClientBO user = new UserClientBO();
			user.Nickname = friend["name"];
			user.FacebookID = friend["id"];
			user.PictureUrl = friend["url"];
			friends.Add(user);
		}
		return friends;
	}

	public static void OnMarketPurchase(PurchasableVirtualItem pvi, string payload, Dictionary<string, string> extra)
	{
		string url = "https://game-backend.example/ashtestwebservice/BundleHandler.ashx?Op=ShoppingAtTheGoogleStore&Session=" + client.Session.ToString() + "&BundleID=" + pvi.ItemId + "&signature=" + payload;
		if (runOnMarketPurchaseEvent != null)
		{
			runOnMarketPurchaseEvent(url);
		}
		if (runOnMarketFinishEvent != null)
		{
			runOnMarketFinishEvent();
		}
	}

	public static void OnMarketPurchaseCancelled(PurchasableVirtualItem pvi)
	{
		if (runOnMarketCancelledEvent != null)
		{
			runOnMarketCancelledEvent();
		}
		if (runOnMarketFinishEvent != null)
		{
			runOnMarketFinishEvent();
		}
	}

	public static void OnRestoreTransactionsFinished(bool success)
	{
	}

	/// <summary>
	/// The server's answer to a purchase: the player's state after it. As in
	/// BuyCoins.ShoppingAtTheAppleStoreResolt, a zero UserCash (a refused purchase) changes nothing;
	/// otherwise the state is applied and the lobby reports the purchase when the store is left.
	/// </summary>
	public static void ShoppingAtTheFacebookStoreresolt(string result)
	{
		var N = SimpleJSON.JSON.Parse(result);
		long userCash = long.Parse(N["UserCash"]);
		if (userCash != 0)
		{
			BuyFromStore = true;
			client.uGameBO.UserCash = userCash;
			client.uGameBO.PointsToTheNextLevel = long.Parse(N["PointsToTheNextLevel"]);
			client.uGameBO.CurrentLevelPoints = long.Parse(N["CurrentLevelPoints"]);
			client.uGameBO.LevelGame = N["LevelGame"].AsInt;
		}
	}

	public static void ClearMarketPurchaseEvent()
	{
		runOnMarketPurchaseEvent = null;
	}

	public static void ClearMarketCancelledEvent()
	{
		runOnMarketCancelledEvent = null;
	}

	public static void ClearMarketFinishEvent()
	{
		runOnMarketFinishEvent = null;
	}
}
