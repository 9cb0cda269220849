/*
 * A bonus-round token. SetAmount only records the result and raises a flag. The next Update turns
 * that flag into one run of the Do coroutine, which animates the win or lose sprites. Do disables
 * the token's button for the whole animation and re-enables it only when the round goes on. A
 * click forwards this token's ID to Bonus.OnClick.
 */
using UnityEngine;
using System.Collections;

public class ShowBonusToken : MonoBehaviour {

	public AudioSource AudioWinner;
	public AudioSource AudioLoose;
	public BonusToken BonusTokenPrefab;
	public WinBonusToken WinBonusTokenPrefab;
	public LooseBonusToken LooseBonusTokenPrefab;
	public Bonus Bonus;
	public UIButtonMessage Butt;
	public UILabel Labelwin;
	
	public int ID;
	bool isAmount= false;
	public int Amount1;
	public int id1;
	public bool flagIsLast;

	int currentFrame;
	public float secondToWait;

	
	public Vector3 LocalScale;
	bool isLast1;
	

	void Start ()
	{
		Labelwin.text = string.Empty;
		WinBonusTokenPrefab.Sprite.enabled = false;
		LooseBonusTokenPrefab.Sprite.enabled = false;
	}
	
	void Update ()
	{
		// The flag is cleared before the coroutine starts, so each SetAmount call triggers Do
		// once, on the frame after it.
		if (isAmount == true) {
			isAmount = false;
			StartCoroutine (Do (Amount1, isLast1));
			Bonus.label4.text = Bonus.roundnumberCollect.ToString();
		}

		// The base sprite's scale is forced back to LocalScale on every frame it differs, which
		// undoes any change made elsewhere.
		if (BonusTokenPrefab.Sprite.transform.localScale != new Vector3 (LocalScale.x, LocalScale.y, LocalScale.z)) {
			BonusTokenPrefab.Sprite.transform.localScale = new Vector3 (LocalScale.x, LocalScale.y, LocalScale.z);
		}
	}
	
	public void SetAmount (int _Amount, int id, bool isLast)
	{
		id1 = id;
		Amount1 = _Amount;
		isLast1 = isLast;
		isAmount = true;
	}
	
	/// <summary>
	/// Integer division truncates toward zero. For example, 17 gives 15, and -7 gives -5.
	/// </summary>
	public int RoundOff (int i)
	{   
	
		return ((i/ 5) * 5);
	}
	
	public IEnumerator Do(int amount, bool isLast)
	{
		Butt.enabled = false;
		Labelwin.text = amount.ToString()+string.Empty;
		// id1 is the token chosen in SetAmount. Only the chosen token plays a sound. Each
		// animation frame lasts 0.25 s, so a sequence of 4 icons takes 1 s.
		if (id1 == ID) {
			if (amount > 0) {
				AudioWinner.Play ();
			
				currentFrame = 0;
				while (currentFrame < MonoSingleton<Globals>.Instance.MachineType.winBonusToken.Length) {
					WinBonusTokenPrefab.Sprite.enabled = true;
					WinBonusTokenPrefab.Sprite.spriteName = MonoSingleton<Globals>.Instance.MachineType.winBonusToken [currentFrame].Icon;
					currentFrame += 1;
					yield return new WaitForSeconds (0.25f);
				}
				WinBonusTokenPrefab.Sprite.enabled = false;
			} else {
				currentFrame = 0;
				AudioLoose.Play ();
				while (currentFrame < MonoSingleton<Globals>.Instance.MachineType.looseBonusToken.Length) {
					LooseBonusTokenPrefab.Sprite.enabled = true;
					LooseBonusTokenPrefab.Sprite.spriteName = MonoSingleton<Globals>.Instance.MachineType.looseBonusToken [currentFrame].Icon;
					currentFrame += 1;
					yield return new WaitForSeconds (0.25f);
				}
				LooseBonusTokenPrefab.Sprite.enabled = false;
			}
		} else {
			// For tokens that were not chosen, the win sequence steps through its frames with the
			// sprite kept disabled. This spends the same time without showing anything, while the
			// lose sequence is shown.
			if (amount > 0) {
				currentFrame = 0;
				while (currentFrame < MonoSingleton<Globals>.Instance.MachineType.winBonusToken.Length) {
					WinBonusTokenPrefab.Sprite.enabled = false;
					WinBonusTokenPrefab.Sprite.spriteName = MonoSingleton<Globals>.Instance.MachineType.winBonusToken [currentFrame].Icon;
					currentFrame += 1;
					yield return new WaitForSeconds (0.25f);
				}
				WinBonusTokenPrefab.Sprite.enabled = false;
			} else {
				currentFrame = 0;
				while (currentFrame < MonoSingleton<Globals>.Instance.MachineType.looseBonusToken.Length) {
					LooseBonusTokenPrefab.Sprite.enabled = true;
					LooseBonusTokenPrefab.Sprite.spriteName = MonoSingleton<Globals>.Instance.MachineType.looseBonusToken [currentFrame].Icon;
					currentFrame += 1;
					yield return new WaitForSeconds (0.25f);
				}
				LooseBonusTokenPrefab.Sprite.enabled = false;
			}
		}

		

		
		yield return new WaitForSeconds (0f);
		Labelwin.text = string.Empty;
		
		Bonus.isOnClick = false;
		// The button comes back and a new picture is drawn only when neither this token's
		// flagIsLast nor the round's isLast is set.
		if (flagIsLast == false && !isLast) {
			Butt.enabled = true;
			Bonus.randomPicture();		
		}
	}

	void OnClick()
	{
		Bonus.OnClick(ID);
	}
	
}
