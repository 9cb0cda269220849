/*
 * Holds the widgets of one selectable row: checkbox, background, label, picture and line, plus the
 * ids tied to it. The write-only IsEnabled setter shows or hides all of these parts together.
 */
using UnityEngine;
public class CheckboxToken : MonoBehaviour {
	public UICheckbox Checkbox;
	public UISlicedSprite Background;
	public UILabel Label;
	public UITexture PlayerPic;
	public string PlayerPicString;
	public UISlicedSprite Line;
	public string giftid;
	public string facebookid = string.Empty;
	public string Userid = "-1";
	public bool isPlayerPic;

	public FreeCoinsCheckBox FreeCoinsCheckBox;

	public bool IsEnabled	{
		set	{
			Checkbox.enabled = value;
			Checkbox.checkSprite.enabled = value;
			Background.enabled = value;
			Label.enabled = value;
			PlayerPic.enabled = value;
			Line.enabled = value;
		}
	}
}
