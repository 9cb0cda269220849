/*
 * Wraps four NGUI labels of one info panel in string properties that add a fixed caption when
 * written.
 */
using UnityEngine;

public class InfoBlock : MonoBehaviour
{
	public int BlockID = -1;
	public UISprite Background;
	public UILabel BettingLines;
	public UILabel MaxJackpot;
	public UILabel PerBetLine;
	public UILabel TotalLines;
	
	public string totalLines {
		get { return TotalLines.text; }
		// Getters return the whole label text, caption included, so setting "20" and then reading
		// gives "Total Lines: 20".
		set { TotalLines.text = ("Total Lines: " + value); }
	}
	
	public string perBetLine {
		get { return PerBetLine.text; }
		set { PerBetLine.text = ("Bet Per Line: " + value); }
	}
	
	public string Jackpot {
		get { return MaxJackpot.text; }
		// Writes to the MaxJackpot label but uses a Buy-in caption.
		set { MaxJackpot.text = ("Buy-in: " + value); }
	}
	
	public string bettingLines {
		get { return BettingLines.text; }
		set { BettingLines.text = ("Betting Lines: " + value); }
	}
	
	
	// Use this for initialization
	void Start ()
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
