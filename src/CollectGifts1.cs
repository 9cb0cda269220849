/*
 * Holds the parts of the collect gifts panel and hides all of them in Start, including the scroll
 * bar, the coin and the select-all collider. The panel stays invisible until other code enables
 * them.
 */
using ArabicSupport; 
using AssemblyCSharp;
using System.Collections.Generic;
using UnityEngine;
public class CollectGifts1 : MonoBehaviour
{    
    public List<MyGiftBO> MyGifts;
    public UILabel Label;
    public UISprite LeftPicture;
    public UILabel TitleLabel;
    public UISprite Title; 
    public UISprite SpriteTitle;
    public UISprite SpriteAll;
    public UnityEngine.Collider SpriteAllCol;
    public UIScrollBar UIScrollBar;
    public UISprite Coin;
    
    void Start()
    {
        TitleLabel.enabled = false;
        LeftPicture.enabled = false;
        Title.enabled = false;
        SpriteTitle.enabled = false;
        SpriteAll.enabled = false;
        SpriteAllCol.enabled = false;
        this.UIScrollBar.foreground.enabled = false;
        this.UIScrollBar.background.enabled = false;
        this.Coin.enabled = false;
        Label.enabled = false;
    }
    void Update()
    {
    }
}
