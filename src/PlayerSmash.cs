/*
 * Plain data holder for a player's names, id, score, string data and profile texture, which
 * setProfilePic assigns.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerSmash {
	public string FirstName;
	public string Name;
	public string FacebookId;

	public Texture ProfilePic;

	public int Score;
	public Dictionary<string, string> Data;
	
	
	public void setProfilePic(Texture pic){
		this.ProfilePic = pic;
	}
}
