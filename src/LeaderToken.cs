/*
 * Displays one leaderboard row for a UserClientBO. Setting UserClient fills the cash, rank and
 * name labels and starts a picture download when the user has a picture. Downloads run as
 * coroutines through getUrL and end in GetTexture, which applies the picture and sets isPlayerPic.
 * DestroyToken uses that flag to wait briefly for a pending download before removing the row, and
 * isDistroyd stops a later assignment from starting a new download.
 */
using UnityEngine;
using System;
using System.Collections;
using AssemblyCSharp;
using System.Globalization;


public class LeaderToken : MonoBehaviour
{

    const char FirstHebChar = (char)1488; //'א'
    const char LastHebChar = (char)1514;  //'ת'
    
    
    public UILabel LabelCash;
    public UILabel LabelName;
    public UILabel LabelNumber;
    public UISprite SpriteBack;
    public UITexture TexturePic;
    
    UserClientBO _UserClient;

    /// <summary>
    /// Becomes true once no picture is pending: it has loaded, there was nothing to load, or the
    /// row was already marked for destruction.
    /// </summary>
    public bool isPlayerPic = false;
    public bool isDistroyd = false;

    /// <summary>
    /// A fixed culture, so the cash always uses commas for thousands and a dot for decimals.
    /// </summary>
    private CultureInfo ci = new CultureInfo("en-us");

    private object objLock = new object();

    bool IsHebrew(char c)
    {
        return (c >= FirstHebChar && c <= LastHebChar);
    }

    /// <summary>
    /// Write-only; shows or hides all five widgets together.
    /// </summary>
    public bool IsEnabled
    {
        set
        {
            LabelCash.enabled = value;
            LabelName.enabled = value;
            LabelNumber.enabled = value;
            SpriteBack.enabled = value;
            TexturePic.enabled = value;


        }
    }

    public UserClientBO UserClient
    {
        get {
            return _UserClient;
        }
        set
        {
            

            // N01 gives one decimal with thousands separators, and removing .0 drops that decimal.
            // For example, 1234567 becomes 1,234,567.0 and then 1,234,567.
            LabelCash.text = value.UserCash.ToString("N01",ci).Replace(".0",string.Empty);
            LabelNumber.text = value.NumberLeader.ToString();

            string Nickname = value.Nickname;

            bool isHebrew = false;

            // One Hebrew letter anywhere marks the whole name as Hebrew. A null Nickname throws
            // here.
            foreach (char c in value.Nickname)
            {
                isHebrew = isHebrew || IsHebrew(c);
            }

            // Hebrew names are reversed character by character for the label only; the object
            // passed in keeps its Nickname, so a redraw of the same object shows the same name.
            if (isHebrew)
            {
                string NicknameReversed = string.Empty;

                foreach (char c in value.Nickname)
                {

                    NicknameReversed = c + NicknameReversed;

                }

                Nickname = NicknameReversed; 

            }

            // Truncation runs after the reversal, so a long Hebrew name shows its last ten
            // original letters in reverse order.
            if (Nickname.Length > 10)
            {
                LabelName.text = Nickname.Substring(0, 10);
            }
            else
            {
                LabelName.text = Nickname;
            }
            string pictureUrl = string.Empty;

            if (!isDistroyd)
            {
                if ((value.FacebookID != null && value.FacebookID != string.Empty) || (value.PictureUrl != null && value.PictureUrl != string.Empty))
                {

                    // Both branches download from PictureUrl; only the second one checks it for an
                    // empty string first.
                    if (value.FacebookID != null && value.FacebookID != string.Empty)
                    {

                        GetTextureNew(value.PictureUrl);

                    }
                    else
                    {
                        pictureUrl = value.PictureUrl;

                        if (pictureUrl != string.Empty)
                            StartCoroutine(getUrL(pictureUrl, GetTexture));
                        else
                        {
                            isPlayerPic = true;
                        }

                    }

                }
                else
                {
                    isPlayerPic = true;
                }
            }
            else
            {
                isPlayerPic = true;
            }
            
            
            // Stored last, after the labels and the download are set up; the getter returns this
            // object as given.
            _UserClient = value;
            
        }
        
    }

    public void GetTextureNew(string PictureUrl)
    {

        StartCoroutine(getUrL(PictureUrl, GetTexture));

    }

    void Start()
    {
       
    }

    void Update()
    {

    }

    /// <summary>
    /// Marks the row so no new download starts, then waits up to 40 steps of 0.01 s for isPlayerPic
    /// before destroying the object. That is about 0.4 s or more, since each wait lasts at least
    /// one frame.
    /// </summary>
    public IEnumerator DestroyToken()
    {
        isDistroyd = true;

        int i = 0;
        while (!isPlayerPic)
        {
            if (i >= 40)
            {
                break;
            }

            i++;

            yield return new WaitForSeconds(0.01f);
        }


        NGUITools.DestroyImmediate(gameObject);

        yield return new WaitForSeconds(0.01f);
    }

    public delegate void GetPic(Texture2D pic);

    /// <summary>
    /// Calls Callback only when the download had no error and produced a texture. On failure it is
    /// never called, so isPlayerPic stays false and DestroyToken waits all 40 steps.
    /// </summary>
    public IEnumerator getUrL(string Url, GetPic Callback)
    {

        lock (objLock)
        {
            Texture2D temp = null;
            WWW www = new WWW(Url);

            while (www.isDone == false)
            {
                // Yielding the WWW object waits until the download finishes.
                yield return www;
            }
            if (www.error == null)
            {
                temp = www.texture;
            }
            if ((temp != null) && (Callback != null))
            {
                Callback(temp);
            }
            www.Dispose();
        }
    }

    /// <summary>
    /// Builds a fresh material for each row so each row shows its own picture. If the shader is
    /// missing, the picture is skipped, but isPlayerPic is still set so DestroyToken does not wait.
    /// </summary>
    public void GetTexture(Texture2D pic)
    {
       
        Shader shader = Shader.Find("Unlit/Transparent Colored");

        if (shader != null)
        {
            Material material = new Material(shader);
            material.mainTexture = pic;

               
            TexturePic.material = material;

            TexturePic.transform.localScale = new Vector3(120f, 120f, 0f);
        }

        isPlayerPic = true;
    }
    
}
