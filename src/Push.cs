using UnityEngine;
using Prime31;

/// <summary>
/// Currently has no behaviour.
/// </summary>
public class Push : MonoBehaviour {

	private bool tokenSent = false;
	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {

	}

}
