/*
 * Shows one slot-machine token as a sprite and can blink it by fading to clear and back to white.
 * Setting sceneStarting begins a blink: StartScene fades until alpha is at most 0.05, then hands
 * over to EndScene, which fades back until alpha reaches 0.95 and counts one cycle. Update stops
 * after one cycle, or after two when FadeWhere is set, and then clears FadeWhere.
 */
using UnityEngine;
using AssemblyCSharp;
using SimpleJSON;

public class Token : MonoBehaviour 
{
    public bool FadeWhere = false;
    public bool sceneStarting = false;
    public bool sceneEnding = false;
    public float fadeSpeed = 4.8f;
    public int count = 0;
    public UISprite Sprite;
    public int Line = -1;
    public Globals.SlotMachineToken Info;
    public bool isStop = false;
    public int pic;


    public void Init(Globals.SlotMachineToken token, UIAtlas atlas)
    {
        Sprite.atlas = atlas;
        Sprite.spriteName = token.Icon;
        Info = token;
        isStop = false;

    }

        void FadeToClear()
        {
            // Lerp moves the colour a fraction fadeSpeed * deltaTime of the remaining gap each
            // frame, about 0.077 at 4.8 and 60 fps, so it only nears the target; the 0.05 and 0.95
            // thresholds end each half.
            Sprite.color = Color.Lerp(Sprite.color, Color.clear, fadeSpeed * Time.deltaTime);
        }

        void FadeToBlack()
        {
            Sprite.color = Color.Lerp(Sprite.color, Color.white, fadeSpeed * Time.deltaTime);
        }
        void StartScene()
        {
            FadeToClear();
            if (Sprite.color.a <= 0.05f)
            {
                Sprite.color = Color.clear;
                sceneStarting = false;
                sceneEnding = true;
            }
        }

        public void EndScene()
        {
            Sprite.enabled = true;
            FadeToBlack();
            if (Sprite.color.a >= 0.95f)
            {
                sceneEnding = false;
                sceneStarting = true;
                count++;
            }
        }

        void Update()
        {
            if (sceneStarting && count < 1 && !FadeWhere)
                StartScene();

            if (sceneEnding && count < 1 && !FadeWhere)
                EndScene();

            // count goes back to 0 here, so the next blink starts from a fresh count.
            if (count == 1 && !FadeWhere)
            {
                sceneStarting = false;
                sceneEnding = false;
                count = 0;
            }

            // With FadeWhere set, the first cycle doesn't hit the reset above, so the fade runs a
            // second time before stopping.
            if (sceneStarting && count < 2 && FadeWhere)
                StartScene();

            if (sceneEnding && count < 2 && FadeWhere)
                EndScene();

            if (count == 2 && FadeWhere)
            {
                sceneStarting = false;
                sceneEnding = false;
                count = 0;
                FadeWhere = false;
            }
        }

}
