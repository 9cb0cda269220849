/*
 * Frees memory and unused assets, then loads the Slot Machine scene asynchronously.
 */
using UnityEngine;

public class BlankScene : MonoBehaviour {
	void Start () {
		System.GC.Collect();
		Resources.UnloadUnusedAssets();
		Application.LoadLevelAsync ("Slot Machine");
	}
	
	void Update () {

	}
}
