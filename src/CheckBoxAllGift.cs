using UnityEngine;
/// <summary>
/// Forwards the "select all" checkbox activation to ChooseFriends.
/// </summary>
public class CheckBoxAllGift : MonoBehaviour {
	
	public ChooseFriends ChooseFriends;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnActivate()	{
		ChooseFriends.OnActivate();
	}
}
