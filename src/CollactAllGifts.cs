/*
 * A click calls ChooseGift.GiftUserIdList; nothing else happens here.
 */
using AssemblyCSharp;
using UnityEngine;

public class CollactAllGifts : MonoBehaviour
{
    
    public ChooseGift ChooseGift;

    void Start()
    {

    }
    void Update()
    {
    }
    
    void OnClick()
    {
        ChooseGift.GiftUserIdList();

    }
    
}
