/*
 * Loads a slot machine's art and then the game scene, with no table request: it shows the same
 * logo animation and progress bar as LoadingLevel. Start sends "Atlasp" and "Atlasw" straight to
 * the scene load and makes every other type download its atlas textures first. GetTexture sets
 * finishupload when done, and Update turns that flag into one load of BlankScene.
 */
using System.Collections;
using UnityEngine;
using SimpleJSON;
using AssemblyCSharp;
using System;
using System.Collections.Generic;

public class LoadingLevelFriend : MonoBehaviour
{
    public bool finishupload, notneed;
   

    public UISprite ShowLoader;
    public float FPS;
    public float secondToWait;
    public bool Loop;
    private int currentFrame;
    public UISprite BackgroundPro;
    public UISprite ForegroundPro;
    public UISprite SpritePro;
    /// <summary>
    /// 0 until the first Update, which resets the bar's fill and bumps this so the reset happens
    /// once.
    /// </summary>
    public int start;
    /// <summary>
    /// Same frame sequence as LoadingLevel.Animate: with Loop frames 1, 2, 3 repeat; without it
    /// frames 1 to 4 show once and the chain stops.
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
        currentFrame = 1;
        // Sets the frame delay from FPS, e.g. FPS 10 gives 0.1 seconds.
        secondToWait = 1f / FPS;
        StartCoroutine(Animate());
        if (Globals.MachineTypeIDentification == "Atlasp" || Globals.MachineTypeIDentification == "Atlasw")
        {
            StartCoroutine(waitToloadLevel());
        }
        else
        {
            StartCoroutine(GetTexture(Globals.MachineTypeIDentification));
        }
    }

    void Update()
    {
        if (start == 0)
        {
            start++;
            ForegroundPro.fillAmount = 0;
        }
        // Grows by 0.001 per frame, about 1000 frames to full, independent of the downloads.
        if (ForegroundPro.fillAmount <= 1f)
        {
            ForegroundPro.fillAmount += .001f;
        }
        // Either flag triggers one load; both are cleared before the coroutine starts.
        if (finishupload || notneed)
        {
            finishupload = false;
            notneed = false;
            StartCoroutine(waitToloadLevel());
        }
    }


    /// <summary>
    /// Waits 0.01 seconds, frees memory and adds BlankScene while keeping the current scene loaded.
    /// </summary>
    IEnumerator waitToloadLevel()
    {
        yield return new WaitForSeconds(.01f);
        GC.Collect();
        Resources.UnloadUnusedAssets();
        Application.LoadLevelAdditive("BlankScene");
    }

    /// <summary>
    /// Same download as LoadingLevel.GetTexture: under simulate4G the "4" suffix goes on both the
    /// URL and the Resources path, so each texture matches its atlas.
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

        Texture2D texture = www.texture;
        www.Dispose();

        Shader shader = Shader.Find("Unlit/Transparent Colored");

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



            // Set only when the bonus shader is found, which is the only way Update gets to load
            // the scene after a download.
            finishupload = true;
        }
    }

}
