/*
 * Builds and runs the friend picker of the invite popup. Setting state to start or startSearch
 * makes the next Update clear the token list, gather friends from gifttStep.UserClients and
 * Globals.invitable_friends, create a CheckboxTokenInvite per friend through AddToken and start
 * LayOutTokens. LayOutTokens stacks and shows the tokens and raises flag so ChooseInviteCheckBox
 * recounts the selection. Pictures load in getUrL coroutines and GetTexture applies them. OnClick
 * gathers the Facebook IDs of checked tokens and sends them as one Facebook app request, and
 * Callback reports them through Popup.SlotMachine.WebShareJson before clearing the list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using AssemblyCSharp;
using SimpleJSON;
using System;
using ArabicSupport;
using Facebook;

/// <summary>
/// Builds the friend list shown in the invite/gift popup, driven by the state field: Update
/// rebuilds the tokens when state becomes start or startSearch, then LayOutTokens lays them out.
/// </summary>
public class ChooseInvite : MonoBehaviour
{
    /// <summary>
    /// IsHebrew tests the inclusive range between these two bounds, and every letter of the Hebrew
    /// alphabet, final forms included, lies inside it.
    /// </summary>
    private const char FirstHebChar = 'א';
    private const char LastHebChar = 'ת';
    public CheckboxTokenInvite CheckboxTokenPrefab;
	public Invite1 gifttStep;
	public PopUpGame Popup;
	/// <summary>
	/// Tokens of the current list in display order; each rebuild clears the list, and LayOutTokens,
	/// OnActivate, OnClick and ChooseInviteCheckBox all read it.
	/// </summary>
	public List<CheckboxTokenInvite> CheckboxTokens = new List<CheckboxTokenInvite>();
	/// <summary>
	/// The startSearch rebuild matches this case-insensitively as a substring of Nickname, so an
	/// empty query matches every name.
	/// </summary>
	public string SearchQuery = string.Empty;
	public State state;
	public UIDraggablePanel ScroolView1;
	public int CountFriends = 0;
	public int CountFriendsNoFacebook = 0;
	public int countCheckbox = 0;
	/// <summary>
	/// LayOutTokens and ChooseInviteCheckBox.OnActivate set this true, and
	/// ChooseInviteCheckBox.Update sets it back to false after recounting the checked tokens.
	/// </summary>
	public bool flag = true;
	/// <summary>
	/// randomFriend draws from this pool and removes each pick, so every rebuild clears it and
	/// fills it again.
	/// </summary>
	private List<UserClientBO> friendsWithFacebook = new List<UserClientBO>();
	private List<UserClientBO> friendsWithoutFacebook = new List<UserClientBO>();
	
	private object objLock =  new object();
	private object objLock2 = new object();
	private object objLock1 = new object();
	
	private WWW www;
	
    /// <summary>
    /// OnClick gathers Facebook IDs here, and only Callback clears them, once the request returns.
    /// </summary>
    public List<string> facebook = new List<string>();
    
    public string DirectRequestTitle = "Slot & Party";
    /// <summary>
    /// The string is built once, when the component is created, so it holds Globals.facebookName as
    /// it was at that moment.
    /// </summary>
    public string DirectRequestMessage = Globals.facebookName + "  is playing now Slot & Party and is inviting you to play together!";
    /// <summary>
    /// CallAppRequestAsDirectRequest builds this comma-joined ID string, and Callback resets it to
    /// empty.
    /// </summary>
    private string DirectRequestTo = string.Empty;


    public delegate void GetPic(CheckboxTokenInvite t,Texture2D pic);
    public delegate void GetWWW (string resolt);
    
    public enum State
    {
        Idle,
        start,
        startSearch,
        stop,
    }

    /// <summary>
    /// Hiding the prefab's parts makes every instance made from it start hidden until LayOutTokens
    /// enables them.
    /// </summary>
    void Start()
    {
        CheckboxTokenPrefab.Checkbox.checkSprite.enabled = false;
        CheckboxTokenPrefab.Background.enabled = false;
        CheckboxTokenPrefab.Label.enabled = false;
        CheckboxTokenPrefab.Line.enabled = false;
        foreach (var c in CheckboxTokens)
        {
            c.Checkbox.checkSprite.enabled = false;
            c.Background.enabled = false;
            c.Label.enabled = false;
            c.Line.enabled = false;
            c.PlayerPic.enabled = false;
        }
    }

    /// <summary>
    /// Sort comparison by Nickname; string.CompareTo is culture-sensitive, and a null Nickname on
    /// the left side throws.
    /// </summary>
    public int sortUserClientBO(UserClientBO p1, UserClientBO p2)
    {
        return p1.Nickname.CompareTo(p2.Nickname);
    }

    /// <summary>
    /// Removes and returns a random entry from friendsWithFacebook. Throws on an empty list.
    /// </summary>
    public UserClientBO randomFriend()
    {
        UserClientBO friend = null;
        if (friendsWithFacebook.Count == 1)
        {
            friend = friendsWithFacebook[0];
        }
        else
        {
            // Random.Range with int arguments excludes the upper bound, so the index stays within
            // 0 to Count-1.
            friend = friendsWithFacebook[UnityEngine.Random.Range(0, friendsWithFacebook.Count)];
        }

        // Removing the pick makes repeated calls draw without replacement.
        friendsWithFacebook.Remove(friend);
        return friend;
    }

    void Update()
    {
       

        // Both lists and CheckboxTokens are cleared first, so each start replaces the list instead
        // of adding to it. Setting state back to Idle makes the rebuild run only once.
        if (state == State.start)
        {
            // isChooseFriends stays false during the rebuild and becomes true after all tokens are
            // added.
            Popup.isChooseFriends = false;
            state = State.Idle;
            friendsWithoutFacebook.Clear();
            friendsWithFacebook.Clear();
            CheckboxTokens.Clear();
           
			if (gifttStep.UserClients != null)
			{
				foreach (UserClientBO item in  gifttStep.UserClients)
				{
					
					// Users without a FacebookID go to friendsWithoutFacebook and are always shown; the
					// rest go into the random pool.
					if(item.FacebookID == string.Empty || item.FacebookID == null)
					{
						friendsWithoutFacebook.Add(item);
					}
					else
					{
						friendsWithFacebook.Add(item);
					}
				}
			}
			
			
			
            gifttStep.UIScrollBar.foreground.enabled = true;
            gifttStep.UIScrollBar.background.enabled = true;

            // Invitable friends join the random pool with the name, id and url from their JSON
            // entries, and their UserID keeps its default value.
            if (Globals.invitable_friends != null)
            {               
                foreach(var item in Globals.invitable_friends)                
                {                    
                    UserClientBO tempBO = new UserClientBO();                    
                   
                    tempBO.Nickname = item["name"];
                    
                    tempBO.FacebookID = item["id"];
                    
                    tempBO.PictureUrl = item["url"];
                    
                    friendsWithFacebook.Add(tempBO);
                }                
                
            }
            
            
            
            List<UserClientBO> chosen = new List<UserClientBO>();
            
            // The loop draws at most 50 friends with a Facebook ID. With 12 in the pool, the first
            // 12 iterations take them all and the other 38 add nothing.
            for (int i = 0; i < 50; i++ )
            {
                if(friendsWithFacebook.Count > 0)
                {
                    chosen.Add(randomFriend());
                }                                
            }

            // Every friend without a Facebook ID is added, so the list can hold more than 50
            // entries.
            chosen.AddRange(friendsWithoutFacebook); 
            
            // The sort comes after the random draw, so the list is shown by nickname rather than
            // in draw order.
            chosen.Sort(sortUserClientBO);
			
            foreach (var item in chosen)
            {
                // No token is made for entries named Guest.
                if (item.Nickname != "Guest")
                {
                    AddToken(item.Nickname, item.PictureUrl, item.FacebookID,item.UserID.ToString());                    
                }
            }
            Popup.isChooseFriends = true;
            StartCoroutine(LayOutTokens());
        }

        // This rebuild has no random draw and no cap of 50, so every match gets a token.
        if (state == State.startSearch)
        {
            Popup.isChooseFriends = false;
            state = State.Idle;
            friendsWithoutFacebook.Clear();
            friendsWithFacebook.Clear();
            CheckboxTokens.Clear();
            if (gifttStep.UserClients != null)
            {
                gifttStep.UIScrollBar.foreground.enabled = true;
                gifttStep.UIScrollBar.background.enabled = true;

                // UserClients is filtered by the query before it is split by FacebookID.
                var matches = from item in gifttStep.UserClients where item.Nickname.ToLower().Contains(SearchQuery.ToLower()) select item;


                foreach (var item in matches)
                {
                    if (item.FacebookID == string.Empty || item.FacebookID == null)
                    {
                        friendsWithoutFacebook.Add(item);
                    }
                    else
                    {
                        friendsWithFacebook.Add(item);
                    }
                }
            }

            if (Globals.invitable_friends != null)
            {
                
                foreach (var item in Globals.invitable_friends)
                {
                    
                    UserClientBO tempBO = new UserClientBO();
                    
                   
                    tempBO.Nickname = item["name"];
                    
                    tempBO.FacebookID = item["id"];
                    
                    tempBO.PictureUrl = item["url"];
                    
                    friendsWithFacebook.Add(tempBO);
                }
            }
                
            // From here friendsWithFacebook holds the full list to sort and filter, including
            // friends without a Facebook ID.
            friendsWithFacebook.AddRange(friendsWithoutFacebook);
            
            friendsWithFacebook.Sort(sortUserClientBO);
            
            
            
            // This second filter makes the invitable friends, which the first filter did not
            // cover, match the query too.
            var found = from item in friendsWithFacebook where item.Nickname.ToLower().Contains(SearchQuery.ToLower()) select item;
            
            
            foreach (var item in found)
            {
                if (item.Nickname != "Guest")
                {
                    AddToken(item.Nickname, item.PictureUrl, item.FacebookID, item.UserID.ToString());
                }
            }

            Popup.isChooseFriends = true;
            StartCoroutine(LayOutTokens());           
        }


    }

    /// <summary>
    /// Tokens are stacked 75 units apart going down, with the first three at y 0, -75 and -150.
    /// Every token starts checked.
    /// </summary>
    IEnumerator LayOutTokens()
    {
        
        float y = 0;
        foreach (var item in CheckboxTokens)
        {
            item.transform.localPosition = new Vector3(0,y, -61.99998f);
            y += -75f;
            item.Checkbox.checkSprite.enabled = true;
            item.Background.enabled = true;
            item.Label.enabled = true;
            item.Line.enabled = true;
            item.PlayerPic.enabled = true;
            item.Checkbox.isChecked = true;
        }
        
        // ResetPosition, the count and the re-enabled send, checkbox and exit colliders all wait
        // at least 0.01 seconds and run in a later frame.
        yield return new WaitForSeconds(0.01f);
        
        gifttStep.count = CheckboxTokens.Count;
        
        ScroolView1.ResetPosition();
         
        gifttStep.collSend.enabled = true;
        gifttStep.CheckBox.enabled = true; 
        Popup.PopupExitCol.enabled = true;
        
        // Raising flag makes ChooseInviteCheckBox.Update recount the checked tokens and rewrite
        // the label.
        flag = true;
        if (gifttStep.count == 0)
        {
            gifttStep.LabelNumbers.text =  "0";
        }
    }

    private bool IsHebrew(char c)
    {
        return (c >= FirstHebChar && c <= LastHebChar);
    }
    
    /// <summary>
    /// Creates a token from the prefab, parents it under this object, links its checkbox back to
    /// this object and to gifttStep, and queues its picture download. Only LayOutTokens positions
    /// and shows the token later.
    /// </summary>
    public void AddToken(string s, string pic, string facebookid, string Userid)
    {
        CheckboxTokenInvite checkbox = Instantiate(CheckboxTokenPrefab) as CheckboxTokenInvite;

        var isHebrew = false;
        // Any Hebrew character makes the name Hebrew.
        foreach(char c in s)
        {
            isHebrew = isHebrew || IsHebrew(c);
        }        
        
        // A Hebrew name is reversed character by character, so "אבג" becomes "גבא". The whole
        // string is reversed, including any non-Hebrew characters in it.
        if(isHebrew)
        {
            var tempStr = string.Empty;
        
            foreach(char c in s)
            {
                tempStr = c + tempStr;
            }
            
            s = tempStr;
        }
        
        checkbox.Label.text = s;
        
        checkbox.PlayerPicString = pic; 
        
        checkbox.transform.parent = transform;

        checkbox.facebookid = facebookid;

        checkbox.Userid = Userid;
        
        checkbox.ChooseInviteCheckBox.ChooseInvite = this;

        checkbox.ChooseInviteCheckBox.Invite1 = gifttStep;

        

        checkbox.transform.localScale = new Vector3(120f,120f,1f);
        
        // An empty url skips the download and marks the picture as handled. A null url does not
        // equal string.Empty, so it goes to the download.
        if(pic != string.Empty)
        {
            StartCoroutine(getUrL(pic,GetTexture,checkbox));
        }
        else
        {
            checkbox.isPlayerPic = true;
        }       
        
        CheckboxTokens.Add(checkbox);
        
    }
	

    /// <summary>
    /// Downloads an image and passes it with the token to Callback only when the request has no
    /// error and yields a texture. The WWW object is disposed in both cases.
    /// </summary>
    public IEnumerator getUrL(string Url, GetPic Callback,CheckboxTokenInvite t)
    {
        
	    lock (objLock)
	    {
	        
	        Texture2D temp = null;
	        WWW www = new WWW(Url);
	        
			// Wait request end
			while(!www.isDone)
			{
				yield return www;
			}
	
	
	        
	        
	        if (www.error == null)
	        {
	            temp = www.texture;
	        }
	
	        if (temp != null && Callback != null)
	        {
	            Callback.Invoke(t,temp);
	        }
	
	        www.Dispose();
	    }
    }    
    
    public void GetTexture(CheckboxTokenInvite t,Texture2D pic)
    {
        
        // If the shader is not found the picture is left unchanged, but isPlayerPic is still set,
        // so the token counts as handled.
        Shader s = Shader.Find("Unlit/Transparent Colored");
        if (s != null)
        {
            Material m = new Material(s);
            m.mainTexture = pic;
            t.PlayerPic.material = m;
            t.PlayerPic.transform.localScale = new Vector3(32, 32, 0);
        }        
        
        t.isPlayerPic = true;
    }
    
    /// <summary>
    /// Copies the checked state of gifttStep.CheckboxAll to every token.
    /// </summary>
    public void OnActivate()
    {
        foreach (var item in CheckboxTokens)
        {
            if (gifttStep.CheckboxAll.isChecked)
            {
                item.Checkbox.isChecked = true;
            }
            else
            {
                item.Checkbox.isChecked = false;
            }
        }

    }
    
    /// <summary>
    /// Counts the checked tokens and collects their Facebook IDs, leaving out empty IDs and the
    /// NOT_USED_ON_IOS_FACEBOOK marker. Checked tokens without an ID still count toward
    /// countCheckbox, which OffGift receives.
    /// </summary>
    public void OnClick()
    {
        countCheckbox = 0;

        foreach (var item in CheckboxTokens)
        {
            if (item.Checkbox.isChecked)
            {                
                countCheckbox++;   
                if (item.facebookid != null && item.facebookid != string.Empty)
                {
                    if (item.facebookid != "NOT_USED_ON_IOS_FACEBOOK")
                    {
                        facebook.Add(item.facebookid);
                    }
                }
            }
        }
        // A Facebook request is sent only when at least one ID was collected.
        if (facebook.Count != 0)
        {
            CallAppRequestAsDirectRequest();
        }
        else
        {
            StartCoroutine(Popup.OffGift(countCheckbox));
        }

        // The slot machine's stack is popped before the gift popup closes through OffGift.
        Popup.SlotMachine.stack.Pop();

        StartCoroutine(Popup.OffGift(countCheckbox));
    }
    
    
    /// <summary>
    /// Joins the IDs with commas and splits the string again into the array that FB.AppRequest
    /// takes. Callback handles the result.
    /// </summary>
    private void CallAppRequestAsDirectRequest()
    {
        
        AppsFlyer.trackEvent("invite friends", "invite friends");
        foreach (var item in facebook)
        {
            if (DirectRequestTo == string.Empty)
            {
                DirectRequestTo = item;
            }
            else
            {
                DirectRequestTo = DirectRequestTo + "," + item;
            }
        }
        // This throws only when no ID was collected, and OnClick calls this method only with a
        // non-empty list.
        if (this.DirectRequestTo == string.Empty)
        {
            throw new System.ArgumentException("\"To Comma Ids\" must be specificed", "to");
        }
        FB.AppRequest(
            DirectRequestMessage,
            DirectRequestTo.Split(new char[] { ',' }),
            null, 
            null,
            null, string.Empty, "Slot & Party",
            new FacebookDelegate(Callback));
    }

    /// <summary>
    /// Resets DirectRequestTo for the next request. If the parsed result has no cancelled key, the
    /// collected IDs are reported with share type 1, and the list is cleared either way.
    /// </summary>
    void Callback(FBResult result)
    {
        DirectRequestTo = string.Empty;
        JSONNode temp = JSON.Parse(result.Text);
        
        
        if (!temp.ContainsKey("cancelled") && facebook.Count != 0)
        {
            SendAsk(facebook, 1);
        }
        facebook.Clear();



        
    }
    /// <summary>
    /// Reports the IDs through Popup.SlotMachine.WebShareJson, and WebSharesResult receives the
    /// reply.
    /// </summary>
    public void SendAsk(List<string> keyShare, int TypeShareID)
    {
        Popup.SlotMachine.WebShareJson(keyShare, TypeShareID, this.WebSharesResult);
    }

    /// <summary>
    /// Posts Data under Key as a form field to Url. The response text reaches Callback only when
    /// there is no error and the text is not empty.
    /// </summary>
    public IEnumerator getUrL1(string Url, string Key, string Data,GetWWW Callback)
    {
        string temp = string.Empty;
        lock (objLock2)
        {
            WWWForm form = new WWWForm();
            form.AddField(Key, Data);
            
            WWW www1 = new WWW(Url, form);

            while (!www1.isDone)
            {
                yield return www1;
            }

			if(www1.error ==null) 
			{
	            temp = www1.text;
			}

            www1.Dispose();
        }
        if (temp != string.Empty && Callback != null)
        {
           Callback.Invoke(temp);
        }
    }

    public void SendAskResult(string temp1)
    {
        
    }    
    
	private void WebShares(List<string> keyShare, int TypeShareID)
    { 
		Popup.SlotMachine.WebShareJson(keyShare, TypeShareID, this.WebSharesResult);
	}
	private void WebSharesResult(string temp1)
    {
        
	}

    /// <summary>
    /// Sends one gift back to a single user. giftid must parse as an int, or int.Parse throws a
    /// FormatException.
    /// </summary>
    public void OnClickSendBack(string useridname, string giftid)
    {
        List<string> temp = new List<string>();
        temp.Add(useridname);
        if (temp.Count != 0)
        {
            setGiftToMyFriends(temp, int.Parse(giftid), null);
        }
    }

    private void setGiftToMyFriends(List<string> MyFriends, int GiftId, List<string> MyFriendsFacebook)
    {

        // The Facebook list is passed as null, so only the user IDs in MyFriends go out.
        Popup.SlotMachine.WebShareJsonForGifts(MyFriends, GiftId, MyFriendsFacebook, this.setGiftToMyFriendsResult);
    }

    /// <summary>
    /// Works like getUrL1 but sends a GET request, kept in the www field while it runs.
    /// </summary>
    public IEnumerator getUrL(string Url,  GetWWW Callback)
    {
        string temp = string.Empty;
        lock (objLock1)
        {
            www = new WWW(Url);

            while (!www.isDone)
            {
                yield return www;
            }

			if(www.error ==null) 
			{
	            temp = www.text;
			}
            
            www.Dispose();
        }
        if (temp != string.Empty && Callback != null)
        {
            Callback.Invoke(temp);
        }
    }

    private void setGiftToMyFriendsResult(string result)
    {

    }
}
