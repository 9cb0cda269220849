using System.Collections;
using System.Globalization;
using AssemblyCSharp;
using UnityEngine;

/// <summary>
/// The profile card of a seated player, opened by a tap on his seat: his name, cash, stars, picture
/// and rank, and the user id that Add buddy and Send gift act on.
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
	private CultureInfo ci = new CultureInfo("en-us");

	public Player Player
	{
		get { return player; }
		set
		{
			player = value;
			UserProfileLabel.text = player.UserName;
			UserProfileCash.text = player.TotalCash.ToString("N01", ci).Replace(".0", string.Empty);
			// Stars from 1 to 5 pick the sprite, as the lobby's friend cards do.
			if (player.Stars >= 1 && player.Stars <= 5)
			{
				string[] stars = { "b1@2x~iphone", "s2@2x~iphone", "g3@2x~iphone", "p4@2x~iphone", "d5@2x~iphone" };
				Star.spriteName = stars[player.Stars - 1];
			}
			if (!string.IsNullOrEmpty(player.PictureUrl))
			{
				StartCoroutine(GetTexture(player.PictureUrl));
			}
			SendGiftGame.userid = player.UserID.ToString();
			AddBuddyGame.userid = player.UserID.ToString();
		}
	}

	/// <summary>
	/// The player's rank on the leaderboard by cash, shown on the leader badge while the card is.
	/// </summary>
	public string middlenumber
	{
		get { return _middlenumber; }
		set
		{
			_middlenumber = value;
			LeaderLabel.text = value;
			LeaderLabel.enabled = LeaderLocation.enabled;
		}
	}

	IEnumerator GetTexture(string Url)
	{
		WWW www = new WWW(Url);
		yield return www;
		Shader shader = Shader.Find("Unlit/Transparent Colored");
		if (www.error == null && shader != null)
		{
			Material material = new Material(shader);
			material.mainTexture = www.texture;
			UserProfilePic.material = material;
		}
		www.Dispose();
	}
}
