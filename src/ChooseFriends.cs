/*
 * Builds and runs a scrolling picker for gift recipients. Friend records from
 * GiftStepNew.UserClients and Globals.invitable_friends each become one CheckboxToken, cloned from
 * a hidden prefab. Setting state to start or startSearch makes the next Update rebuild the token
 * list; the LayOutTokens coroutine then stacks the tokens and shows them. OnActivate copies the
 * select-all checkbox onto every token. OnClick splits the checked tokens into user-ID gifts, sent
 * through Popup.Menu, and FB.AppRequest invitations, whose Callback closes the popup.
 */
using AssemblyCSharp;
using Facebook;
using Prime31;
using SimpleJSON;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ChooseFriends : MonoBehaviour
{
	/// <summary>
	/// Callback type for the texture-loading getUrL; it receives the token the picture was
	/// requested for.
	/// </summary>
	public delegate void GetPic(CheckboxToken t, Texture2D pic);

	/// <summary>
	/// Callback type for the text-loading getUrL overload; it fires only with a non-empty response
	/// body.
	/// </summary>
	public delegate void GetWWW(string resolt);

	/// <summary>
	/// Update acts on start and startSearch and resets state to Idle before rebuilding, so each
	/// request is handled on a single frame.
	/// </summary>
	public enum State
	{
		Idle,
		start,
		startSearch,
		stop
	}

	private const char FirstHebChar = 'א';

	private const char LastHebChar = 'ת';

	public CheckboxToken CheckboxTokenPrefab;

	/// <summary>
	/// dict and dictAndroid get the same keys and values, but only dictAndroid is passed to the
	/// analytics call.
	/// </summary>
	public Dictionary<string, string> dict = new Dictionary<string, string>();

	public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();

	public List<CheckboxToken> CheckboxTokens = new List<CheckboxToken>();

	public string SearchQuery = string.Empty;

	public GiftStepNew GiftStepNew;

	public bool flag = true;

	public Popup Popup;

	/// <summary>
	/// Set by other code to request a rebuild, and polled in Update.
	/// </summary>
	public ChooseFriends.State state;

	/// <summary>
	/// randomFriend drains this pool, so after a start rebuild it holds only the entries that were
	/// not picked.
	/// </summary>
	private List<UserClientBO> friendsWithFacebook = new List<UserClientBO>();

	public UIDraggablePanel ScroolView1;

	private List<UserClientBO> friendsWithoutFacebook = new List<UserClientBO>();

	public int CountFriends;

	public int CountFriendsNoFacebook;

	public int index;

	/// <summary>
	/// objLock guards the texture download coroutine; objLock1 guards the text download and the
	/// shared www field.
	/// </summary>
	private object objLock = new object();

	public string DirectRequestTitle = "Slot & Party";

	public string DirectRequestMessage = Globals.facebookName + " sent you a gift, now click to collect it!";

	public List<string> facebook = new List<string>();

	/// <summary>
	/// Holds the recipient IDs joined by commas; Callback empties it once the request returns.
	/// </summary>
	private string DirectRequestTo = string.Empty;

	/// <summary>
	/// Counts OnActivate calls; analytics is tagged only from the second call on.
	/// </summary>
	private int press;

	private WWW www;

	private object objLock1 = new object();

	private void Start()
	{
		// Dictionary.Add throws on a duplicate key, so the four defaults are seeded only when
		// "action" is absent.
		if (!this.dict.ContainsKey("action"))
		{
			this.dict.Add("action", "null");
			this.dictAndroid.Add("action", "null");
			this.dict.Add("gift", "null");
			this.dictAndroid.Add("gift", "null");
			this.dict.Add("turned", "null");
			this.dictAndroid.Add("turned", "null");
			this.dict.Add("to", "null");
			this.dictAndroid.Add("to", "null");
		}
		// Hides the prefab's visuals so the template never shows. Clones made from it start hidden
		// as well, until LayOutTokens enables them.
		this.CheckboxTokenPrefab.Checkbox.checkSprite.enabled = false;
		this.CheckboxTokenPrefab.Background.enabled = false;
		this.CheckboxTokenPrefab.Label.enabled = false;
		this.CheckboxTokenPrefab.Line.enabled = false;
		foreach (CheckboxToken current in this.CheckboxTokens)
		{
			current.Checkbox.checkSprite.enabled = false;
			current.Background.enabled = false;
			current.Label.enabled = false;
			current.Line.enabled = false;
			current.PlayerPic.enabled = false;
		}
	}

	/// <summary>
	/// Orders by Nickname using culture-sensitive string comparison; a null Nickname on p1 throws.
	/// </summary>
	public int sortUserClientBO(UserClientBO p1, UserClientBO p2)
	{
		return p1.Nickname.CompareTo(p2.Nickname);
	}

	/// <summary>
	/// The pool must not be empty: Random.Range(0, 0) yields 0, and indexing an empty list throws.
	/// The int overload excludes its upper bound, so with Count 4 the index is 0 to 3.
	/// </summary>
	public UserClientBO randomFriend()
	{
		UserClientBO friend = null;
		if (this.friendsWithFacebook.Count == 1)
		{
			friend = this.friendsWithFacebook[0];
		}
		else
		{
			friend = this.friendsWithFacebook[UnityEngine.Random.Range(0, this.friendsWithFacebook.Count)];
		}
		// Removing the pick means repeated calls never return the same entry twice.
		this.friendsWithFacebook.Remove(friend);
		return friend;
	}

	private void Update()
	{
		if (this.state == ChooseFriends.State.start)
		{
			this.state = ChooseFriends.State.Idle;
			// Clearing CheckboxTokens drops only the references; tokens created earlier are not
			// destroyed here.
			this.friendsWithoutFacebook.Clear();
			this.friendsWithFacebook.Clear();
			this.CheckboxTokens.Clear();
			if (this.GiftStepNew.UserClients != null)
			{
				this.GiftStepNew.UIScrollBar.foreground.enabled = true;
				this.GiftStepNew.UIScrollBar.background.enabled = true;
				foreach (UserClientBO current in this.GiftStepNew.UserClients)
				{
					// A null or empty FacebookID sends the contact to the uncapped list.
					if (current.FacebookID == string.Empty || current.FacebookID == null)
					{
						this.friendsWithoutFacebook.Add(current);
					}
					else
					{
						this.friendsWithFacebook.Add(current);
					}
				}

                // Each invitable entry is expected to have "name", "id" and "url" keys; a missing
                // key makes the indexer throw KeyNotFoundException.
                if (Globals.invitable_friends != null)
                    foreach (Dictionary<string, string> invitable in Globals.invitable_friends)
                    {
                        UserClientBO friend = new UserClientBO();
                        friend.Nickname = invitable["name"];
                        friend.FacebookID = invitable["id"];
                        friend.PictureUrl = invitable["url"];
                        this.friendsWithFacebook.Add(friend);
                    }
                List<UserClientBO> list = new List<UserClientBO>();
				// Takes at most 50 random entries from the social-network pool, contacts plus
				// invitable friends. Contacts without a FacebookID (friendsWithoutFacebook) are all added
				// afterwards, so only the social pool is capped.
				for (int j = 0; j < 50; j++)
				{
					// Worked example: with 120 pooled entries, 50 are picked; with 30, all 30 are
					// picked and the remaining iterations do nothing.
					if (this.friendsWithFacebook.Count > 0)
					{
						list.Add(this.randomFriend());
					}
				}
				list.AddRange(this.friendsWithoutFacebook);
				// Sorting after the merge interleaves both groups alphabetically, so token order
				// follows nickname, not source.
				list.Sort(new Comparison<UserClientBO>(this.sortUserClientBO));
				foreach (UserClientBO friend in list)
				{
					this.AddToken(friend.Nickname, friend.PictureUrl, friend.FacebookID, friend.UserID.ToString());
				}
			}
			// Runs even when UserClients is null; it then lays out an empty list but still
			// re-enables the exit collider.
			base.StartCoroutine(this.LayOutTokens());
		}
		if (this.state == ChooseFriends.State.startSearch)
		{
			this.state = ChooseFriends.State.Idle;
			this.friendsWithoutFacebook.Clear();
			this.friendsWithFacebook.Clear();
			this.CheckboxTokens.Clear();
			if (this.GiftStepNew.UserClients != null)
			{
				this.GiftStepNew.UIScrollBar.foreground.enabled = true;
				this.GiftStepNew.UIScrollBar.background.enabled = true;
				// An empty SearchQuery matches everyone, since Contains("") is true. The query
				// "da" matches "Dana" and "ADAM" because both sides are lowercased.
				IEnumerable<UserClientBO> enumerable = from item in this.GiftStepNew.UserClients
				where item.Nickname.ToLower().Contains(this.SearchQuery.ToLower())
				select item;
				foreach (UserClientBO friend in enumerable)
				{
					if (friend.FacebookID == string.Empty || friend.FacebookID == null)
					{
						this.friendsWithoutFacebook.Add(friend);
					}
					else
					{
						this.friendsWithFacebook.Add(friend);
					}
				}
			}

            // Unlike the start path, this adds invitable friends even when UserClients is null,
            // and nothing caps the count; they are filtered by name just below.
            if (Globals.invitable_friends != null)
                foreach (Dictionary<string, string> invitable in Globals.invitable_friends)
				{
					UserClientBO friend = new UserClientBO();
					friend.Nickname = invitable["name"];
					friend.FacebookID = invitable["id"];
					friend.PictureUrl = invitable["url"];
					this.friendsWithFacebook.Add(friend);
				}
			// Merges both groups into friendsWithFacebook so that a single sort and filter covers
			// everything.
			this.friendsWithFacebook.AddRange(this.friendsWithoutFacebook);
			this.friendsWithFacebook.Sort(new Comparison<UserClientBO>(this.sortUserClientBO));
			IEnumerable<UserClientBO> enumerable2 = from item in this.friendsWithFacebook
			where item.Nickname.ToLower().Contains(this.SearchQuery.ToLower())
			select item;
			foreach (UserClientBO friend in enumerable2)
			{
				this.AddToken(friend.Nickname, friend.PictureUrl, friend.FacebookID, friend.UserID.ToString());
			}
			base.StartCoroutine(this.LayOutTokens());
		}
	}

	/// <summary>
	/// Stacks tokens top-down, 75 units apart: y is 0, -75 and -150 for the first three. Every
	/// token is shown and checked, so all start selected.
	/// </summary>
	private IEnumerator LayOutTokens()
	{
        float y = 0f;
        foreach (CheckboxToken t in CheckboxTokens)
        {
            t.transform.localPosition = new Vector3(0f, y, -61.99998f);
            y -= 75f;

            t.Checkbox.checkSprite.enabled = true;
            t.Background.enabled = true;
            t.Label.enabled = true;
            t.Line.enabled = true;
            t.PlayerPic.enabled = true;
            t.Checkbox.isChecked = true;
        }
        // The short wait before ResetPosition lets the draggable panel take in the newly enabled
        // tokens.
        yield return new WaitForSeconds(0.01f);
		this.ScroolView1.ResetPosition();
        this.Popup.PopupExitCol.enabled = true;
        yield break;
    }

    private bool IsHebrew(char c)
	{
		return c >= FirstHebChar && c <= LastHebChar;
	}

	/// <summary>
	/// Clones the prefab, fills it with one friend's data and queues it for LayOutTokens; the token
	/// stays hidden until then.
	/// </summary>
	public void AddToken(string s, string pic, string facebookid, string Userid)
	{
		CheckboxToken checkboxToken = UnityEngine.Object.Instantiate(this.CheckboxTokenPrefab) as CheckboxToken;

        bool isHebrew = false;
		// A name counts as Hebrew when any of its characters is in the Hebrew range.
		for (int i = 0; i < s.Length; i++)
		{
			char c = s[i];
			isHebrew = isHebrew || this.IsHebrew(c);
		}

		// A Hebrew name has all its characters reversed, Latin letters and digits included. For
		// example, two Hebrew letters followed by "12" become "21" followed by the two letters in
		// swapped order.
		if (isHebrew)
		{
			string reversed = string.Empty;
			for (int j = 0; j < s.Length; j++)
			{
				char c2 = s[j];
				reversed = c2 + reversed;
			}
			s = reversed;
		}
		checkboxToken.Label.text = s;
		checkboxToken.PlayerPicString = pic;
		checkboxToken.transform.parent = base.transform;
		checkboxToken.facebookid = facebookid;
		checkboxToken.FreeCoinsCheckBox.ChooseFriends = this;
		checkboxToken.Userid = Userid;
		checkboxToken.transform.localScale = new Vector3(120f, 120f, 1f);
		// With no picture URL, the token counts as ready at once; otherwise GetTexture sets
		// isPlayerPic after a successful download.
		if (pic != string.Empty)
		{
			base.StartCoroutine(this.getUrL(pic, new GetPic(this.GetTexture), checkboxToken));
		}
		else
		{
			checkboxToken.isPlayerPic = true;
		}
		this.CheckboxTokens.Add(checkboxToken);
	}

	/// <summary>
	/// Yields until the request finishes. A failed request or a null texture skips the callback, so
	/// isPlayerPic stays false for that token.
	/// </summary>
	public IEnumerator getUrL(string Url, GetPic Callback, CheckboxToken t)
	{
		lock (this.objLock)
		{
			Texture2D temp = null;
			WWW www = new WWW(Url);
			while (!www.isDone)
			{
				yield return www;
			}
			if (www.error == null)
			{
				temp = www.texture;
			}
			if (temp != null && Callback != null)
			{
				Callback(t, temp);
			}
			www.Dispose();
		}
		yield break;
	}

	/// <summary>
	/// If the shader is not found, the picture keeps its prefab material, but the token is still
	/// marked as having its picture.
	/// </summary>
	public void GetTexture(CheckboxToken t, Texture2D pic)
	{
		Shader shader = Shader.Find("Unlit/Transparent Colored");
		if (shader != null)
		{
			Material material = new Material(shader);
			material.mainTexture = pic;
			t.PlayerPic.material = material;
			t.PlayerPic.transform.localScale = new Vector3(32f, 32f, 0f);
		}
		t.isPlayerPic = true;
	}

	public void OnActivate()
	{
		this.press++;
		if (this.press > 1)
		{
			// Fresh dictionaries replace the seeded ones, so each event carries only this call's
			// attributes.
			this.dict = new Dictionary<string, string>();
			this.dictAndroid = new Dictionary<string, string>();
			if (this.GiftStepNew.CheckboxAll.isChecked)
			{
				this.dict["turned"] = "on";
				this.dictAndroid["turned"] = "on";
			}
			else
			{
				this.dict["turned"] = "off";
				this.dictAndroid["turned"] = "off";
			}
			this.dict["action"] = "send to all";
			this.dictAndroid["action"] = "send to all";
			this.dict["gift"] = "null";
			this.dictAndroid["gift"] = "null";
			this.dict["to"] = "null";
			this.dictAndroid["to"] = "null";
			Localytics.tagEventWithAttributes("send gifts", this.dictAndroid);
		}
		// Copies the select-all state onto every token, on the first call as well.
		using (List<CheckboxToken>.Enumerator enumerator = this.CheckboxTokens.GetEnumerator())
		{
			while (enumerator.MoveNext())
			{
				CheckboxToken current = enumerator.Current;
				if (this.GiftStepNew.CheckboxAll.isChecked)
				{
					current.Checkbox.isChecked = true;
				}
				else
				{
					current.Checkbox.isChecked = false;
				}
			}
		}
	}

	/// <summary>
	/// Routing for each checked token: Userid "7" with a facebookid goes to both lists; Userid "7"
	/// without one goes only to userIds; Userid "-1" with a facebookid goes only to facebookIds;
	/// Userid "-1" without one is dropped.
	/// </summary>
	public void OnClick()
	{
		List<string> userIds = new List<string>();
		List<string> facebookIds = new List<string>();
		foreach (CheckboxToken current in this.CheckboxTokens)
		{
			if (current.Checkbox.isChecked)
			{
				if (current.Userid != "-1" && !(current.facebookid == string.Empty) && current.facebookid != null)
				{
					userIds.Add(current.Userid);
					facebookIds.Add(current.facebookid);
				}
				if (current.Userid != "-1")
				{
					if (current.facebookid == string.Empty || current.facebookid == null)
					{
						userIds.Add(current.Userid);
					}
				}
				if (current.Userid == "-1" && !(current.facebookid == string.Empty) && current.facebookid != null)
				{
					facebookIds.Add(current.facebookid);
				}
			}
		}
		if (userIds.Count != 0)
		{
			// Globals.giftid must parse as an int; otherwise int.Parse throws before any request
			// is sent.
			this.setGiftToMyFriends(userIds, int.Parse(Globals.giftid), facebookIds);
		}
		if (facebookIds.Count != 0)
		{
			this.CallAppRequestAsDirectRequest(facebookIds);
		}
		AppsFlyer.trackEvent("send gifts", "send gifts");
		// A token that is in both lists is counted twice in this total.
		int count = facebookIds.Count + userIds.Count;
		this.dict = new Dictionary<string, string>();
		this.dictAndroid = new Dictionary<string, string>();
		this.dict["action"] = "sent";
		this.dictAndroid["action"] = "sent";
		this.dict["turned"] = "null";
		this.dictAndroid["turned"] = "null";
		this.dict["gift"] = "null";
		this.dictAndroid["gift"] = "null";
		this.dict["to"] = count.ToString();
		this.dictAndroid["to"] = count.ToString();
		Localytics.tagEventWithAttributes("send gifts", this.dictAndroid);
		// The popup closes here only when user-ID gifts were sent; sends made only of invitations
		// close it from Callback.
		if (userIds.Count != 0)
		{
			this.Popup.OffGiftNew();
		}
	}

	private void CallAppRequestAsDirectRequest(List<string> ids)
	{
		// facebook refers to the caller's list itself, so the Clear in Callback empties that same
		// list.
		facebook = ids;
		foreach (string current in this.facebook)
		{
			if (string.IsNullOrEmpty(this.DirectRequestTo))
			{
				this.DirectRequestTo = current;
			}
			else
			{
				this.DirectRequestTo = this.DirectRequestTo + "," + current;
			}
		}
		if (string.IsNullOrEmpty(this.DirectRequestTo))
		{
			// Reached when ids is empty and no earlier ids remain. OnClick only calls this
			// with a non-empty list.
			throw new ArgumentException("\"To Comma Ids\" must be specificed", "to");
		}
		// Splitting the joined string gives back the recipient array that FB.AppRequest takes.
		string[] to = this.DirectRequestTo.Split(new char[]
		{
			','
		});
		FB.AppRequest(this.DirectRequestMessage, to, null, null, null, string.Empty, "Slot & Party", new FacebookDelegate(this.Callback));
	}

	private void Callback(FBResult result)
	{
		this.DirectRequestTo = string.Empty;
		JSONNode jSONNode = JSON.Parse(result.Text);
		// The popup closes only when the response has no "cancelled" key and recipients were
		// pending.
		if (!jSONNode.ContainsKey("cancelled") && this.facebook.Count != 0)
		{
			this.Popup.OffGiftNew();
		}
		this.facebook.Clear();
	}

	/// <summary>
	/// Sends one gift to one user ID; giftid must parse as an int.
	/// </summary>
	public void OnClickSendBack(string useridname, string giftid)
	{
		List<string> list = new List<string>();
		list.Add(useridname);
		if (list.Count != 0)
		{
            this.setGiftToMyFriends(list, int.Parse(giftid), null);
        }
	}

	private void setGiftToMyFriends(List<string> MyFriends, int GiftId, List<string> MyFriendsFacebook)
	{
		// For each ID, the last matching contact is removed from GiftStepNew.UserClients so it is
		// not offered again. With no match, item stays a fresh object that is not in the list.
		for (int i = 0; i < MyFriends.Count; i++)
		{
			UserClientBO item = new UserClientBO();
			foreach (UserClientBO current in this.GiftStepNew.UserClients)
			{
				if (current.UserID.ToString() == MyFriends[i])
				{
					item = current;
				}
			}
			this.GiftStepNew.UserClients.Remove(item);
		}
        // Sends the user IDs and gift ID through Popup.Menu, with setGiftToMyFriendsResult as the
        // result callback.
        this.Popup.Menu.WebShareJsonForGifts(MyFriends, GiftId, null, new Menu.GetWWW(this.setGiftToMyFriendsResult));
    }

	/// <summary>
	/// Stores the request in the shared www field. The callback runs after the lock is released,
	/// and only when the body is not empty.
	/// </summary>
	public IEnumerator getUrL(string Url, GetWWW Callback)
	{
		string temp = string.Empty;
		lock (this.objLock1)
		{
			this.www = new WWW(Url);
			while (!this.www.isDone)
			{
				yield return this.www;
			}
			if (this.www.error == null)
			{
				temp = this.www.text;
			}
			this.www.Dispose();
		}
		if (temp != string.Empty && Callback != null)
		{
			Callback(temp);
		}
		yield break;
	}

	private void setGiftToMyFriendsResult(string result)
	{
	}
}
