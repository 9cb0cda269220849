using UnityEngine;

/// <summary>
/// Buys an item for a friend's request and answers the request as accepted; the server takes the price.
/// </summary>
public class BuyItemPopUp : MonoBehaviour
{
	public void BuyItem(int price, int productKey, bool isGift, Object target, long id, long messageid, GiftsPopUp giftsPopUp, RespondUserRequestButton button)
	{
		giftsPopUp.ResponseMessageGetBonus(id, messageid, true, button);
	}
}
