/*
 * Hides the title and next-level labels at startup so the info popup starts invisible until other
 * code enables them.
 */
using UnityEngine;

public class PopUpInfo1 : MonoBehaviour 
{		
	public UILabel title;

	public UILabel NextLevelLabel;

	public UILabel NextLevelBonusLabel;

	public UILabel NextLevelBetLabel;

	public UILabel NextLevelPointsLabel;

	void Start () 
	{
		this.title.enabled = false;
		this.NextLevelLabel.enabled = false;
		this.NextLevelBonusLabel.enabled = false;
		this.NextLevelBetLabel.enabled = false;
		this.NextLevelPointsLabel.enabled = false;

	}
	
	void Update () 
	{	
	}
}
