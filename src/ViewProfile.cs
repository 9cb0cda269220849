using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// The profile card of a seated player, opened by a tap on his seat.
/// </summary>
public class ViewProfile : MonoBehaviour
{
	public UILabel UserProfileLabel;
	public UILabel UserProfileCash;
	public UILabel AddBuddyLabel;
	public UILabel SendGiftLabel;
	public UILabel LabelNotification;
	public UILabel LeaderLabel;
	public UISprite UserProfile;
	public UISprite Star;
	public UISprite Background;
	public UISprite LeaderLocation;
	public UISprite AddBuddySprite;
	public UISprite SendGiftSprite;
	public UITexture UserProfilePic;
	public Collider SendGiftCol;
	public Collider AddBuddyCol;
	public SendGiftGame SendGiftGame;
	public AddBuddyGame AddBuddyGame;

	private Player player;
	private string _middlenumber = string.Empty;

	public Player Player
	{
		get { return player; }
		set
		{
			player = value;
			UserProfileLabel.text = player.UserName;
			UserProfileCash.text = player.TotalCash.ToString();
			SendGiftGame.userid = player.UserID.ToString();
			AddBuddyGame.userid = player.UserID.ToString();
		}
	}

	/// <summary>
	/// The player's rank on the leaderboard.
	/// </summary>
	public string middlenumber
	{
		get { return _middlenumber; }
		set
		{
			_middlenumber = value;
			LeaderLabel.text = value;
		}
	}
}
