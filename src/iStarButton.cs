using UnityEngine;


/// <summary>
/// Star info toggle. It shows this star's pop-up, hides its star labels and restores the labels of
/// the previously chosen star.
/// </summary>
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

    void Touoff(bool bol, StarToken lastStarToken)
    {
        lastStarToken.StarLabel1.enabled = bol;
        lastStarToken.StarLabel2.enabled = bol;
        lastStarToken.StarLabel3.enabled = bol;
        lastStarToken.StarLabel4.enabled = bol;
        lastStarToken.StarLabel5.enabled = bol;
    }
	
	void Tourn(bool bol)
	{
		this.StarToken.iPopUpLabel.enabled = bol;
		this.StarToken.iPopUp.enabled = bol;
	}
	
	public void OnClick()
    {
        // Pop-up label visibility serves as the open state.
        if (!this.StarToken.iPopUpLabel.enabled)
        {

            this.ChooseStar.TournOff();

            Tourn(true);

            Touoff(false, this.StarToken);

            // Labels are restored only when a different star was chosen before.
            if (this.ChooseStar.lastStarToken != null && this.ChooseStar.LastChooseStar != iStarButtonId)
            {
                Touoff(true, this.ChooseStar.lastStarToken);
            }
            this.ChooseStar.LastChooseStar = iStarButtonId;
        }
        else
        {

            Tourn(false);
            Touoff(true, this.ChooseStar.lastStarToken);
        }
        // Recorded in both branches, so the next click treats this token as the last one.
        this.ChooseStar.lastStarToken = this.StarToken;
    }
}
