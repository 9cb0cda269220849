/*
 * Holds the widgets and identifiers of one invite row, and lets callers show or hide every widget
 * of the row at once.
 */
using System;
using UnityEngine;

public class CheckboxTokenInvite : MonoBehaviour {
	public UICheckbox Checkbox;
	public UISlicedSprite Background;
	public UILabel Label;
	public UITexture PlayerPic;
	public string PlayerPicString;
	public UISlicedSprite Line;
    public string facebookid = string.Empty;
	public String  giftid;
    public string Userid = "-1";
	public bool isPlayerPic;
	public ChooseInviteCheckBox ChooseInviteCheckBox;
    /// <summary>
    /// Write-only, so callers must track the current state themselves; the check sprite is toggled
    /// as well, so it is not left showing on a hidden row.
    /// </summary>
    public bool IsEnabled {
		set {
			this.Checkbox.enabled = value;
			this.Checkbox.checkSprite.enabled = value;
			this.Background.enabled = value;
			this.Label.enabled = value;
			this.PlayerPic.enabled = value;
			this.Line.enabled = value;
		}
	}




}
