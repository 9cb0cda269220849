/*
 * Shows the signed-in player's profile header. Start hides the profile, scrollbar, star, sign,
 * button and title widgets, and keeps the picture's default texture. When another component sets
 * myUserClientBO and raises getpro, the next Update fills in the name, star sprite, cash and
 * picture. The picture downloads through getUrL and is applied by the Texture2D overload of
 * GetTexture; the default texture is applied through the Texture overload.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Facebook;
using SimpleJSON;
using System.Security.Cryptography;
using System.Xml.Serialization;
using Prime31;
using System.Globalization;
using ArabicSupport;

public class Friends1 : MonoBehaviour {
    public delegate void GetPic(Texture2D pic);
    private const char FirstHebChar = 'א';
    private const char LastHebChar = 'ת';
    public UILabel UserProfileLabel;
    public UILabel UserProfileCash;
    public UISprite UserProfile;
    public UITexture UserProfilePic;
    public Texture UserProfilePicOrginal;
    public AssemblyCSharp.UserClientBO myUserClientBO;
    public bool getpro = false;
    public UIScrollBar UIScrollBar;
    public UISlicedSprite Star;
    public UILabel Sign;
    public UISprite InviteButton;
    public Collider colInvite;
    public UISprite LeaderButton;
    public Collider colLeader;
    public UISprite Friends;
    public UISprite SpriteTitle;
    public UISprite Title;
    CultureInfo ci = new CultureInfo("en-us");
    // Use this for initialization
    void Start() {
        // Saved before any download replaces the material, so the default image can be applied
        // again later.
        UserProfilePicOrginal = UserProfilePic.material.mainTexture;
        UserProfileLabel.enabled = false;
        UserProfile.enabled = false; 
        UserProfilePic.enabled = false;
        UserProfileCash.enabled = false;
        UIScrollBar.foreground.enabled = false;
        UIScrollBar.background.enabled = false;
        Star.enabled = false;
        Sign.enabled = false;
        InviteButton.enabled = false;
        colInvite.enabled = false;
        LeaderButton.enabled = false; 
        colLeader.enabled = false;
        Friends.enabled = false;
        SpriteTitle.enabled = false;
        Title.enabled = false;
    }
    bool IsHebrew(char c) { return c >= FirstHebChar && c <= LastHebChar; }
    // Update is called once per frame
    void Update() {
        // Cleared first so the profile is filled once per raise.
        if (getpro) {
            getpro = false;
            bool isHebrew = false;
            // As on the friend card, any Hebrew character makes the name Hebrew.
            foreach (var c in myUserClientBO.Nickname) {
                isHebrew = isHebrew || IsHebrew(c);
            }
            string name = myUserClientBO.Nickname;
            if (isHebrew) {
                string result = string.Empty;
                foreach (var c in myUserClientBO.Nickname) {
                    result = c + result;
                }
                name = result;
            }
            // Star counts 1 to 5 pick a sprite with a width of 30 per star, for example 3 stars
            // give 90 by 30; any other count leaves the star as it was.
            if (myUserClientBO.Stars == 1) {
                Star.spriteName = "b1@2x~iphone";
                Star.transform.localScale = new Vector3(30, 30, 0);
            }
            if (myUserClientBO.Stars == 2) {
                Star.spriteName = "s2@2x~iphone";
                Star.transform.localScale = new Vector3(60, 30, 0);
            }
            if (myUserClientBO.Stars == 3) {
                Star.spriteName = "g3@2x~iphone";
                Star.transform.localScale = new Vector3(90, 30, 0);
            }
            if (myUserClientBO.Stars == 4) {
                Star.spriteName = "p4@2x~iphone";
                Star.transform.localScale = new Vector3(120, 30, 0);
            }
            if (myUserClientBO.Stars == 5) {
                Star.spriteName = "d5@2x~iphone";
                Star.transform.localScale = new Vector3(150, 30, 0);
            }
            // Cut after the Hebrew reversal, so a long Hebrew name keeps its last 15 original
            // characters.
            if (name.Length > 15) {
                UserProfileLabel.text = name.Substring(0, 15);
            }
            else {
                UserProfileLabel.text = name;
            }
            UserProfileCash.text = "$" + myUserClientBO.UserCash.ToString("N01", ci).Replace(".0", string.Empty);
            string Url = string.Empty;
            // With a FacebookID, the PictureUrl download starts and Url stays empty, so the
            // default image shows until the download replaces it. With only a PictureUrl, the
            // default image shows, then that URL downloads. With neither, the default image is
            // used.
            if ((myUserClientBO.FacebookID != null && myUserClientBO.FacebookID != string.Empty) || (myUserClientBO.PictureUrl != null && myUserClientBO.PictureUrl != string.Empty)) {
                if (myUserClientBO.FacebookID != null && myUserClientBO.FacebookID != string.Empty) {
                    GetTextureNew(myUserClientBO.PictureUrl);
                }
                else {
                    Url = myUserClientBO.PictureUrl;
                }
                if (Url != string.Empty) {
                    GetTexture(UserProfilePicOrginal);
                    StartCoroutine(getUrL(Url, GetTexture));
                }
                else {
                    GetTexture(UserProfilePicOrginal);
                }
            }
            else {
                GetTexture(UserProfilePicOrginal);
            }
        }
    }
    public void GetTextureNew(string PictureUrl) {
        StartCoroutine(getUrL(PictureUrl, GetTexture));  
    }
    private object objLock = new object();

    public IEnumerator getUrL(string Url, GetPic Callback) {
        lock (objLock) {
            Texture2D temp = null;
            WWW www = new WWW(Url);
            while (!www.isDone) {
                yield return www;   
            }
            if (www.error == null) { 
                temp = www.texture;
            }
            if (temp != null && Callback != null) {
                Callback(temp);
            }
            www.Dispose();
        }
    }

    /// <summary>
    /// Picked when a method group is passed as GetPic, because its parameter matches Texture2D; it
    /// scales the picture to 130.
    /// </summary>
    public void GetTexture(Texture2D pic) {
        Shader shader = Shader.Find("Unlit/Transparent Colored");

        if (shader != null) {
            Material material = new Material(shader);
            material.mainTexture = pic;
            UserProfilePic.material = material;
            UserProfilePic.transform.localScale = new Vector3(130, 130, 0);
        } 
    }
    /// <summary>
    /// Takes the stored default Texture and scales it to 140.
    /// </summary>
    public void GetTexture(Texture pic) {
        Shader shader = Shader.Find("Unlit/Transparent Colored");

        if (shader != null) {
            Material material = new Material(shader);
            material.mainTexture = pic;
            UserProfilePic.material = material;
            UserProfilePic.transform.localScale = new Vector3(140, 140, 0);
        }
    }
    /// <summary>
    /// Coroutine variant that applies the downloaded image at unit scale and enables the picture
    /// widget.
    /// </summary>
    IEnumerator GetTexture(string PictureUrl) {

        WWW url = new WWW(PictureUrl);
        print("Retrieving Facebook Texture");

        yield return url;

        print("Facebook Texture Retrieved");

        Shader shader = Shader.Find("Unlit/Transparent Colored");

        if (shader != null) {
            Material material = new Material(shader);
            material.mainTexture = url.texture;
            UserProfilePic.material = material;

            UserProfilePic.transform.localScale = new Vector3(1, 1, 1);
            UserProfilePic.enabled = true;
        }
    }
}
