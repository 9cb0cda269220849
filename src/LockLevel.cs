using UnityEngine;

/// <summary>
/// Holds data only; Unity serializes these public fields for Inspector editing.
/// </summary>
public class LockLevel : MonoBehaviour {
	public int locklevelid;
	public UISlicedSprite LockLevelSprite ;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
