// Stand-in for the Facebook Unity SDK (a sign-in service): a plain stand-in, not the real SDK.
// The sign-in dialog is accepted by the Facebook user that the environment variable FB_USER
// names ("id:name"), and cancelled when it is not set. Graph calls go to the stand-in game
// server's /graph routes (WWW puts GAME_SERVER in place of the host). Their callbacks run on
// the main thread, in the frame loop, from a hidden runner object. Payments always answer unpaid.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Facebook;
using Facebook.MiniJSON;
using UnityEngine;

namespace Facebook
{
    public delegate void FacebookDelegate(FBResult result);
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isGameShown);

    public enum HttpMethod { GET, POST, DELETE }

    // Hidden object that fetches graph routes and runs their callbacks in the frame loop.
    public class FBRunner : MonoBehaviour
    {
        static FBRunner runner;

        static FBRunner Runner()
        {
            if (runner == null)
            {
                var go = new GameObject("FB");
                runner = go.AddComponent<FBRunner>();
                UnityEngine.Object.DontDestroyOnLoad(go);
            }
            return runner;
        }

        internal static void Get(string path, Action<string, string> done)
        {
            Runner().StartCoroutine(Fetch(path, done));
        }

        // Runs an action in the next frame, after the scripts' Update, as a dialog's answer comes.
        internal static void Later(Action action)
        {
            Runner().StartCoroutine(NextFrame(action));
        }

        static IEnumerator NextFrame(Action action)
        {
            yield return null;
            action();
        }

        static IEnumerator Fetch(string path, Action<string, string> done)
        {
            var www = new WWW("http://graph.example/graph" + path);
            yield return www;
            done(www.text, www.error);
        }
    }
}

public class FBResult
{
    public FBResult(string text, string error = null)
    {
        Text = text;
        Error = error;
    }

    public string Text { get; private set; }
    public string Error { get; private set; }
}

public static class FbDebug
{
    public static void Log(string message)
    {
        Debug.Log(message);
    }
}

public static class FB
{
    public static bool IsInitialized { get; private set; }
    public static bool IsLoggedIn { get; private set; }
    public static string UserId { get; private set; } = "";
    public static string AccessToken { get; private set; } = "";

    public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
    {
        IsInitialized = true;
        if (onInitComplete != null) onInitComplete();
    }

    // The sign-in dialog: FB_USER ("id:name") accepts it, else it is cancelled on the next frame, as a closed dialog answers.
    public static void Login(string scope, FacebookDelegate callback)
    {
        string user = Environment.GetEnvironmentVariable("FB_USER");
        if (string.IsNullOrEmpty(user))
        {
            if (callback != null) FBRunner.Later(() => callback(new FBResult("{\"cancelled\":\"true\"}", "cancelled")));
            return;
        }
        int colon = user.IndexOf(':');
        string id = colon < 0 ? user : user.Substring(0, colon);
        string name = colon < 0 ? "" : user.Substring(colon + 1);
        FBRunner.Get("/login?user=" + Esc(id) + ":" + Esc(name), (text, error) =>
        {
            if (error == null)
            {
                var reply = (Dictionary<string, object>)Json.Deserialize(text);
                AccessToken = (string)reply["access_token"];
                UserId = (string)reply["user_id"];
                IsLoggedIn = true;
            }
            if (callback != null) callback(new FBResult(text, error));
        });
    }

    public static void Logout()
    {
        IsLoggedIn = false;
        UserId = "";
        AccessToken = "";
    }

    public static void GetAuthResponse(FacebookDelegate callback)
    {
        if (callback != null) callback(new FBResult(""));
    }

    // query is a graph path such as "/me?fields=id,name"; the access token is added to it.
    public static void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData = null)
    {
        Graph(query + (query.Contains("?") ? "&" : "?") + "access_token=" + Esc(AccessToken), callback);
    }

    public static void AppRequest(string message, string[] to, List<object> filters, string[] excludeIds,
        int? maxRecipients, string data, string title, FacebookDelegate callback)
    {
        string ids = to == null ? "" : string.Join(",", to.Where(id => !string.IsNullOrEmpty(id)).Select(Esc));
        // The request dialog: sent to the ids given, cancelled (on the next frame) when there are none.
        if (ids == "")
        {
            if (callback != null) FBRunner.Later(() => callback(new FBResult("{\"cancelled\":\"true\"}")));
            return;
        }
        Graph("/apprequests?to=" + ids + "&message=" + Esc(message) + "&access_token=" + Esc(AccessToken), callback);
    }

    public static void Feed(string toId, string link, string linkName, string linkCaption, string linkDescription,
        string picture, string mediaSource, string actionName, string actionLink, string reference,
        Dictionary<string, string[]> properties, FacebookDelegate callback)
    {
        Graph("/feed?to=" + Esc(toId) + "&link=" + Esc(link) + "&name=" + Esc(linkName) + "&caption=" + Esc(linkCaption)
            + "&description=" + Esc(linkDescription) + "&picture=" + Esc(picture) + "&access_token=" + Esc(AccessToken), callback);
    }

    public static void GetDeepLink(FacebookDelegate callback)
    {
        if (callback != null) callback(new FBResult(""));
    }

    public static void ActivateApp()
    {
    }

    public static class AppEvents
    {
        public static void LogEvent(string logEvent, float? valueToSum, Dictionary<string, object> parameters)
        {
        }
    }

    public static class Canvas
    {
        // The payment dialog never completes here: the player always cancels.
        public static void Pay(string product, string action, int quantity, int? quantityMin, int? quantityMax,
            string requestId, string pricepointId, string testCurrency, FacebookDelegate callback)
        {
            if (callback != null)
                callback(new FBResult("{\"error_code\":\"1383010\",\"error_message\":\"User canceled the order.\"}", "User canceled the order."));
        }
    }

    static void Graph(string path, FacebookDelegate callback)
    {
        FBRunner.Get(path, (text, error) => { if (callback != null) callback(new FBResult(text, error)); });
    }

    static string Esc(string s)
    {
        return Uri.EscapeDataString(s ?? "");
    }
}
