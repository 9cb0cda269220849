/*
 * Tracks the friend checkboxes chosen for free coin gifts. OnActivate receives the toggle state,
 * limits the checked friends that have a Facebook id to 50, and raises ChooseFriendsFaceBook.flag.
 * Update sees that flag once, clears it, and shows the checked count multiplied by the gift
 * amount.
 */
using UnityEngine;
using System.Globalization;
public class FreeCoinsCheckBox : MonoBehaviour {

public ChooseFriends ChooseFriends;
public ChooseFriendsFaceBook ChooseFriendsFaceBook;
public FreeCoins1 FreeCoins1;
	private CultureInfo ci = new CultureInfo("en-us");
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
if(ChooseFriendsFaceBook!=null)
if(ChooseFriendsFaceBook.flag)
{
ChooseFriendsFaceBook.flag = false;
			int count = 0;
			foreach(CheckboxToken chekbox in  ChooseFriendsFaceBook.CheckboxTokenFriendFeed)
				if(chekbox.Checkbox.isChecked)
					count++;
			// With en-us, format N01 gives one decimal and comma grouping, so 3 × 1000 becomes
			// "3,000.0", and Replace strips ".0" to leave "3,000".
			FreeCoins1.LabelNumbers.text = (count * Globals.giftidamount).ToString ("N01", ci).Replace(".0", string.Empty);
}
	}

	void OnActivate(bool ischecked)
	{
		if(ChooseFriendsFaceBook!=null)
		{
				int count = 0;
				foreach(CheckboxToken chekbox in  ChooseFriendsFaceBook.CheckboxTokenFriendFeed)
				{
					if(chekbox.Checkbox.isChecked)
					{  
						// Checked boxes without a Facebook id stay checked and don't count toward
						// the limit.
						if(chekbox.facebookid == string.Empty || chekbox.facebookid == null)
						{
							chekbox.Checkbox.isChecked = true;
							continue;
						}
						if(chekbox.facebookid != string.Empty && chekbox.facebookid != null && count < 50)
						{
							count++;
							chekbox.Checkbox.isChecked = true;
							continue;
						}
						// Once 50 ids are counted, each further checked box that has an id is
						// unchecked.
						if(count == 50)
							chekbox.Checkbox.isChecked = false; 
					}
				}
				if(count <51)
				{
					if(ischecked)
					{
						ChooseFriendsFaceBook.flag = true;
					}
					else
					{
						ChooseFriendsFaceBook.flag = true;
					}
				}
		}
		if (ChooseFriends != null) {

			int count = 0;
				foreach (CheckboxToken chekbox in ChooseFriends.CheckboxTokens) {
						if (chekbox.Checkbox.isChecked) {
							if (chekbox.facebookid == string.Empty||chekbox.facebookid == null)
							{
								chekbox.Checkbox.isChecked = true;
								continue;
							}
							if (chekbox.facebookid != string.Empty && chekbox.facebookid != null && count < 50) {  
								count++;
								chekbox.Checkbox.isChecked = true;
								continue;
							}
							if (count == 50)
								chekbox.Checkbox.isChecked = false;
						}
				}
		}
	}
}
