/*
 * Keeps the invite popup's total label in step with the checked tokens of ChooseInvite and limits
 * Facebook selections to 50. OnActivate applies the limit and raises ChooseInvite.flag. The next
 * Update sees the flag, clears it, counts the checked tokens and writes count times
 * Globals.giftidamount to Invite1.LabelNumbers.
 */
using UnityEngine;
using AssemblyCSharp;
using System;
using Facebook;
using System.Globalization;
public class ChooseInviteCheckBox : MonoBehaviour  
{
    public ChooseInvite ChooseInvite;
    public Invite1 Invite1;
    /// <summary>
    /// The fixed en-us culture gives a comma for thousands and a dot for decimals on every device.
    /// </summary>
    private CultureInfo ci = new CultureInfo("en-us");
    void Start()
    {        
        
    }
    void Update()
    {
        if (this.ChooseInvite != null && this.ChooseInvite.flag)
        {
            this.ChooseInvite.flag = false;
            int count = 0;
            foreach (var item in this.ChooseInvite.CheckboxTokens)
            {
                if (item.Checkbox.isChecked)
                {                    
                    count++;            
                }                              
            }
            // N1 gives one decimal, and removing ".0" drops it when it is zero. For example, 3
            // checked tokens at 1000 each give "3,000.0", shown as "3,000".
            this.Invite1.LabelNumbers.text = (count * Globals.giftidamount).ToString("N01", ci).Replace(".0", string.Empty);
        }
    }
    void OnActivate(bool ischecked)
    {
        if (this.ChooseInvite != null)
        {
            int counterCheckBox = 0;
        
            foreach (var item in this.ChooseInvite.CheckboxTokens)
            {
                if (item.Checkbox.isChecked)
                {
                   // Checked tokens without a Facebook ID stay checked and are not counted. The
                   // first 50 checked tokens with an ID stay checked, and any later one is
                   // unchecked.
                   if(item.facebookid == string.Empty || item.facebookid == null)
                    {
                        item.Checkbox.isChecked = true;
                    }
                   else if(item.facebookid != string.Empty && item.facebookid != null && counterCheckBox < 50)
                    {
                        counterCheckBox++;
                        item.Checkbox.isChecked = true;
                    }
                   else if(counterCheckBox == 50)
                    {
                        item.Checkbox.isChecked = false;
                    }                    
                }                               
            }
            if (counterCheckBox < 51)
            {
                if (ischecked)
                {                    
                    this.ChooseInvite.flag = true;
                }
                else
                {                    
                    this.ChooseInvite.flag = true;
                }
            }
            
        }
    }  
}
