/*
 * Toggles a star token's popup, while ChooseStar keeps the last token and button id across all
 * buttons. Opening calls ChooseStar.TournOff, shows the popup and hides this token's five star
 * labels. It re-shows the previous token's labels when that token came from another button.
 * Closing hides the popup and re-shows the last token's labels. Every click then records this
 * token as the last one.
 */
using UnityEngine;


public class iStarButton : MonoBehaviour
{

    public ChooseStar ChooseStar;

    public StarToken StarToken;

    public StarToken lastStarToken;

    public int iStarButtonId = -1;

    // Use this for initialization
    void Start()
	{
	
	}

    void ShowStarLabels(bool visible, StarToken starToken)
    {
        starToken.StarLabel1.enabled = visible;
        starToken.StarLabel2.enabled = visible;
        starToken.StarLabel3.enabled = visible;
        starToken.StarLabel4.enabled = visible;
        starToken.StarLabel5.enabled = visible;
    }
	
	void ShowPopUp(bool visible)
	{
		this.StarToken.iPopUpLabel.enabled = visible;
		this.StarToken.iPopUp.enabled = visible;
	}
	
	public void OnClick()
    {
        if (!this.StarToken.iPopUpLabel.enabled)
        {

            this.ChooseStar.TournOff();

            ShowPopUp(true);

            ShowStarLabels(false, this.StarToken);

            if (this.ChooseStar.lastStarToken != null && this.ChooseStar.LastChooseStar != iStarButtonId)
            {
                ShowStarLabels(true, this.ChooseStar.lastStarToken);
            }
            this.ChooseStar.LastChooseStar = iStarButtonId;
        }
        else
        {

            ShowPopUp(false);
            ShowStarLabels(true, this.ChooseStar.lastStarToken);
        }
        this.ChooseStar.lastStarToken = this.StarToken;
    }
}
