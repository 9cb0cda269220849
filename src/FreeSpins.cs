using UnityEngine;

public class FreeSpins : MonoBehaviour {
public UILabel numberfreespin;
public UISprite freespin;
	// Use this for initialization
	void Start () {
		// The free-spin icon and its count start hidden.
		freespin.enabled = false;
		numberfreespin.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
