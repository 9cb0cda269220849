using UnityEngine;

/// <summary>
/// Background for the bottom panel; it has no behaviour.
/// </summary>
public class ButtomBackGround : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
