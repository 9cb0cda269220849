using UnityEngine;

/// <summary>
/// Forwards NGUI selection-change messages to AutoBet.
/// </summary>
public class Try : MonoBehaviour {
    public AutoBet AutoBet;

	// Use this for initialization
	void Start () 
    {
	}
	
	// Update is called once per frame
	void Update () 
    {
	
	}
    void OnSelectionChange(string selectedItem)
    {
        AutoBet.OnSelectionChange(selectedItem);
    }


}
