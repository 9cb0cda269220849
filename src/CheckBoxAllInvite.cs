using UnityEngine;
/// <summary>
/// Forwards the "select all" checkbox activation to ChooseInvite.
/// </summary>
public class CheckBoxAllInvite : MonoBehaviour {
	
	public ChooseInvite ChooseInvite;
	 
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnActivate()	{
		ChooseInvite.OnActivate();
	}
}
