/*
 * Builds a scrollable list of friends the player can tick, sends the invitation, and rewards the
 * player. Setting state to start or startSearch makes Update rebuild the list once from
 * FriendsFromServer and Globals.invitable_friends. It creates one token per friend through
 * AddToken, lays them out in the LayOutTokens coroutine, and loads pictures in the background
 * through getUrL and GetTexture. OnClick gathers the checked IDs into the shared facebook list,
 * logs an analytics event, and either sends a social-network app request or closes the popup.
 * After a request that is not cancelled, Callback posts the IDs through SendAsk, and a numeric
 * reply is counted into the cash with sound and a blinking symbol.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using Facebook;
using SimpleJSON;
using UnityEngine;

public class ChooseFriendsFaceBook : MonoBehaviour
{
	/// <summary>
	/// Update acts on start and startSearch only once each time they are set, and returns the state
	/// to Idle.
	/// </summary>
	public enum State {
		Idle,
		start,
		startSearch,
		stop
	}

	/// <summary>
	/// Inclusive range of Hebrew letters used by IsHebrew; the final letter forms fall inside it.
	/// </summary>
	private const char FirstHebChar = 'א';

	private const char LastHebChar = 'ת';

    public CheckboxToken CheckboxTokenPrefab;

    public FreeCoins1 FreeCoins1;

    public Popup Popup;

    /// <summary>
    /// Analytics attributes, with dictAndroid filled with the same keys. Start seeds default
    /// entries, and OnActivate and OnClick replace both dictionaries with new ones before each
    /// event.
    /// </summary>
    public Dictionary<string, string> dict = new Dictionary<string, string>();

    public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();

    public delegate void GetPic(CheckboxToken t, Texture2D pic);

    public State state;

	public UISlicedSprite Symbol;

    public AudioSource AudioCashWinning;

    public UIDraggablePanel ScroolView1;

	/// <summary>
	/// Tokens created by AddToken in display order. The list is cleared at the start of each
	/// rebuild and read by LayOutTokens, OnActivate and OnClick.
	/// </summary>
	public List<CheckboxToken> CheckboxTokenFriendFeed = new List<CheckboxToken>();

	/// <summary>
	/// Friends are split by whether FacebookID is null or empty; invitable friends are always
	/// treated as having an ID.
	/// </summary>
	public List<UserClientBO> FriendsFromServer;

	public int CountFriends;

	public int CountFriendsNoFacebook;

	public string SearchQuery = string.Empty;

	/// <summary>
	/// Number of OnActivate calls; the analytics event is sent only from the second call on.
	/// </summary>
	private int press;

	/// <summary>
	/// Number of checked tokens at the last OnClick, passed to Popup.OffFreeGift.
	/// </summary>
	public int countCheckbox;

	public bool flag = true;

	private List<UserClientBO> friendsWithFacebook = new List<UserClientBO>();

	private List<UserClientBO> friendsWithoutFacebook = new List<UserClientBO>();

	private object objLock = new object();

	public string DirectRequestTitle = "Slot & Party";

	public string DirectRequestMessage = Globals.facebookName + " is now playing Slot & Party, hurry up and enter now to play together";

	/// <summary>
	/// Selected IDs shared by OnClick, CallAppRequestAsDirectRequest and Callback; Callback empties
	/// it after each request.
	/// </summary>
	public List<string> facebook = new List<string>();

	/// <summary>
	/// Comma-joined ID string built by CallAppRequestAsDirectRequest. It must be empty before
	/// building, and Callback resets it to empty.
	/// </summary>
	private string DirectRequestTo = string.Empty;

	private bool IsHebrew(char c)
	{
		return c >= FirstHebChar && c <= LastHebChar;
	}

	private void Start()
	{
		// The guard keeps the defaults from being added a second time, since Dictionary.Add throws
		// on a duplicate key.
		if (!this.dict.ContainsKey("action"))
		{
			this.dict.Add("action", "send to all");
			this.dictAndroid.Add("action", "send to all");
			this.dict.Add("from", "null");
			this.dictAndroid.Add("from", "null");
			this.dict.Add("turned", "null");
			this.dictAndroid.Add("turned", "null");
			this.dict.Add("friends invited", "null");
			this.dictAndroid.Add("friends invited", "null");
		}
		// Instantiate copies the enabled flags, so hiding the prefab's parts makes every clone
		// from AddToken start hidden until LayOutTokens shows it.
		this.CheckboxTokenPrefab.Checkbox.checkSprite.enabled = false;
		this.CheckboxTokenPrefab.Background.enabled = false;
		this.CheckboxTokenPrefab.Label.enabled = false;
		this.CheckboxTokenPrefab.Line.enabled = false;
		foreach (CheckboxToken t in this.CheckboxTokenFriendFeed)
		{
			t.Checkbox.checkSprite.enabled = false;
			t.Background.enabled = false;
			t.Label.enabled = false;
			t.Line.enabled = false;
			t.PlayerPic.enabled = false;
		}
	}

	/// <summary>
	/// Removes and returns one entry of friendsWithFacebook. The caller checks that it is not
	/// empty, since an empty list would throw here.
	/// </summary>
	public UserClientBO randomFriend()
	{
		UserClientBO ret = null;
		if (this.friendsWithFacebook.Count == 1)
		{
			ret = this.friendsWithFacebook[0];
		}
		else
		{
			// Range with int bounds excludes the upper bound, so the index runs from 0 to Count-1.
			ret = this.friendsWithFacebook[UnityEngine.Random.Range(0, this.friendsWithFacebook.Count)];
		}
		this.friendsWithFacebook.Remove(ret);
		return ret;
	}

	/// <summary>
	/// Polls state each frame; both branches rebuild the token list from scratch and then start
	/// LayOutTokens.
	/// </summary>
	private void Update()
	{
		if (this.state == State.start)
		{
			// State is reset first so this rebuild runs only once per request.
			this.state = State.Idle;
			this.friendsWithoutFacebook.Clear();
			this.friendsWithFacebook.Clear();
			this.CheckboxTokenFriendFeed.Clear();
			if (this.FriendsFromServer != null)
			{
				foreach (UserClientBO item in this.FriendsFromServer)
				{
					if (item.FacebookID == string.Empty || item.FacebookID == null)
					{
						this.friendsWithoutFacebook.Add(item);
					}
					else
					{
						this.friendsWithFacebook.Add(item);
					}
				}
			}
			if (Globals.invitable_friends != null)
			{
				// Each entry must have the keys name, id and url; a missing key throws
				// KeyNotFoundException.
				foreach (Dictionary<string, string> dictionary in Globals.invitable_friends)
				{
					UserClientBO userClientBO = new UserClientBO();
					userClientBO.Nickname = dictionary["name"];
					userClientBO.FacebookID = dictionary["id"];
					userClientBO.PictureUrl = dictionary["url"];
					this.friendsWithFacebook.Add(userClientBO);
				}
			}
			this.FreeCoins1.UIScrollBar.foreground.enabled = true;
			this.FreeCoins1.UIScrollBar.background.enabled = true;
			List<UserClientBO> list = new List<UserClientBO>();
			// Picks at most 50 friends with a social-network ID at random. Friends without one
			// (friendsWithoutFacebook) are all added after this step, so they are never capped.
			for (int i = 0; i < 50; i++)
			{
				if (this.friendsWithFacebook.Count > 0)
				{
					list.Add(this.randomFriend());
				}
			}
			list.AddRange(this.friendsWithoutFacebook);
			// Sorting after the random pick merges the capped selection and the ID-less friends
			// into one alphabetical list. Example: with 80 ID holders and 5 without, 55 tokens
			// result, minus any named exactly Guest.
			list.Sort(new Comparison<UserClientBO>(this.sortUserClientBO));
			foreach (UserClientBO friend in list)
			{
				if (!(friend.Nickname == "Guest"))
				{
					this.AddToken(friend.Nickname, friend.FacebookID, friend.PictureUrl);
				}
			}
			base.StartCoroutine(this.LayOutTokens());
		}
		if (this.state == State.startSearch)
		{
			this.state = State.Idle;
			this.friendsWithoutFacebook.Clear();
			this.friendsWithFacebook.Clear();
			this.CheckboxTokenFriendFeed.Clear();
			if (this.FriendsFromServer != null)
			{
				// Sorts FriendsFromServer itself in place, so its order also changes for later
				// rebuilds.
				this.FriendsFromServer.Sort(new Comparison<UserClientBO>(this.sortUserClientBO));
				// Case-insensitive substring match on Nickname; an empty SearchQuery matches every
				// name.
				IEnumerable<UserClientBO> enumerable = from item in this.FriendsFromServer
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
			if (Globals.invitable_friends != null)
			{
				foreach (Dictionary<string, string> dictionary in Globals.invitable_friends)
				{
					UserClientBO userClientBO = new UserClientBO();
					userClientBO.Nickname = dictionary["name"];
					userClientBO.FacebookID = dictionary["id"];
					userClientBO.PictureUrl = dictionary["url"];
					this.friendsWithFacebook.Add(userClientBO);
				}
			}
			this.FreeCoins1.UIScrollBar.foreground.enabled = true;
			this.FreeCoins1.UIScrollBar.background.enabled = true;
			// Unlike the start branch, search has no 50-entry cap. ID-less friends are merged into
			// the same list, which is sorted and filtered again, so the invitable friends added
			// above are filtered too.
			this.friendsWithFacebook.AddRange(this.friendsWithoutFacebook);
			this.friendsWithFacebook.Sort(new Comparison<UserClientBO>(this.sortUserClientBO));
			IEnumerable<UserClientBO> enumerable2 = from item in this.friendsWithFacebook
			where item.Nickname.ToLower().Contains(this.SearchQuery.ToLower())
			select item;
			foreach (UserClientBO friend in enumerable2)
			{
				if (!(friend.Nickname == "Guest"))
				{
					this.AddToken(friend.Nickname, friend.FacebookID, friend.PictureUrl);
				}
			}
			base.StartCoroutine(this.LayOutTokens());
		}
	}

	public int sortUserClientBO(UserClientBO p1, UserClientBO p2)
	{
		// Culture-sensitive comparison of nicknames, used by every sort in this class.
		return p1.Nickname.CompareTo(p2.Nickname);
	}

	private IEnumerator LayOutTokens()
	{
		float y = 0f;
		foreach (CheckboxToken t in this.CheckboxTokenFriendFeed)
		{
			// Tokens stack downward 75 units apart from y = 0, so the third token sits at y =
			// -150.
			t.transform.localPosition = new Vector3(0f, y, -61.99998f);
			y -= 75f;
			t.Checkbox.checkSprite.enabled = true;
			t.Background.enabled = true;
			t.Label.enabled = true;
			t.Line.enabled = true;
			t.PlayerPic.enabled = true;
			// Every token starts checked.
			t.Checkbox.isChecked = true;
		}
		// Waits at least one frame before publishing the count, resetting the scroll view and
		// enabling the exit collider.
		yield return new WaitForSeconds(0.01f);
		FreeCoins1.count = this.CheckboxTokenFriendFeed.Count;
		flag = true;
		if (FreeCoins1.count == 0)
		{
			// Only the zero case writes the label here.
			FreeCoins1.LabelNumbers.text = "0";
		}
		ScroolView1.ResetPosition();
		Popup.PopupExitCol.enabled = true;
		yield break;
	}

    public void AddToken(string Name, string facebookid, string picurl)
	{
        // Clones the prefab, labels it, parents it under this object at scale 120 and starts its
        // picture download. The token is appended to CheckboxTokenFriendFeed but stays hidden
        // until LayOutTokens runs.
        CheckboxToken checkboxToken = (CheckboxToken)UnityEngine.Object.Instantiate(this.CheckboxTokenPrefab);
		string reversed = string.Empty;
		bool isHebrew = false;

		// A name is reversed when any of its characters is a Hebrew letter.
		foreach(char c in Name)
		{
			isHebrew = isHebrew || this.IsHebrew(c);
		}

		if (isHebrew)
		{
			// Reverses the whole string character by character. An empty Name leaves isHebrew false
			// and the name unchanged.
			foreach (char c in Name)
			{
				reversed = c + reversed;
			}
			Name = reversed;
		}
		checkboxToken.Label.text = Name;
		checkboxToken.transform.parent = base.transform;
		checkboxToken.facebookid = facebookid;
		checkboxToken.FreeCoinsCheckBox.ChooseFriendsFaceBook = this;
		checkboxToken.FreeCoinsCheckBox.FreeCoins1 = this.FreeCoins1;
		checkboxToken.transform.localScale = new Vector3(120f, 120f, 1f);
		// Without a picture URL the token is marked as having its picture at once; otherwise
		// GetTexture sets that flag when the download finishes.
		if (picurl != string.Empty)
		{
			base.StartCoroutine(this.getUrL(picurl, new GetPic(this.GetTexture), checkboxToken));
		}
		else
		{
			checkboxToken.isPlayerPic = true;
		}
		this.CheckboxTokenFriendFeed.Add(checkboxToken);
	}

    public IEnumerator getUrL(string Url, GetPic Callback, CheckboxToken t)
	{
		// Waits on the request frame by frame. On an error or when no texture comes back,
		// GetTexture is not called for this token.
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
			www = null;
		}
		yield break;
	}

    public void GetTexture(CheckboxToken t, Texture2D pic)
	{
		// When the shader is not found the picture is not applied, but the token is still marked
		// as having its picture.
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
		// Each call after the first logs whether the select-all checkbox is on. Every call then
		// copies that checkbox's state to every token.
		this.press++;
		if (this.press > 1)
		{
			this.dict = new Dictionary<string, string>();
			this.dictAndroid = new Dictionary<string, string>();
			if (this.FreeCoins1.CheckboxAll.isChecked)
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
			this.dict["from"] = "null";
			this.dictAndroid["from"] = "null";
			this.dict["friends invited"] = "null";
			this.dictAndroid["friends invited"] = "null";
			Prime31.Localytics.tagEventWithAttributes("invite friends", this.dictAndroid);
		}
		foreach (CheckboxToken checkboxToken in this.CheckboxTokenFriendFeed)
		{
			if (this.FreeCoins1.CheckboxAll.isChecked)
			{
				checkboxToken.Checkbox.isChecked = true;
			}
			else
			{
				checkboxToken.Checkbox.isChecked = false;
			}
		}
	}

	public void OnClick()
	{
		// Counts checked tokens and appends their usable IDs. A null, empty or
		// NOT_USED_ON_IOS_FACEBOOK ID still counts toward countCheckbox but is not invited.
		this.countCheckbox = 0;
		foreach (CheckboxToken checkboxToken in this.CheckboxTokenFriendFeed)
		{
			if (checkboxToken.Checkbox.isChecked)
			{
				this.countCheckbox++;
				if (checkboxToken.facebookid != null && checkboxToken.facebookid != "NOT_USED_ON_IOS_FACEBOOK" && checkboxToken.facebookid != string.Empty)
				{
					this.facebook.Add(checkboxToken.facebookid);
				}
			}
		}
		this.dict = new Dictionary<string, string>();
		this.dictAndroid = new Dictionary<string, string>();
		int count = 0;
		// count mirrors facebook.Count, and the event records it as a string: for example, 3
		// selected IDs give "3".
		if (this.facebook.Count > 0)
		{
			count = this.facebook.Count;
		}
		this.dict["action"] = "invite";
		this.dictAndroid["action"] = "invite";
		this.dict["turned"] = "null";
		this.dictAndroid["turned"] = "null";
		this.dict["from"] = "null";
		this.dictAndroid["from"] = "null";
		if (count == 0)
		{
			this.dict["friends invited"] = "0";
			this.dictAndroid["friends invited"] = "0";
		}
		else
		{
			this.dict["friends invited"] = count.ToString();
			this.dictAndroid["friends invited"] = count.ToString();
		}
		Prime31.Localytics.tagEventWithAttributes("invite friends", this.dictAndroid);
		// With IDs, an app request is sent and the popup closes later in Callback. Without IDs,
		// the popup closes here and the menu buttons are enabled again.
		if (this.facebook.Count != 0)
		{
			this.CallAppRequestAsDirectRequest(this.facebook);
		}
		else
		{
			this.Popup.OffFreeGift(this.countCheckbox);
            this.Popup.Menu.EnableLevelsButton = true;
            this.Popup.Menu.EnableiButtonButton = true;
            this.Popup.Menu.EnableMenuFeturesButton = true;
        }
	}

	private void CallAppRequestAsDirectRequest(List<string> ids)
	{
		AppsFlyer.trackEvent("invite friends", "invite friends");
		this.facebook = ids;
		// Joins the IDs with commas and splits them back into an array for FB.AppRequest: [a, b]
		// becomes "a,b" and then {a, b}.
		foreach (string text in this.facebook)
		{
			if (this.DirectRequestTo == string.Empty)
			{
				this.DirectRequestTo = text;
			}
			else
			{
				this.DirectRequestTo = this.DirectRequestTo + "," + text;
			}
		}
		FB.AppRequest(Globals.facebookName + " is now playing Slot & Party, hurry up and enter now to play together", this.DirectRequestTo.Split(new char[] {
			','
		}), null, null, null, string.Empty, "Slot & Party", new FacebookDelegate(this.Callback));
	}

	private void Callback(FBResult result)
	{
		// Cleared first so the next request builds its ID string from empty.
		this.DirectRequestTo = string.Empty;
		JSONNode jsonnode = JSON.Parse(result.Text);
		// A result with a cancelled key counts as declined. Otherwise the IDs are sent to the
		// server with type 1 and the popup closes, and the list is emptied in both cases.
		if (!jsonnode.ContainsKey("cancelled") && this.facebook.Count != 0)
		{
			this.SendAsk(this.facebook, 1);
			this.Popup.OffFreeGift(this.countCheckbox);
		}
		this.facebook.Clear();
	}

	public void SendAsk(List<string> keyShare, int TypeShareID)
	{
		// Menu.WebShareJson posts the IDs and passes the server reply to SendAskResult.
		this.Popup.Menu.WebShareJson(keyShare, TypeShareID, new Menu.GetWWW(this.SendAskResult));
	}

	public void SendAskResult(string reply)
	{
		int coins = 0;
		// Only a reply that parses as a positive integer counts as a coin reward; any other reply
		// is ignored.
		if (int.TryParse(reply, out coins))
		{
			if (coins > 0)
			{
                this.AudioCashWinning.Play();

                base.StartCoroutine(this.CountUpCash(coins));
				base.StartCoroutine(this.BlinkSymbol());
			}
		}
	}

    private IEnumerator BlinkSymbol()
    {
		// Three off/on cycles of half a second each, about three seconds in all, ending visible.
		this.Symbol.enabled = false;
		yield return new WaitForSeconds(0.5f);
        this.Symbol.enabled = true;
        yield return new WaitForSeconds(0.5f);
        this.Symbol.enabled = false;
		yield return new WaitForSeconds(0.5f);
        this.Symbol.enabled = true;
        yield return new WaitForSeconds(0.5f);
        this.Symbol.enabled = false;
		yield return new WaitForSeconds(0.5f);
        this.Symbol.enabled = true;
        yield break;
    }

    /// <summary>
    /// Adds Amount to UserCash in about 100 equal steps, one per frame, so the balance appears to
    /// count up. Step = Amount / 100, raised to 1 when Amount is below 100. Example: 250 gives step
    /// 2, so 125 increments of 2; 37 gives 37 increments of 1. Any remainder goes in as the last,
    /// smaller step.
    /// </summary>
    // The part of a reward not yet counted into the cash; it is added at once when the lobby
    // closes before the count-up ends.
    private long counting;

    void OnDestroy()
    {
        // counting is zero once every count-up has finished, so in that case this adds nothing.
        Globals.client.uGameBO.UserCash += counting;
    }

    private IEnumerator CountUpCash(int Amount)
    {
        List<int> steps = new List<int>();
        // The full amount is booked as pending before any step, and each step moves its share from
        // counting into UserCash.
        counting += Amount;
        int step = Amount / 100;
        if (step == 0)
        {
            step = 1;
        }
        while (Amount > 0)
        {
            if (Amount > step)
            {
                steps.Add(step);
                Amount -= step;
            }
            else
            {
                steps.Add(Amount);
                Amount = 0;
            }
        }
        foreach (int item in steps)
        {
            Globals.client.uGameBO.UserCash += item;
            counting -= item;
            yield return new WaitForSeconds(0.001f);
        }
        yield break;
    }
}
