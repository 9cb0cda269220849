/*
 * Runs the loading scene for a slot game: it animates a logo and a progress bar, gets the table
 * data, downloads the machine's atlas textures and loads BlankScene additively. When
 * Globals.Tototurial is 1, Start asks the server for an IP and port and waits for the client's
 * GameSocketID event. Update then sends the socket ID, and the reply leads to GoToLevelGroupSlot,
 * which requests the table for the chosen level. For any other value the table comes from a JSON
 * string built into the class. GoToLevelGroupSlotResolt fills Globals.client.newUser and then
 * either loads the scene at once or downloads textures first, setting finishupload for Update to
 * act on.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using AssemblyCSharp;
using System;

public class LoadingLevel : MonoBehaviour
{
    public bool finishupload, notneed;
    /// <summary>
    /// Callback type used by getUrL; it receives the response body text.
    /// </summary>
    public delegate void GetWWW(string resolt);

    public UISprite ShowLoader;
    public float FPS;
    /// <summary>
    /// Set in Start from FPS, e.g. FPS 10 gives 0.1 seconds between frames.
    /// </summary>
    public float secondToWait;
    public bool Loop;
    private int currentFrame;
    public UISprite BackgroundPro;
    public UISprite ForegroundPro;
    public UISprite SpritePro;
    /// <summary>
    /// Set by SocketID and consumed by Update, which sends urlSocketID and clears the flag.
    /// </summary>
    bool isSocketID;

    string urlSocketID;
    private readonly object objLock = new object();
    /// <summary>
    /// 0 until the first Update, which resets the bar's fill to 0 and bumps this so the reset
    /// happens once.
    /// </summary>
    public int start;
    /// <summary>
    /// Each call shows one frame and restarts itself after secondToWait. From frame 1 with Loop
    /// true the frames go 1, 2, 3, then at 4 the counter resets and 1 shows again. With Loop false
    /// frames 1 to 4 show and the chain stops, e.g. sprite logoAnim01@2x~iphone.
    /// </summary>
    IEnumerator Animate()
    {
        bool stop = false;
        if (currentFrame >= 4)
        {
            if (Loop == false)
            {
                stop = true;
            }
            else
            {
                currentFrame = 1;
            }
        }
        yield return new WaitForSeconds(secondToWait);
        ShowLoader.spriteName = "logoAnim0" + currentFrame + "@2x~iphone";
        currentFrame++;
        currentFrame = currentFrame % 8;      
        if (currentFrame == 0)
        {
            currentFrame = 1;
        }
        if (!stop)
        {
            StartCoroutine(Animate());
        }
    }

    void Start()
    {
        Globals.isMenu = false;
        currentFrame = 1;
        secondToWait = 1f / FPS;
        StartCoroutine(Animate());
        // Any Tototurial value other than 1 skips the server and uses the built-in table in
        // GoToLevelGroupSlot.
        if (Globals.Tototurial != 1)
        {
            GoToLevelGroupSlot();
        }
        else
        {
            // The handler is added before the request is sent, so it is in place when the reply is
            // handled.
            Globals.client.GameSocketID += new Client.eventHandlerSocketID(SocketID);
            getIpAndPort(Globals.client.uGameBO.Session.ToString());
        }
       
    }

   
    /// <summary>
    /// The reply goes to the client's getIpANdPortResult.
    /// </summary>
    public void getIpAndPort(string session)
    {
        string url = "https://game-server.example/webservice/SocketHandler.ashx?Op=getIpAndPort&Session=" + session;
        StartCoroutine(Globals.client.getUrL(url, Globals.client.getIpANdPortResult));
    }

    /// <summary>
    /// Only builds the URL and sets isSocketID, and Update starts the request. It unsubscribes
    /// itself, so only the first socket ID received is sent.
    /// </summary>
    public void SocketID(int socketid)
    {
        urlSocketID = "https://game-server.example/webservice/SocketHandler.ashx?Op=SetSocketID&Session=" +
            Globals.client.Session.ToString() + "&SocketID=" + socketid;

        isSocketID = true;
        Globals.client.GameSocketID -= new Client.eventHandlerSocketID(SocketID);
    }

    /// <summary>
    /// The reply's content is ignored: any nonempty reply moves on to the table request, since
    /// getUrL stops empty ones.
    /// </summary>
    void SetSocketIDResult(string reply)
    {
        GoToLevelGroupSlot();
    }

    void Update()
    {
        if(start==0){
            start++;
            ForegroundPro.fillAmount = 0;
        }
        // The fill grows by 0.001 per frame, unrelated to real progress, so it takes about 1000
        // frames to fill (roughly 17 seconds at 60 frames per second) and stops growing once it
        // passes 1.
        if (ForegroundPro.fillAmount <= 1f)
        {
            ForegroundPro.fillAmount += .001f;
        }
        if (isSocketID)
        {
            isSocketID = false;
            StartCoroutine(Globals.client.getUrL(urlSocketID, SetSocketIDResult));
        }

        // A lost connection (a failed request or socket) leaves for the lobby, which shows it.
        if (Globals.NoInternetConnection)
        {
            Globals.client.getSocketDisConected();
            Application.LoadLevel("Beetween");
        }

        // Both flags are cleared before the coroutine starts, so each setting of either flag loads
        // the scene once.
        if (finishupload || notneed)
        {
            finishupload = false;
            notneed = false;
            StartCoroutine(waitToloadLevel());
        }
    }
    /// <summary>
    /// Downloads Url and passes the body to Callback. When the request fails or returns an empty
    /// body, the callback is skipped and the connection is marked lost.
    /// </summary>
    public IEnumerator getUrL(string Url, GetWWW Callback)
    {
        string body = string.Empty;
        GetWWW Callback1;
        lock (objLock)
        {
            Callback1 = Callback;
            WWW www = new WWW(Url);
            while (!www.isDone)
            {
                yield return www;
            }

            if (www.error == null)
            {
                body = www.text;
            }
            www.Dispose();

        }
        // A nonempty body with a null callback does nothing and does not mark the connection lost.
        if (body != string.Empty && Callback1 != null)
        {
            Callback1(body);
        }
        else if (body == string.Empty)
        {
            Globals.NoInternetConnection = true;
        }
    }

    /// <summary>
    /// Picks the level: a pending friend level first, then the player's own level, else
    /// ChoosingLevel. The flag that chose it is cleared, so it applies to this load only.
    /// </summary>
    void GoToLevelGroupSlot()
    {
        string level = string.Empty;
        if (Globals.isFriendLevel)
        {
            Globals.isFriendLevel = false;
            level = Globals.LevelFriend.ToString();
        }
        else if (Globals.isMyLevel)
        {
            Globals.isMyLevel = false;
            level = Globals.MyLevel.ToString();
        }
        else
        {
            level = Globals.ChoosingLevel.ToString();
        }
        Globals.levelofslots = level;
        if (Globals.Tototurial != 1)
        {
            // The real user ID is saved and the current one set to 1, the UserID of one player in
            // the built-in table, so GoToLevelGroupSlotResolt later treats that player as the
            // local one.
            Globals.ToturialIUserIDOriginal = Globals.client.uGameBO.UserId;
            Globals.client.uGameBO.UserId = 1;
            // Built-in table: a begin matrix of 3 lines by 5 cells, game settings and two players.
            string tutorialJson = "{\"ExtensionData\":{},\"BeginMatrix\":{\"ExtensionData\":{},\"_line\":[{\"ExtensionData\":{},\"_cell\":5,\"_line\":[4,12,6,2,6]},{\"ExtensionData\":{},\"_cell\":5,\"_line\":[2,13,8,7,11]},{\"ExtensionData\":{},\"_cell\":5,\"_line\":[13,6,2,10,9]}],\"_lines\":3},\"BetFree\":100,\"BetLevel\":30,\"BonosTurnTime\":15,\"Cell\":5,\"CurrentState\":8,\"ExceptionId\":0,\"Exp\":\"\",\"GroupSlotId\":1,\"Jackpot\":0,\"JackpotBuyIn\":100,\"Level\":1,\"Lines\":3,\"MaxPlayer\":6,\"NumberLineBet\":4,\"NumberOfPictures\":14,\"NumberOfPossibleLines\":25,\"PercentBetToHome\":0,\"PercentJackpotToHome\":0,\"Player\":[{\"ExtensionData\":{},\"BetLines\":[],\"FacebookID\":\"\",\"Location\":0,\"PictureUrl\":\"\",\"PointsToTheNextStar\":5000,\"StarCurrentPoints\":2518,\"Stars\":1,\"TotalCash\":614200,\"UserID\":1,\"UserName\":\"Guest\"},{\"ExtensionData\":{},\"BetLines\":[],\"FacebookID\":\"\",\"Location\":1,\"PictureUrl\":\"\",\"PointsToTheNextStar\":40000,\"StarCurrentPoints\":8960,\"Stars\":2,\"TotalCash\":3000,\"UserID\":111988,\"UserName\":\"Ivory\"}],\"TurnTime\":10,\"TurnTimeBuffuer\":5}";
            GoToLevelGroupSlotResolt(tutorialJson);
        }
        else
        {
            // Goes through this class's getUrL, so an empty reply marks the connection lost
            // instead of reaching GoToLevelGroupSlotResolt.
            string url = "https://game-server.example/webservice/GroupSlotHandler.ashx?Op=GoToLevelGroupSlot&Session=" + Globals.client.Session.ToString() + "&level=" + level;
            StartCoroutine(getUrL(url, GoToLevelGroupSlotResolt));
        }
    }

    /// <summary>
    /// Builds newUser from table JSON. root is the reply as passed; N is the built-in string when
    /// Tototurial is not 1 and the reply otherwise. Called from GoToLevelGroupSlot, both therefore
    /// parse the same text.
    /// </summary>
    public void GoToLevelGroupSlotResolt(string reply)
    {

        var root = JSON.Parse(reply);
        //start of returning
        string tutorialJson = "{\"ExtensionData\":{},\"BeginMatrix\":{\"ExtensionData\":{},\"_line\":[{\"ExtensionData\":{},\"_cell\":5,\"_line\":[4,12,6,2,6]},{\"ExtensionData\":{},\"_cell\":5,\"_line\":[2,13,8,7,11]},{\"ExtensionData\":{},\"_cell\":5,\"_line\":[13,6,2,10,9]}],\"_lines\":3},\"BetFree\":100,\"BetLevel\":30,\"BonosTurnTime\":15,\"Cell\":5,\"CurrentState\":8,\"ExceptionId\":0,\"Exp\":\"\",\"GroupSlotId\":1,\"Jackpot\":0,\"JackpotBuyIn\":100,\"Level\":1,\"Lines\":3,\"MaxPlayer\":6,\"NumberLineBet\":4,\"NumberOfPictures\":14,\"NumberOfPossibleLines\":25,\"PercentBetToHome\":0,\"PercentJackpotToHome\":0,\"Player\":[{\"ExtensionData\":{},\"BetLines\":[],\"FacebookID\":\"\",\"Location\":0,\"PictureUrl\":\"\",\"PointsToTheNextStar\":5000,\"StarCurrentPoints\":2518,\"Stars\":1,\"TotalCash\":614200,\"UserID\":1,\"UserName\":\"Guest\"},{\"ExtensionData\":{},\"BetLines\":[],\"FacebookID\":\"\",\"Location\":1,\"PictureUrl\":\"\",\"PointsToTheNextStar\":40000,\"StarCurrentPoints\":8960,\"Stars\":2,\"TotalCash\":3000,\"UserID\":111988,\"UserName\":\"Ivory\"}],\"TurnTime\":10,\"TurnTimeBuffuer\":5}";
        SimpleJSON.JSONNode N = SimpleJSON.JSON.Parse(tutorialJson);

        if (Globals.Tototurial != 1)
        {
            N = SimpleJSON.JSON.Parse(tutorialJson);
        }
        else
        {
            N = SimpleJSON.JSON.Parse(reply);
        }



        Globals.client.newUser = new NewUserGroupSlot();


        int Cell = N["Cell"].AsInt;

        int Lines = N["Lines"].AsInt;


        Globals.client.newUser.BeginMatrix = new MatrixGame(Lines, Cell);
        for (int i = 0; i < Lines; i++)
        {
            for (int j = 0; j < Cell; j++)
            {
                Globals.client.newUser.BeginMatrix.setLine(j, i, N["BeginMatrix"]["_line"][i]["_line"][j].AsInt);
            }
        }


        Globals.client.newUser.BetFree = N["BetFree"].AsInt;

        Globals.client.newUser.BonosTurnTime = N["BonosTurnTime"].AsInt;

        Globals.client.newUser.BetLevel = N["BetLevel"].AsInt;

        // The integer is cast straight to NewUserGroupSlot.GameState; the built-in table holds 8.
        Globals.client.newUser.CurrentState = (NewUserGroupSlot.GameState)N["CurrentState"].AsInt;

        Globals.client.newUser.MaxPlayer = N["MaxPlayer"].AsInt;

        Globals.client.newUser.NumberLineBet = N["NumberLineBet"].AsInt;

        Globals.client.newUser.NumberOfPictures = N["NumberOfPictures"].AsInt;


        Globals.client.newUser.NumberOfPossibleLines = N["NumberOfPossibleLines"].AsInt;


        JSONNode playerNodes = N["Player"];
        int count = playerNodes.Count;
        List<Player> players = new List<Player>();
        // Values read through long.Parse go via the node's string text; text that is not an
        // integer makes long.Parse throw, ending this method before newUser is finished.
        for (int i = 0; i < count; i++)
        {
            Player player = new Player();
            player.FacebookID = (string)N["Player"][i]["FacebookID"];
            player.PictureUrl = (string)N["Player"][i]["PictureUrl"];
            player.Location = N["Player"][i]["Location"].AsInt;
            player.StarCurrentPoints = long.Parse((string)N["Player"][i]["StarCurrentPoints"]);
            player.PointsToTheNextStar = long.Parse((string)N["Player"][i]["PointsToTheNextStar"]);
            player.Stars = N["Player"][i]["Stars"].AsInt;
            player.TotalCash = long.Parse((string)N["Player"][i]["TotalCash"]);
            player.UserID = long.Parse((string)N["Player"][i]["UserID"]);
            player.UserName = (string)N["Player"][i]["UserName"];
            int betLineCount = playerNodes[i]["BetLines"].Count;

            player.BetLines = new List<int>();

            for (int j = 0; j < betLineCount; j++)
            {
                player.BetLines.Add(N["Player"][i]["BetLines"][j].AsInt);
            }

            players.Add(player);
        }
        Globals.client.newUser.Player = players;
        Globals.client.newUser.TurnTime = N["TurnTime"].AsInt;
        Globals.client.newUser.TurnTimeBuffuer = N["TurnTimeBuffuer"].AsInt;

        Globals.client.newUser.Jackpot = N["Jackpot"].AsInt;
        Globals.client.newUser.JackpotBuyIn = N["JackpotBuyIn"].AsInt;
        Globals.client.newUser.PercentBetToHome = N["PercentBetToHome"].AsInt;
        Globals.client.newUser.PercentJackpotToHome = N["PercentJackpotToHome"].AsInt;

        // Runs only for the built-in table, where root holds the same text as N, so replyPlayers
        // repeats the player list.
        if (Globals.Tototurial != 1)
        {

            JSONNode replyPlayerNodes = root["Player"];
            int count1 = replyPlayerNodes.Count;
            List<Player> replyPlayers = new List<Player>();
            for (int i = 0; i < count1; i++)
            {
                Player player = new Player();
                player.FacebookID = (string)root["Player"][i]["FacebookID"];
                player.PictureUrl = (string)root["Player"][i]["PictureUrl"];
                player.Location = root["Player"][i]["Location"].AsInt;
                player.StarCurrentPoints = long.Parse((string)root["Player"][i]["StarCurrentPoints"]);
                player.PointsToTheNextStar = long.Parse((string)root["Player"][i]["PointsToTheNextStar"]);
                player.Stars = root["Player"][i]["Stars"].AsInt;
                player.TotalCash = long.Parse((string)root["Player"][i]["TotalCash"]);
                player.UserID = long.Parse((string)root["Player"][i]["UserID"]);
                player.UserName = (string)root["Player"][i]["UserName"];
                int betLineCount = replyPlayerNodes[i]["BetLines"].Count;
                player.BetLines = new List<int>();
                for (int j = 0; j < betLineCount; j++)
                {
                    player.BetLines.Add(root["Player"][i]["BetLines"][j].AsInt);
                }
                replyPlayers.Add(player);

            }

            // The player whose UserID equals uGameBO.UserId (1 after GoToLevelGroupSlot) is copied
            // into Player[0], whatever its index. In the built-in table that is the first player,
            // shown at location 0 with the Facebook name (or "Guest" when none), the Facebook
            // picture and Globals.originalCash as cash.
            for (int i = 0; i < replyPlayers.Count; i++)
            {
                string username = string.Empty;
                if (Globals.facebookName != string.Empty)
                {
                    username = Globals.facebookName;
                }
                else
                {
                    username = "Guest";
                }
                if (replyPlayers[i].UserID == Globals.client.uGameBO.UserId)
                {
                    Globals.client.newUser.Player[0].FacebookID = replyPlayers[i].FacebookID;
                    Globals.client.newUser.Player[0].PictureUrl = Globals.facebookPicture;
                    Globals.client.newUser.Player[0].Location = 0;
                    Globals.client.newUser.Player[0].StarCurrentPoints = replyPlayers[i].StarCurrentPoints;
                    Globals.client.newUser.Player[0].PointsToTheNextStar = replyPlayers[i].PointsToTheNextStar;
                    Globals.client.newUser.Player[0].Stars = replyPlayers[i].Stars;
                    Globals.client.newUser.Player[0].TotalCash = Globals.originalCash;
                    Globals.client.newUser.Player[0].UserID = replyPlayers[i].UserID;
                    Globals.client.newUser.Player[0].UserName = username;
                    Globals.client.newUser.Player[0].BetLines = replyPlayers[i].BetLines;
                    Globals.originalCash = Globals.client.newUser.Player[0].TotalCash;
                }
            }
        }
        //start loading level
        if (Globals.MachineTypeIDentification == "Atlasp" || Globals.MachineTypeIDentification == "Atlasw")
        {
            StartCoroutine(waitToloadLevel());
        }
        else
        {
            getlevels();
        }

    }

    public void getlevels()
    {
        StartCoroutine(GetTexture(Globals.MachineTypeIDentification));
    }
    /// <summary>
    /// Downloads the machine atlas texture and attaches it to the UIAtlas from Resources, then does
    /// the same for the bonus atlas named in the machine's initial parameters. Under simulate4G the
    /// "4" suffix is added to both the URL and the Resources path, e.g. type T gives T4.png and
    /// Levels/T4, so the texture and the atlas stay matched.
    /// </summary>
    IEnumerator GetTexture(string MachineTypeIDentification)
    {
        string url1 = string.Empty;
        if (!Globals.simulate4G)
        {
            url1 = "https://game-server.example/groupslot/" + MachineTypeIDentification + ".png";
        }
        else
        {
            url1 = "https://game-server.example/groupslot/" + MachineTypeIDentification + "4.png";
        }
        WWW www = new WWW(url1);

        print("Retrieving Facebook Texture");
        yield return www;
        print("Facebook Texture Retrieved");

        // The texture is read only after the yield, once the download has finished.
        Texture2D texture = www.texture;
        www.Dispose();

        Shader shader = Shader.Find("Unlit/Transparent Colored");

        // When the shader is not found, the downloaded texture is dropped and Globals.atlas keeps
        // its previous value.
        if (shader != null)
        {

            Material material = new Material(shader);
            material.mainTexture = texture;

            if (!Globals.simulate4G)
            {
                Globals.atlas = Resources.Load("Levels/" + Globals.MachineTypeIDentification, typeof(UIAtlas)) as UIAtlas;
            }
            else
            {
                Globals.atlas = Resources.Load("Levels/" + Globals.MachineTypeIDentification + "4", typeof(UIAtlas)) as UIAtlas;
            }
            Globals.atlas.spriteMaterial = material;
        }

        // SelectMachineType runs before getInitialParameters reads nameOfBonusAtlas for the same
        // type.
        MonoSingleton<Globals>.Instance.SelectMachineType(Globals.MachineTypeIDentification);
        Globals.InitialParameters parameters = MonoSingleton<Globals>.Instance.getInitialParameters(Globals.MachineTypeIDentification);

        url1 = string.Empty;
        if (!Globals.simulate4G)
        {
            url1 = "https://game-server.example/groupslot/" + parameters.nameOfBonusAtlas + ".png";
        }
        else
        {
            url1 = "https://game-server.example/groupslot/" + parameters.nameOfBonusAtlas + "4.png";
        }
        WWW bonusWww = new WWW(url1);
        print("Retrieving Facebook Texture");
        yield return bonusWww;
        print("Facebook Texture Retrieved");

        Texture2D bonusTexture = bonusWww.texture;
        bonusWww.Dispose();

        Shader bonusShader = Shader.Find("Unlit/Transparent Colored");

        if (bonusShader != null)
        {

            Material material = new Material(bonusShader);
            material.mainTexture = bonusTexture;

            if (!Globals.simulate4G)
            {
                Globals.atlasBonus = Resources.Load("Bonus/" + parameters.nameOfBonusAtlas, typeof(UIAtlas)) as UIAtlas;
            }
            else
            {
                Globals.atlasBonus = Resources.Load("Bonus/" + parameters.nameOfBonusAtlas + "4", typeof(UIAtlas)) as UIAtlas;
            }
            Globals.atlasBonus.spriteMaterial = material;



            // finishupload is set only inside this shader check; without it Update never starts
            // the scene load.
            finishupload = true;
        }
    }

    /// <summary>
    /// Waits 0.01 seconds, calls GC.Collect and then Resources.UnloadUnusedAssets, and adds
    /// BlankScene; LoadLevelAdditive keeps the current scene loaded alongside it.
    /// </summary>
    IEnumerator waitToloadLevel()
    {
        yield return new WaitForSeconds(.01f);
        GC.Collect();
        Resources.UnloadUnusedAssets();
        Application.LoadLevelAdditive("BlankScene");
    }


}
