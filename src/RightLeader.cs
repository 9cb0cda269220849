/*
 * Advances a leaderboard page of seven entries when clicked. In friends mode it moves ShowLeader's
 * StartIndex and LastIndex and sets its state to start. Otherwise it moves LeadelAllButton's start
 * and end and requests that range. Both paths first remove every current token and start its
 * destruction on this object.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class RightLeader : MonoBehaviour {

	public ShowLeader ShowLeader;
	public LeadelAllButton LeadelAllButton;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnClick()
	{
		ShowLeader.LeaderBoard1.RightSpriteCol.enabled = false;
		if (ShowLeader.LeaderBoard1.FriendsButton.spriteName == "friendsButtPress")
		{
			// Pages only while LastIndex has not passed the list size: with 20 users, LastIndex 14
			// moves to 21, and the next click does nothing.
			if (ShowLeader.LastIndex <= ShowLeader.UserClient.Count)
			{
				while (ShowLeader.LeaderTokens.Count > 0)
				{
					LeaderToken t = ShowLeader.LeaderTokens[0];
					
					ShowLeader.LeaderTokens.Remove(t);
					StartCoroutine(t.DestroyToken());
				}
				ShowLeader.LeaderTokens.Clear();
				ShowLeader.StartIndex += 7;
				ShowLeader.LastIndex += 7;
				ShowLeader.state = ShowLeader.State.start;
			}

		}else {
			LeadelAllButton.pressright = true;
			if (!LeadelAllButton.isAll) 
			{
				
				while (ShowLeader.LeaderTokens.Count > 0)
				{
					LeaderToken t = ShowLeader.LeaderTokens[0];
					
					ShowLeader.LeaderTokens.Remove(t);
					StartCoroutine(t.DestroyToken());
				}
				ShowLeader.LeaderTokens.Clear();
				LeadelAllButton.start += 7;
				LeadelAllButton.end += 7;
				LeadelAllButton.GetFriendListInfoForLeaderAll(LeadelAllButton.start, LeadelAllButton.end);
			}
		}
	}

	/// <summary>
	/// Polls every 0.01 s until the token's picture is ready, then destroys its object.
	/// </summary>
	public IEnumerator DestroyToken(LeaderToken t)
	{
		t.isDistroyd = true;
		while (!t.isPlayerPic) {
			yield return new WaitForSeconds(.01f);
		}
		NGUITools.DestroyImmediate (t.gameObject);
		yield return new WaitForSeconds(.01f);
	}
	

}
