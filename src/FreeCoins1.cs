/*
 * Hides the free-coins panel at startup. Start turns off its sprites, labels, checkbox, scroll bar
 * and search parts, and disables the colliders for sending and searching, so the panel is neither
 * visible nor clickable until other code turns these back on.
 */
using UnityEngine;

public class FreeCoins1 : MonoBehaviour 
{
    public Collider collSend;

    public Collider CheckBox;

    public UICheckbox CheckboxAll;

    public UISlicedSprite Background;

	public UILabel Label;

	public UISprite RightPicture;

	public UISprite Title;

	public UISprite SpriteTitle;

	public UISprite SpriteGetFree;

	public UISprite SpriteSearch;

	public UISprite SendButton;

	public UIScrollBar UIScrollBar;

	public InputSerchFreeCoins InputSerchFreeCoins;

	public UILabel LabelNumbers;

	public int count = 0;

    public Collider SerchButtonFreeCol;

    public Collider SerchButtonFreeColPress;

    public UISprite SpriteSearchLabel;

	void Start () 
	{
        RightPicture.enabled = false;
        Title.enabled = false;
        SpriteTitle.enabled = false;
        SpriteGetFree.enabled = false;
        SpriteSearch.enabled = false;
        SendButton.enabled = false;
        LabelNumbers.enabled = false;
        // Only the check mark sprite is hidden here. The checkbox component itself stays enabled.
        CheckboxAll.checkSprite.enabled = false;
		this.Background.enabled = false;
		this.Label.enabled = false;
		this.collSend.enabled = false;
        this.CheckBox.enabled = false;
        SerchButtonFreeCol.enabled = false;
        SerchButtonFreeColPress.enabled = false;
		// The scroll bar's foreground and background sprites are hidden, but the UIScrollBar
		// component stays active.
		UIScrollBar.foreground.enabled = false;
		UIScrollBar.background.enabled = false;
		SpriteSearchLabel.enabled = false;
	}
	
	void Update () 
	{	
	}
}
