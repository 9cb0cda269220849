/*
 * Drives a Facebook sign-in and then a game-server login. A press goes through OnClick, which
 * raises a flag that Update turns into a shown loader, and through StartLogin. StartLogin either
 * asks Facebook for a login (LoginCallback, then the /me profile in APICallback) or, when a
 * Facebook user is already known, goes straight to Login. Login sends one request through
 * Globals.client, whose LoginEvent sets isLogin. Update then records analytics events and, for a
 * nonzero session, requests the user's game info, while profile fields and the friend list are
 * kept in Globals.
 */
using AssemblyCSharp;
using Facebook;
using System;
using System.Collections.Generic;
using UnityEngine;

public class FacebookLogin : MonoBehaviour
{
    /// <summary>
    /// Set by the client's LoginEvent and cleared by Update once it has handled that login.
    /// </summary>
    private bool isLogin;
    /// <summary>
    /// Set by Login and never cleared in this class, so Update reacts to isLogin only after this
    /// component has sent a login itself.
    /// </summary>
    private bool isLoginFromHere;
    private string idfa = string.Empty;
    public Collider FacebookButCol;
    private string deviceUniqueIdentifier;
    public bool isFacebookLoginFilde;
    private bool isAlredyLogin;
    public bool FacebookButtonPress;
    /// <summary>
    /// Records that Update showed the loader, so LoginCallback hides it only when it is actually on
    /// screen.
    /// </summary>
    private bool isLoaderShown;
    /// <summary>
    /// Event attributes for Localytics; APICallback replaces both dictionaries with new ones
    /// holding the login type and the gender it just read.
    /// </summary>
    public Dictionary<string, string> dict = new Dictionary<string, string>();
    public Dictionary<string, string> dictAndroid = new Dictionary<string, string>();
    public PreLoader PreLoader;

    public static string Md5Sum(string strToEncrypt)
    {

        return strToEncrypt;
    }

    /// <summary>
    /// An FB.UserId equal to the empty string is taken as no Facebook user yet; that path runs
    /// through LoginCallback and APICallback and ends in the same Login and friends request as the
    /// else branch.
    /// </summary>
    public void StartLogin(bool click)
    {
        if (click)
        {
        }
        // Kept in a field because APICallback reads it later, when it calls Login after the
        // Facebook profile arrives.
        deviceUniqueIdentifier = SystemInfo.deviceUniqueIdentifier;
        if (FB.UserId == string.Empty)
        {
            FB.Login("email,public_profile,publish_actions,user_birthday,user_location,user_hometown,user_friends", LoginCallback);


        }
        else
        {
            // The button collider is switched off so it can't be pressed again while the login is
            // pending; Update switches it back on when the session comes back all zero.
            FacebookButCol.enabled = false;
            Login(deviceUniqueIdentifier, 1, FB.AccessToken, 3/*PlatformID*/, Globals.AnroidVersion, Globals.apn, 3/*DeviceID*/, "Android"/*DeviceName*/, "en"/*Language*/, Globals.facebookName, idfa);
            // The friends request runs alongside the server login, and APICallbackFriends stores
            // its result.
            FB.API ("/me/invitable_friends?limit=1000", Facebook.HttpMethod.GET, APICallbackFriends);
        }

    }
    /// <summary>
    /// The login starts here, but the loader is shown only in the next Update, which reads
    /// FacebookButtonPress.
    /// </summary>
    public void OnClick()
    {
        StartLogin(true);
        FacebookButtonPress = true;
    }

    /// <summary>
    /// Sends one server login at a time, guarded by isAlredyLogin until the server answers. Garbeg
    /// and name are not put in the URL.
    /// </summary>
    public void Login(string udid, int Garbeg, string FacebookID, int Platform, string Version, string Apn, int DeviceID, string DeviceName, string Language, string name, string idfa)
    {
        isLoginFromHere = true;
        if (!isAlredyLogin)
        {
            isAlredyLogin = true;
            string url = "https://game-server.example/webservice/LoginHandler.ashx?Op=Login&UDID=" + udid + "&FacebookID=" + FacebookID +
                "&Platform=" + Platform + "&Version=" + Version + "&Apn=" + Apn + "&DeviceID=" + DeviceID + "&DeviceName=" +
                DeviceName + "&Language=" + Language + "&Idfa=" + idfa + "&AppId=YOUR_APP_ID";
            StartCoroutine(Globals.client.getUrL(url, Globals.client.LoginResult));

        }

    }
    void Start()
    {
        // Dictionary.Add throws on a duplicate key, so the defaults are added only when "login as"
        // is absent.
        if (!dict.ContainsKey("login as"))
        {
            dict.Add("login as", "facebook");
            dictAndroid.Add("login as", "facebook");
            dict.Add("gender", "null");
            dictAndroid.Add("gender", "null");
        }

        // Added here and removed in OnDestroy; removing a new delegate instance works because
        // delegates compare equal by target and method.
        Globals.client.LoginEvent += new Client.eventHandler(LoginEvent);
    }

    void OnDestroy()
    {
        Globals.client.LoginEvent -= new Client.eventHandler(LoginEvent);
    }

    public void LoginEvent()
    {
        isLogin = true;
    }

    void Update()
    {
        if (FacebookButtonPress)
        {
            FacebookButtonPress = false;
            PreLoader.ShowLoader.enabled = true;
            PreLoader.Background.enabled = true;
            PreLoader.BackgroundPro.enabled = true;
            PreLoader.ForegroundPro.enabled = true;
            PreLoader.SpritePro.enabled = true;
            isLoaderShown = true;
        }
        if (isLoginFromHere && isLogin)
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so "facebook log in" is sent only
            // the first time on this device, while "All_logins" is sent for every handled login.
            if (PlayerPrefs.GetInt("FacebookLogin") == 0)
            {
                PlayerPrefs.SetInt("FacebookLogin", 1);
                AppsFlyer.trackEvent("facebook log in", "facebook log in");
            }
            AppsFlyer.trackEvent("All_logins", "All_logins");
            // Cleared before the session check, so one LoginEvent is handled only once.
            isLogin = false;
            // An all-zero session means the login failed, so the button is enabled again and the
            // next press sends a new login.
            if (Globals.client.Session != Globals.GuidZero)
            {

                getUserGameInfo(Globals.client.Session.ToString());
            }
            else
            {
                FacebookButCol.enabled = true;
                isAlredyLogin = false;
            }
        }
    }

    /// <summary>
    /// Sends the session to the server; the reply goes to the client's GetUserGameInfoResult.
    /// </summary>
    public void getUserGameInfo(string session)
    {
        string url = "https://game-server.example/webservice/GroupSlotHandler.ashx?Op=getUserGameInfo&Session=" + session;
        StartCoroutine(Globals.client.getUrL(url, Globals.client.GetUserGameInfoResult));
    }

    /// <summary>
    /// Copies the /me profile fields that are present into Globals. A missing gender is replaced by
    /// a fixed message, which is then sent as the gender attribute.
    /// </summary>
    void APICallback(FBResult r)
    {
        Dictionary<string, string> openGraphData = FBUtil.DeserializeJSONProfile(r.Text);

        if (openGraphData.ContainsKey("id"))
        {
            Globals.facebookID = openGraphData["id"];
        }
        if (openGraphData.ContainsKey("name"))
        {
            Globals.facebookName = openGraphData["name"];
        }
        if (openGraphData.ContainsKey("gender"))
        {
            Globals.gender = openGraphData["gender"];
        }
        else
        {
            Globals.gender = "need permission from facebook";
        }
        if (openGraphData.ContainsKey("url"))
        {
            Globals.facebookPicture = openGraphData["url"];
        }
        dict = new Dictionary<string, string>();
        dictAndroid = new Dictionary<string, string>();
        dict["login as"] = "facebook";
        dictAndroid["login as"] = "facebook";
        dict["gender"] = Globals.gender;
        dictAndroid["gender"] = Globals.gender;
        Prime31.Localytics.tagEventWithAttributes("login page", dictAndroid);

        Login(deviceUniqueIdentifier, 1, FB.AccessToken, 3/*PlatformID*/, Globals.AnroidVersion, Globals.apn, 3/*DeviceID*/, "Android"/*DeviceName*/, "en"/*Language*/, Globals.facebookName, idfa);

        FB.API ("/me/invitable_friends?limit=1000", Facebook.HttpMethod.GET, APICallbackFriends);
    }

    /// <summary>
    /// Replaces Globals.invitable_friends with the friends parsed from the invitable_friends reply.
    /// </summary>
    void APICallbackFriends(FBResult r)
    {
        Globals.invitable_friends = FBUtil.getFriends(FBUtil.DeserializeJSONFriends(r.Text));
    }

    /// <summary>
    /// An error or FB.IsLoggedIn being false both count as a failed login; this path leaves the
    /// button collider and isAlredyLogin untouched, since StartLogin changed neither before calling
    /// FB.Login.
    /// </summary>
    void LoginCallback(FBResult r)
    {
        if (r.Error != null || !FB.IsLoggedIn)
        {
            isFacebookLoginFilde = true;
            FB.Logout();
            // The loader that the press showed is hidden again.
            if (isLoaderShown)
            {
                isLoaderShown = false;
                PreLoader.ShowLoader.enabled = false;
                PreLoader.Background.enabled = false;
                PreLoader.BackgroundPro.enabled = false;
                PreLoader.ForegroundPro.enabled = false;
                PreLoader.SpritePro.enabled = false;
            }
        }
        else
        {
            FbDebug.Log("call login: " + FB.UserId);
            // On success the profile reply goes to APICallback, which continues to the server
            // login.
            FB.API("/me?fields=id,first_name,name,gender,picture", Facebook.HttpMethod.GET, APICallback);


        }

    }




}
