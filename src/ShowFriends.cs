/*
 * Builds the scrolling friend strip when state is set to start. Update reads UserClient, then adds
 * tokens for friends with a game level first and those without second, each group sorted by
 * nickname. It then fills the remaining places out of 50 with invitable Facebook friends chosen at
 * random, and LayOutTokens places all tokens in a row. UserClient is emptied afterwards, so it
 * must be filled again before the next start.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using AssemblyCSharp;

public class ShowFriends : MonoBehaviour {
	
	
	public FriendToken FriendTokenPrefab;
	public List<FriendToken> FriendTokens = new List<FriendToken>();
	public List<UserClientBO> UserClient;



	public State state;
	public Friends1 Friends1;
	public Popup Popup;
	public UIDraggablePanel ScroolView1;
	public enum State
	{
		Idle,
		start,
		stop,
	}


	public bool isShowFriends = true;

	
	public int CountFriends;
	public int CountFriendsNoFacebook;

	

	void Start()
	{

	}

	
	
	/// <summary>
	/// A pool of invitable friends not already in UserClient. randomFriend removes each pick, so no
	/// invitee is chosen twice.
	/// </summary>
	List<UserClientBO> UserClientForFaceBookList =  new List<UserClientBO>();	
	/// <summary>
	/// Random.Range's exclusive upper bound picks from 0 to Count-1. An empty list throws.
	/// </summary>
	public UserClientBO randomFriend()
	{
		UserClientBO RandomFriend = null;
		if (UserClientForFaceBookList.Count == 1) {
			RandomFriend = UserClientForFaceBookList [0];
		} else {
			RandomFriend = UserClientForFaceBookList [Random.Range (0, UserClientForFaceBookList.Count)];
		}
		UserClientForFaceBookList.Remove (RandomFriend);
		return RandomFriend;
	}
	
	void Update ()
	{
		// Resetting to Idle first makes the rebuild run once per request to start.
		if ((state == State.start)) {
			state = State.Idle;
			isShowFriends = false;
			FriendTokens.Clear ();
			UserClientForFaceBookList.Clear ();
			CountFriends = 0;
			List<string> ListID = new List<string>();
			foreach  (UserClientBO UCBO in UserClient) { 
				ListID.Add(UCBO.FacebookID);
			}
			
			
			
			this.Friends1.UIScrollBar.foreground.enabled = true;
			this.Friends1.UIScrollBar.background.enabled = true;
			
			List<UserClientBO> playersWithLevel = new List<UserClientBO>();
			List<UserClientBO> playersWithoutLevel = new List<UserClientBO>();
			
			foreach  (UserClientBO UCBO in UserClient) { 
				if (UCBO.LevelGame != 0)
				{
					playersWithLevel.Add(UCBO);
				}
				else
				{
					playersWithoutLevel.Add(UCBO);
				}
			}
			
			
			playersWithLevel.Sort ( (UserClientBO p1, UserClientBO p2) => p1.Nickname.CompareTo (p2.Nickname) );
			playersWithoutLevel.Sort ( (UserClientBO p1, UserClientBO p2) => p1.Nickname.CompareTo (p2.Nickname) );
			
			
			
			foreach  (UserClientBO UCBO in playersWithLevel) { 
				
				
				
				// Nicknames containing "FBA" get no token, but their Facebook IDs are still
				// counted below and still block them from the invite pool.
				if(!UCBO.Nickname.Contains("FBA"))
				{
					
					AddToken(UCBO);
				}
				
				if (UCBO.FacebookID != string.Empty && UCBO.FacebookID != null )
				{
					CountFriends ++;
				}
				
			}
			
			
			foreach  (UserClientBO UCBO in playersWithoutLevel) { 
				
				
				
				if(!UCBO.Nickname.Contains("FBA"))
				{
					
					AddToken(UCBO);
				}
				
				if (UCBO.FacebookID != string.Empty && UCBO.FacebookID != null )
				{
					CountFriends ++;
				}
				
			}
			

			
			
			
			
			

			// Only users with a non-empty Facebook ID use up a place. For example, 12 such users
			// leave 38 invite places. At 50 or more, slotCount is zero or negative and no invitees
			// are added.
			int freeSlots = 50 - CountFriends;
			
			
			int slotCount = freeSlots;
			if(Globals.invitable_friends != null)
			{
				foreach (Dictionary<string,string> s in Globals.invitable_friends) {
					
					
					
					// Each entry must have "id", "name" and "url" keys, because the indexer throws
					// KeyNotFoundException on a missing key.
					if(  !ListID.Contains(s["id"]))
					{		
						
						UserClientBO invitee = new UserClientBO();
						invitee.Nickname = s["name"];
						invitee.FacebookID= s["id"];
						
						invitee.PictureUrl = s["url"];
						
						
						invitee.UserCash = 0;
						invitee.Stars =1;
						invitee.LevelGame = 0;
						
						
						
						UserClientForFaceBookList.Add (invitee);
						
					}
					
				}
				
				List<UserClientBO> invitees = new List<UserClientBO>();
				
				// The loop also stops adding once the pool runs dry, so fewer invitees than
				// slotCount may appear.
				for (int i = 0; i<slotCount; i++) {
					if (freeSlots > 0 && UserClientForFaceBookList.Count > 0) {
						invitees.Add (randomFriend ());
						
						freeSlots--;
						
					}
					
				}
				
				
				invitees.Sort ( (UserClientBO p1, UserClientBO p2) => p1.Nickname.CompareTo (p2.Nickname) );
				foreach  (UserClientBO UCBO in invitees) { 
					
					
					
					AddToken(UCBO);
				}
			}
			UserClient.Clear ();
			
			
			isShowFriends = true;
			
			
			StartCoroutine(LayOutTokens ());
		}
	}
	
	
	IEnumerator LayOutTokens()
	{
		
		float x = 0.0f;
		
		
		foreach  (FriendToken T in FriendTokens) 
		{
			
			// Tokens sit 160 units apart in the order they were added. For example, the fourth
			// token is placed at x = 480.
			T.transform.localPosition = new UnityEngine.Vector3(x,0,0);
			x+=160.0f;
			T.CardFriend.enabled = true;
			T.cashFriendLabel.enabled = true;
			T.PlayerPic.enabled = true;
			T.NameFriendLabel.enabled = true;
			T.StarSprite.enabled = true;
			
		}
		
		// After a short wait, the scroll view is reset and the popup's exit and leader colliders
		// are switched back on.
		yield return new WaitForSeconds (.01f);
		
		ScroolView1.ResetPosition ();
		this.Popup.PopupExitCol.enabled = true;
		this.Friends1.colLeader.enabled = true;
	}
	
	
	
	public void AddToken(UserClientBO userClient)
	{
		FriendToken FriendToken = Instantiate(FriendTokenPrefab) as FriendToken;
		
		FriendToken.UserClient = userClient;
		
		FriendToken.transform.parent = transform;
		FriendToken.transform.localScale = new Vector3 (1f, 1f, 1f);
		FriendToken.ShowFriends = this;
		
		
		
		
		// Star values 1 to 5 pick a matching sprite. Any other value keeps the prefab's sprite.
		if (userClient.Stars==1)
		{
			FriendToken.StarSprite.spriteName ="b1@2x~iphone";
		}
		if (userClient.Stars==2)
		{
			FriendToken.StarSprite.spriteName ="s2@2x~iphone";
		}
		if (userClient.Stars==3)
		{
			FriendToken.StarSprite.spriteName ="g3@2x~iphone";
		}
		if (userClient.Stars==4)
		{
			FriendToken.StarSprite.spriteName ="p4@2x~iphone";
		}
		
		if (userClient.Stars==5)
		{
			FriendToken.StarSprite.spriteName ="d5@2x~iphone";
		}
		
		
		
		// Players with a level show the play-now button and are set to blink. Invitees, whose
		// level is 0, keep the prefab's button sprite.
		if (userClient.LevelGame != 0)
		{
			FriendToken.SpriteSendGift.spriteName ="playNowButton";
			FriendToken.BlinkFriend = true;
		}
		
		
		FriendTokens.Add (FriendToken);
		
	}             
	



}
