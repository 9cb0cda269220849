/*
 * Shows one purchasable bundle in the store list. Assigning InAppBundleFacebookSlots records
 * starPoint (read by StoreCheckBox), computes the total chips and bonus percent, fills the amount,
 * total and price labels, and shows or hides the coin, percent, plus and equals elements. The
 * getter returns the last bundle assigned.
 */
using UnityEngine;
using AssemblyCSharp;
using System.Globalization;

public class StoreToken : MonoBehaviour {


		/// <summary>
		/// A nonzero count makes StoreCheckBox pre-check this token.
		/// </summary>
		public int count;
		public UICheckbox Checkbox;
		public UISlicedSprite Background;
		public UILabel Label;
		public UILabel LabelTotal;
		public UILabel LabelPrice;
		public UILabel LabelPercent;
		public UISlicedSprite CoinPic;
		public UISlicedSprite PrecentPic;
		public UILabel LabelPlus;
		public UILabel Labelequle;
		public UITexture PlayerPic;
		public string PlayerPicString;
		public UISlicedSprite Line;
		public string facebookid;

		public string Userid;
		public string bundleid;
		public string starPoint;

		public bool isPlayerPic;
		private System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-us");
		
		// Use this for initialization
		void Start () {
		
		}

		private InAppBundleFacebookSlotsBO _InAppBundleFacebookSlots;
		public string BundlePrice = string.Empty;
		public InAppBundleFacebookSlotsBO InAppBundleFacebookSlots
		{
			get{ return _InAppBundleFacebookSlots;}
			set
			{
				// value is dereferenced immediately, so assigning null throws
				// NullReferenceException.
				starPoint = value.StarPoint.ToString();
				long bundlechipsamount = value.BundleChipsAmount;
					// Only a positive bonus is added, e.g. 10000 base plus 2500 extra gives a
					// total of 12500.
					if (value.AdditionalAmount > 0)
					{
						bundlechipsamount = bundlechipsamount + value.AdditionalAmount;
					}


				double additionalamount = double.Parse(value.AdditionalAmount.ToString());
				double bundlechipsamountdouble = double.Parse(value.BundleChipsAmount.ToString());
				// The bonus as a percentage of the base, e.g. 2500 / 10000 * 100 = 25.
				double bonusPercent = (additionalamount / bundlechipsamountdouble) * 100;
				// The bonus breakdown is shown only for BundleType 0 with a positive bonus; the
				// coin icon is hidden only for non-zero types.
				if(value.BundleType != 0 || bonusPercent <= 0){
						this.Label.text = value.BundleChipsAmount.ToString("N01", ci).Replace(".0",string.Empty);
					if (value.BundleType != 0){
						this.CoinPic.enabled = false;
					}
						this.PrecentPic.enabled = false;
						this.LabelPlus.enabled = false;
						this.Labelequle.enabled = false;
				}
				else{
						this.Label.text = value.BundleChipsAmount.ToString("N01", ci).Replace(".0",string.Empty);
						this.CoinPic.enabled = true;
						this.PrecentPic.enabled = true;
						this.LabelPlus.enabled = true;
						this.Labelequle.enabled = true;
						// The percentage uses default double formatting, not ci, so a non-integer
						// value keeps its decimals.
						this.LabelPercent.text = bonusPercent + "%"; 
				}
				// A total of zero or less leaves the total label blank.
				if (bundlechipsamount <= 0)
				{
					this.LabelTotal.text = string.Empty ;
				}
				else
				{
					this.LabelTotal.text = bundlechipsamount.ToString("N01", ci).Replace(".0",string.Empty);
				}
					this.LabelPrice.text = "$ " + value.BundlePrice;

					
				// The stored bundle is replaced only after every label is set.
				this._InAppBundleFacebookSlots =value;
			}
		}

		// Update is called once per frame
		void Update () {

			
		}
}
