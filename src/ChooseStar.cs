/*
 * Builds the list of star tokens from StarObject. Setting state to start makes the next Update
 * create a token for each entry whose Invisble is not zero, clear StarObject and start
 * LayOutTokens. LayOutTokens stacks and shows the tokens, then indexes starTokenList by
 * iStarButtonId in starTokenDic. TournOff and TournonAll act on starTokenList, which, unlike
 * StarTokens, nothing here clears, so it also holds tokens from earlier builds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using AssemblyCSharp;
using ArabicSupport;

public class ChooseStar : MonoBehaviour
{
	public StarToken lastStarToken;
	public StarToken StarTokenPrefab;
	public List<StarBO> StarObject;
	public iStarButton iStarButton;
	public List<StarToken> StarTokens = new List<StarToken>();
	
	public ChooseStar.State state;
	
	public bool isShowStars = true;
	public int LastChooseStar = -1;
	
	public List<StarToken> starTokenList = new List<StarToken>();
    /// <summary>
    /// A later token with the same iStarButtonId overwrites the earlier one.
    /// </summary>
    public Dictionary<int, StarToken> starTokenDic = new Dictionary<int, StarToken>();

	public Popup Popup;
	
	public enum State
	{
		Idle,
		start,
		stop,
	}
	
	public void TournOff()
	{
		foreach (var item in starTokenList)
		{
			item.iPopUpLabel.enabled = false;
			item.iPopUp.enabled = false;
		}
		
	}
	
	
	public void TournonAll()
	{		
		foreach (var item in starTokenList)
		{
			item.StarLabel1.enabled = true;
			item.StarLabel2.enabled = true;
			item.StarLabel3.enabled = true;
			item.StarLabel4.enabled = true;
			item.StarLabel5.enabled = true;
		}

	}
    /// <summary>
    /// Hiding the prefab's parts makes instances start hidden until LayOutTokens enables them.
    /// </summary>
    void Start()
    {

        StarTokenPrefab.iPackage.enabled = false;
        StarTokenPrefab.iPopUp.enabled = false;
        StarTokenPrefab.iPopUpLabel.enabled = false;
        StarTokenPrefab.PackageLabel.enabled = false;
        StarTokenPrefab.StarLabel1.enabled = false;
        StarTokenPrefab.StarLabel2.enabled = false;
        StarTokenPrefab.StarLabel3.enabled = false;
        StarTokenPrefab.StarLabel4.enabled = false;
        StarTokenPrefab.StarLabel5.enabled = false;

        foreach (var item in StarTokens)
        {
            item.iPackage.enabled = false;
            item.iPopUp.enabled = false;
            item.iPopUpLabel.enabled = false;
            item.PackageLabel.enabled = false;
            item.StarLabel1.enabled = false;
            item.StarLabel2.enabled = false;
            item.StarLabel3.enabled = false;
            item.StarLabel4.enabled = false;
            item.StarLabel5.enabled = false;
        }
    }
	
    void Update()
    {
		if (state == ChooseStar.State.start)
		{
			
			this.isShowStars = false;
			StarTokens.Clear();
			
			
			foreach (var item in this.StarObject)
			{
				if (item.Invisble != 0)
				{
					this.AddToken(item);
				}
			}
			
			this.state = ChooseStar.State.Idle;
			// Because StarObject is emptied after use, a second start without new data adds no
			// tokens.
			StarObject.Clear();
			this.isShowStars = true;
			StartCoroutine(LayOutTokens());
		}
		

    }
	
	public void AddToken(StarBO StarObject)
	{
		StarToken star = Instantiate(StarTokenPrefab) as StarToken;
		star.StarObject = StarObject;
		
		star.transform.parent = transform;
		
		star.iStarButton.ChooseStar = this;

		star.transform.localScale = new Vector3(1, 20, 0);
		StarTokens.Add(star);
        starTokenList.Add(star);

	}
	
    /// <summary>
    /// Places tokens 65 units apart going down, at y 0, -65 and -130 for the first three.
    /// </summary>
    IEnumerator LayOutTokens()
    {       
        float y = 0;
		int index = 0;
		
        foreach (StarToken item in StarTokens)
        {			
			item.transform.localPosition = new Vector3(0, y, -64f);
			y += -1f*65;

            item.iPackage.enabled = true;
            item.PackageLabel.enabled = true;
			item.StarLabel1.enabled = true;
			item.StarLabel2.enabled = true;
			item.StarLabel3.enabled = true;
			item.StarLabel4.enabled = true;
			item.StarLabel5.enabled = true;
			index++;
        }
        // The exit collider and the dictionary are set up only after a wait of at least 0.01
        // seconds.
        yield return new WaitForSeconds(0.01f);
        Popup.PopupExitCol.enabled = true;
        foreach (var item in starTokenList)
        {
            starTokenDic[item.iStarButtonId] = item;
        }
    }
}
