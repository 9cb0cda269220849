/*
 * Holds the scene references for the leaderboard panel. These are three top-player rows, each with
 * a background, star, cash, name and picture, plus the friends, all-players, left, right,
 * first-page and me buttons with their colliders. Start hides each of them and disables each
 * collider, so the panel is invisible and cannot be clicked until other code turns the parts back
 * on.
 */
using UnityEngine;

public class LeaderBoard1 : MonoBehaviour 
{
    public UISprite	SpriteBackGround1;
    public UISprite	SpriteStar1;
    public UILabel	UserProfileCash1;
    public UILabel	UserProfileLabel1;
    public UITexture	UserProfilePic1;
    
    public UISprite	SpriteBackGround2;
    public UISprite	SpriteStar2;
    public UILabel	UserProfileCash2;
    public UILabel	UserProfileLabel2;
    public UITexture	UserProfilePic2;

    public UISprite SpriteBackGround3;
    public UISprite SpriteStar3;
    public UILabel UserProfileCash3;
    public UILabel UserProfileLabel3;
    public UITexture UserProfilePic3;

    /// <summary>
    /// Other classes read the FriendsButton and AllButtonSprite sprite names to tell which view is
    /// active.
    /// </summary>
    public UISprite FriendsButton;
    public Collider FriendsButtonCol;
    public UISprite	LeftSprite;
    public Collider LeftSpriteCol;
    public UISprite	RightSprite;
    public Collider RightSpriteCol;

    public UISprite AllButtonSprite;
    public Collider AllButtonCol;

    public UISprite SpriteLeaderBoard;

    public UISprite LeftSpriteBegin;
    public Collider LeftSpriteBeginCol;
    public UISprite	RightSpriteMe;
    public Collider RightSpriteMeCol;

    /// <summary>
    /// Disabling a collider, not only its sprite, is what stops a button from receiving clicks.
    /// </summary>
    void Start()
    {

        SpriteBackGround1.enabled = false;
        SpriteStar1.enabled = false;
        UserProfileCash1.enabled = false;
        UserProfileLabel1.enabled = false;
        UserProfilePic1.enabled = false;

        SpriteBackGround2.enabled = false;
        SpriteStar2.enabled = false;
        UserProfileCash2.enabled = false;
        UserProfileLabel2.enabled = false;
        UserProfilePic2.enabled = false;

        SpriteBackGround3.enabled = false;
        SpriteStar3.enabled = false;
        UserProfileCash3.enabled = false;
        UserProfileLabel3.enabled = false;
        UserProfilePic3.enabled = false;

        FriendsButton.enabled = false;
        FriendsButtonCol.enabled = false;
        LeftSprite.enabled = false;
        RightSprite.enabled = false;
        LeftSpriteCol.enabled = false;
        RightSpriteCol.enabled = false;

        LeftSpriteBegin.enabled = false;
        LeftSpriteBeginCol.enabled = false;
        RightSpriteMe.enabled = false;
        RightSpriteMeCol.enabled = false;

        AllButtonSprite.enabled = false;
        AllButtonCol.enabled = false;
        SpriteLeaderBoard.enabled = false;

    }

    void Update()
    {

    }
}
