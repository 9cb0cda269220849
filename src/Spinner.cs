/*
 * Drives one slot-machine reel as a state machine advanced in FixedUpdate. Spin stores three
 * result symbol numbers and starts Worker, which enters SpinningOne and, after 0.3 s,
 * StartSlowdown. SpinningOne writes the results onto three consecutive tokens and flags the middle
 * one as the stop token. Spinning scrolls every token with wrap-around. StartSlowdown and Slowdown
 * snap the stop token to two pitches above centre and then to centre, each time waiting for the
 * linked reel p to stop. UpSide and UpSideUp add a dip and rise before stop returns to Idle. The
 * static Stoper count is shared by all reels.
 */
using System.Collections;
using System.Collections.Generic;
using ArabicSupport;
using UnityEngine;
using System.Text.RegularExpressions;
using AssemblyCSharp;
using System;

public class Spinner : MonoBehaviour
{
    /// <summary>
    /// Raised through onstopspining, which only the stop state of the reel with id "spinnerId 4"
    /// calls; nothing happens when no handler is attached.
    /// </summary>
    public delegate void stopspining();
    public event stopspining Eventstopspining;
    /// <summary>
    /// Set in SpinningOne when the spin carries the blanking flag; FixedUpdate consumes it together
    /// with isBlankingRun, so the scatter fade runs only once both are true.
    /// </summary>
    private bool PicInsert = false;
    public TokenBigFrame TokenBigFrame1;
    public void onstopspining()
    {
        if (Eventstopspining != null)
        {
            Eventstopspining();
        }
    }

    /// <summary>
    /// Normal order per spin: SpinningOne (one step), Spinning, StartSlowdown, Slowdown, UpSide,
    /// UpSideUp, stop, Idle; start runs once after Start to lay out the opening symbols and goes
    /// straight to Idle.
    /// </summary>
    private enum State
    {
        Idle,

        start,
        
        stop,

        SpinningOne,

        Spinning,

        Slowdown,

        StartSlowdown,
        UpSide,
        UpSideUp
    }


    /// <summary>
    /// True between spins, from the step that finishes the stop or start block until Worker
    /// switches to SpinningOne.
    /// </summary>
    public  bool Idle
    {
        get   
        {
            return state == State.Idle;
        }
    }

    public UIAtlas atlas;

    public UIAtlas atlasBonus;

    public AudioSource AudioStartSpin;
    public AudioSource AudioSlotsSpin;
    public AudioSource Audiostillmoving;
    public AudioSource AudioFinalStop;

    /// <summary>
    /// Static, so one count is shared by every reel: Spin resets it to 0, and each reel that
    /// reaches the stopper point with isStoper set adds 1 while the count is below 2.
    /// </summary>
    public static int Stoper = 0;

    /// <summary>
    /// Size plus Spacing is one slot pitch; a token at y 0 is the centre row, at plus one pitch the
    /// top row and at minus one pitch the bottom row.
    /// </summary>
    public int Size;

    /// <summary>
    /// Number of slots in the wrap cycle: a token whose y divided by Size falls below minus
    /// Length/2 (integer division) is moved up by Length pitches.
    /// </summary>
    public int Length;

    public int Spacing;

    public Token TokenPrefab;

    public List<Token> Tokens
    {
        get { return tokens; }
        set { tokens = value; }
    }

    private List<Token> tokens = new List<Token>();

    /// <summary>
    /// Returns the first token flagged isStop, or null; SpinningOne flags exactly one, and the
    /// slowdown states read its position without a null check, so they need that flag set.
    /// </summary>
    private Token StopToken    //For find which Token is stope
        {
        get{
            foreach (Token token in Tokens)
                {
                if (token.isStop)
                    return token;
                }
            return null;
        }
    }

    /// <summary>
    /// Offset of the first token below centre in the opening layout; with 330 the first token
    /// starts at y -330 before wrapping.
    /// </summary>
    private float position;

    private float targetPosition;

    private State state;

    private float spinSpeed = 16.5f;

    private float slowdownDistance = 0;

    /// <summary>
    /// The code recognises "spinnerId 0" to "spinnerId 4" and uses the id to pick the insert index,
    /// horizontal offset, BeginMatrix column, which reel plays sounds and which raises the stop
    /// event.
    /// </summary>
    public
    string spinnerId = string.Empty;

    /// <summary>
    /// Index of the first of three consecutive tokens that receive the next result; Start seeds it
    /// per reel and each stop advances it, always modulo the token count.
    /// </summary>
    private int indexInsertPic;

    /// <summary>
    /// Smallest and largest symbol numbers seen by AddToken; they start inverted (200 and 0) so the
    /// first token sets both, and they bound the random faces shown while spinning.
    /// </summary>
    private int Min = 200;
    private int Max = 0;
    /// <summary>
    /// Maps a symbol number to the first sprite name seen with it; results, random faces and
    /// opening symbols are all looked up here, so a missing key throws.
    /// </summary>
    public Dictionary<int, string> TokenDic = new Dictionary<int, string>();

    /// <summary>
    /// Frame lists for animated symbols 10, 11 and 12, filled in Start only for the listed machine
    /// types; the ForOthers dictionary holds the same lists for other types and only selects the
    /// scale pulse in runPic.
    /// </summary>
    public Dictionary<int, List<string>> TokenDicrund = new Dictionary<int, List<string>>();

    public Dictionary<int, List<string>> TokenDicrundForOthers = new Dictionary<int, List<string>>();

    /// <summary>
    /// Filled in SpinningOne with keys -1, 0 and 1 for the top, middle and bottom result tokens.
    /// </summary>
    public Dictionary<int, Token> GetTokenDic = new Dictionary<int, Token>();

    /// <summary>
    /// Runs before the first FixedUpdate: builds the animation lists, sets state start so
    /// FixedUpdate lays out the opening symbols, and seeds indexInsertPic per reel.
    /// </summary>
    void Start()
    {
        List<string> lsWild = new List<string>();
        List<string> lsScatter = new List<string>();
        List<string> lsBonus = new List<string>();

        lsWild.Add("Wild1");
        lsWild.Add("Wild2");
        lsWild.Add("Wild3");
        lsWild.Add("Wild4");
        lsWild.Add("Wild5");
        lsWild.Add("Wild6");
        lsWild.Add("Wild7");
        lsWild.Add("Wild8");
        lsWild.Add("Wild9");
        lsWild.Add("Wild10");

        lsScatter.Add("Scatter1");
        lsScatter.Add("Scatter2");
        lsScatter.Add("Scatter3");
        lsScatter.Add("Scatter4");
        lsScatter.Add("Scatter5");
        lsScatter.Add("Scatter6");
        lsScatter.Add("Scatter7");
        lsScatter.Add("Scatter8");
        lsScatter.Add("Scatter9");
        lsScatter.Add("Scatter10");

        lsBonus.Add("Bonus1");
        lsBonus.Add("Bonus2");
        lsBonus.Add("Bonus3");
        lsBonus.Add("Bonus4");
        lsBonus.Add("Bonus5");
        lsBonus.Add("Bonus6");
        lsBonus.Add("Bonus7");
        lsBonus.Add("Bonus8");
        lsBonus.Add("Bonus9");
        lsBonus.Add("Bonus10");
        // Only one of the two dictionaries receives the lists, which decides whether 10, 11 and 12
        // play frame animations or the pulse in runPic.
        if (Globals.MachineTypeIDentification == "Atlasp" || Globals.MachineTypeIDentification == "AtlasCarnival" || Globals.MachineTypeIDentification == "Atlasw"
           || Globals.MachineTypeIDentification == "Atlasa" || Globals.MachineTypeIDentification == "AtlasAladdin" || Globals.MachineTypeIDentification == "AtlasTravel"
           || Globals.MachineTypeIDentification == "AtlasSpa" || Globals.MachineTypeIDentification == "AtlasCafe" || Globals.MachineTypeIDentification == "AtlasCafeNew")
        {

            TokenDicrund.Add(12, lsWild);
            TokenDicrund.Add(11, lsBonus);
            TokenDicrund.Add(10, lsScatter);
        }
        else
        {
            TokenDicrundForOthers.Add(12, lsWild);
            TokenDicrundForOthers.Add(11, lsBonus);
            TokenDicrundForOthers.Add(10, lsScatter);
        }
        state = State.start;

        // Integer division: Size 140 and Spacing 7 give 147 / 70 = 2; Worker replaces this speed
        // at every spin.
        spinSpeed = (Size + Spacing) / 70;

        targetPosition = 330;


        position = targetPosition;

        // Reel 3 starts at 2, reel 2 at 4, reel 1 at 6, reel 0 at 8; any other id, such as reel 4,
        // keeps the default 0.
        if (spinnerId == "spinnerId 3")
        {
            indexInsertPic = 2;
        }
        if (spinnerId == "spinnerId 2")
        {
            indexInsertPic = 4;
        }
        if (spinnerId == "spinnerId 1")
        {
            indexInsertPic = 6;
        }
        if (spinnerId == "spinnerId 0")
        {
            indexInsertPic = 8;
        }
    }

    /// <summary>
    /// Horizontal offset written into every token position whenever a state block moves tokens.
    /// </summary>
    public int moveX;

    /// <summary>
    /// With mov true, reels 0 to 4 get -11, -1, 5, 13 and 22; another id keeps its current moveX.
    /// With mov false every reel returns to 0. It takes effect the next time a state block rewrites
    /// positions.
    /// </summary>
    public void MovePoseshin(bool mov)
    {
        if (mov)
        {
            if (spinnerId == "spinnerId 0")
            {
                moveX = -11;
            }
            if (spinnerId == "spinnerId 2")
            {
                moveX = 5;
            }
            if (spinnerId == "spinnerId 1")
            {
                moveX = -1;
            }
            if (spinnerId == "spinnerId 3")
            {
                moveX = 13;
            }

            if (spinnerId == "spinnerId 4")
            {
                moveX = 22;
            }
        }
        else
        {
            moveX = 0;
        }
    }

    /// <summary>
    /// Creates a token under this reel, initialises it with the symbol and atlas, and indexes its
    /// sprite by the number found in the sprite name.
    /// </summary>
    public void AddToken(Globals.SlotMachineToken t, UIAtlas Atlas)
    {
        Token token = Instantiate(TokenPrefab) as Token;

        token.transform.parent = transform;

        token.transform.localScale = Vector3.one;

        token.Sprite.transform.localScale = new Vector3(145, 145, 0);

        token.Init(t, Atlas);

        tokens.Add(token);

        string pic = token.Sprite.spriteName;

        string value = token.Sprite.spriteName;

        // Every non-digit is stripped, so the key is the name's digits joined together; a name
        // without digits fails TryParse and maps to key 0.
        pic = Regex.Replace(pic, "[^0-9]", string.Empty);

        int picInt = 0;

        int.TryParse(pic, out picInt);

        // Keeps the first sprite per number; later tokens with the same number neither replace it
        // nor change Min and Max.
        if (!TokenDic.ContainsKey(picInt))
        {
            TokenDic[picInt] = value;

            if (picInt > Max)
            {
                Max = picInt;
            }

            if (picInt < Min)
            {
                Min = picInt;
            }
        }
        
    }

    /// <summary>
    /// Start sound, then the looping spin sound 0.3 s later; only reel 0 calls this.
    /// </summary>
    IEnumerator PlayStartSounds()
    {
        AudioStartSpin.Play();
        yield return new WaitForSeconds(0.3f);
        AudioSlotsSpin.Play();
    }

    public bool isStop = false;

    public bool isStoper = false;

    public bool isBlanking = false;

    public bool isStartTorunPic = false;

    /// <summary>
    /// _pic must hold at least three symbol numbers (top, middle, bottom), all keys of TokenDic.
    /// The stopper and blanking flags are taken only when isSecteerWin is true; otherwise both stay
    /// false.
    /// </summary>
    public void Spin(bool isSecteerWin , bool isStoper1 , bool isBlanking1, List<int> _pic)
    {
        Stoper = 0;
        isStoper = false;
        isBlanking = false;
        pic = _pic;
        if (isSecteerWin)
        {
            isStoper = isStoper1;
            isBlanking = isBlanking1;
        }
        isStop = false;
        StartCoroutine(Worker());
        if (spinnerId == "spinnerId 0")
        {
            StartCoroutine(PlayStartSounds());
        }
    }

    /// <summary>
    /// Animates the token whose Line equals index (0 top, 1 middle, 2 bottom) and stops at the
    /// first match. The animation depends on which dictionary holds pic and on runit.
    /// isStartTorunPic is one field for the whole reel, so clearing it ends every running loop of
    /// this reel.
    /// </summary>
    public IEnumerator runPic(int index,int pic, bool runit)
    {
        for (int i = 0; i < Tokens.Count; i++)
        {
            if (Tokens[i].Line == index)
            {
                // Frame animation: scatter (10) and bonus (11) are widened to 181 by 165, wild
                // (12) is enlarged and moved to z -10, and bonus switches to atlasBonus.
                if (TokenDicrund.ContainsKey(pic) && runit)
                {
                    isStartTorunPic = true;
                    int frame = 0;
                    if (pic == 10)
                    {
                        Tokens[i].Sprite.transform.localScale = new Vector3(181, 165, 0);
                    }
                    if (pic == 12)
                    {
                        Tokens[i].Sprite.transform.localScale = new Vector3(165, 165, 0);
                        Tokens[i].Sprite.transform.localPosition = new Vector3(Tokens[i].Sprite.transform.localPosition.x, Tokens[i].Sprite.transform.localPosition.y, -10);
                    }
                    if (pic == 11)
                    {
                        Tokens[i].Sprite.atlas = atlasBonus;
                        Tokens[i].Sprite.transform.localScale = new Vector3(181, 165, 0);
                    }
                    // Cycles the frames every 0.11 s, wrapping with the modulo, until other code
                    // clears isStartTorunPic; then the static sprite is restored.
                    while (isStartTorunPic)
                    {
                        Tokens[i].Sprite.spriteName = TokenDicrund[pic][frame];
                        frame++;
                        frame = frame % TokenDicrund[pic].Count;
                        yield return new WaitForSeconds(0.11f);
                    }
                    Tokens[i].Sprite.spriteName = TokenDic[pic];
                }
                else if (TokenDicrund.ContainsKey(pic) && !runit || TokenDicrundForOthers.ContainsKey(pic) && runit || TokenDicrundForOthers.ContainsKey(pic) && !runit)
                {
                    isStartTorunPic = true;
                    float scael = Tokens[i].Sprite.transform.localScale.y;
                    float scaelX = Tokens[i].Sprite.transform.localScale.x;
                    float End = scael +25;
                    float EndX = scaelX + 25;
                    float Step = 2;
                    float StepX = 2;
                    bool isUp = true;
                    // Runs until the flag is cleared and the y scale is at least 140; the token is
                    // then reset to 145.
                    while (isStartTorunPic || (!isStartTorunPic && Tokens[i].Sprite.transform.localScale.y < 140))
                    {
                        float scaelIn = Tokens[i].Sprite.transform.localScale.y;
                        float scaelInX = Tokens[i].Sprite.transform.localScale.x;
                        if (isUp)
                        {
                            scaelIn += Step;
                            scaelInX += StepX;
                            if (scaelIn >= End)
                            {
                                scaelIn = End;
                                scaelInX = EndX;
                                isUp = false;
                            }
                        }
                        else
                        {
                            scaelIn -= Step;
                            scaelInX -= StepX;
                            if (scaelIn <= scael)
                            {
                                scaelIn = scael;
                                scaelInX = scaelX;
                                isUp = true;
                            }
                        }
                        Tokens[i].Sprite.transform.localScale = new Vector3(scaelInX, scaelIn, Tokens[i].Sprite.transform.localScale.z);
                        yield return new WaitForSeconds(0.04f);
                    }
                    Tokens[i].Sprite.transform.localScale = new Vector3(145, 145, 0);
                }
                else
                {
                    // Symbols without animation lists wait 0.6 s and only set sceneStarting on the
                    // token.
                    yield return new WaitForSeconds(0.6f);
                    Tokens[i].sceneStarting = true;
                }
                // With runit the token returns to the main atlas, scale 145 and z 0, undoing the
                // bonus atlas and wild depth change.
                if (runit)
                {
                    if (Tokens[i].Sprite.atlas != atlas)
                    {
                        Tokens[i].Sprite.atlas = atlas;
                    }
                    Tokens[i].Sprite.transform.localScale = new Vector3(145, 145, 0);

                    Tokens[i].Sprite.transform.localPosition = new Vector3(Tokens[i].Sprite.transform.localPosition.x, Tokens[i].Sprite.transform.localPosition.y, 0);

                }
                break;
            }
        }
    }

    /// <summary>
    /// Sets the full spin speed, enters SpinningOne, and after 0.3 s of free spinning hands over to
    /// StartSlowdown.
    /// </summary>
    private IEnumerator Worker()
    {
        int _size = Size + Spacing;

        isrefmefger = true;

        isStoperRun = false;

        float Log = Mathf.Log(Time.deltaTime, 2);

        if (Log < 0)
        {
            Log = Log * (-1);
        }

        Log = Log + 1;

        Log = (Log / 5) * 10;

        Log = 2.1f;

        // Speed per physics step is one pitch divided by 2.1; a pitch of 147 gives 70 units per
        // step.
        spinSpeed = _size / Log;

        slowdownDistance = 0;

        state = State.SpinningOne;

        yield return new WaitForSeconds(0.3f);

        targetPosition = 330;

        state = State.StartSlowdown;   //Start Slowdown

    }

    bool isStoperRun = false;
    bool isStoperEnd = false;

    IEnumerator StoperRun()
    {
        yield return new WaitForSeconds(1.6f);
        isStoperEnd = true;
    }

    /// <summary>
    /// Blocks run in this order each step: blanking fade, Slowdown, UpSide, UpSideUp,
    /// StartSlowdown, SpinningOne, Spinning, stop, start. A state set by an earlier block is
    /// handled by a later one in the same step, so SpinningOne always makes its first Spinning move
    /// at once.
    /// </summary>
    private void FixedUpdate()
    {

        // Fades every token showing symbol 10 once a blanking stopper has counted and a blanking
        // result was inserted; both flags are cleared so this runs once.
        if (isBlankingRun && PicInsert)
        {
            isBlankingRun = false;
            PicInsert = false;

            for (int i = 0; i < Tokens.Count; i++)
            {
                if (Tokens[i].pic == 10)
                {
                    Tokens[i].FadeWhere = true;
                    Tokens[i].sceneStarting = true;
                }
            }
        }
        
        
        if (state == State.Slowdown)
        {
            // slowdownDistance grows on every token move, so the speed is halved only on the first
            // Slowdown frame.
            if (slowdownDistance == 0)
            {
                spinSpeed = spinSpeed / 2;
            }
            // Height of the stop token above centre; when it is between 0 and one step and p is
            // absent or stopped, the whole reel moves by exactly that height so the stop token
            // lands on y 0.
            float stop = StopToken.transform.localPosition.y;

            bool snap = false;

            if (stop < spinSpeed && stop > 0)
            {
                if (p == null || p.isStop)
                {
                    snap = true;
                }
            }

            foreach (Token token in tokens)
            {
                float y;
                if (!snap)
	            {
		            y = token.transform.localPosition.y - spinSpeed;
	            }
                else
	            {
                    y = token.transform.localPosition.y - stop;
	            }    

              slowdownDistance += spinSpeed;
                // With Length 10 and Size 140, a y below -5 × 140 = -700 is moved up by 10
                // pitches.
                while (y / (Size) < -Length / 2)
                {
                    y += Length * (Size + Spacing);
                }
                token.transform.localPosition = new Vector3(moveX, y, 0);
                // Exact float comparison: the snap places the stop token at exactly 0, which
                // starts the dip with both counters reset to 1200.
                if (token.isStop && y == 0)
                {
                    state = State.UpSide;
                    max = 1200;
                    min = 1200;
                }
            }
        }


        // Moves every token down 11 per step while min drops 11 per token, so it falls 11 × token
        // count per step. With 10 tokens it turns negative on the last token of the 11th step,
        // after each token moved 121 down.
        if (state == State.UpSide)
        {
            foreach (Token token in tokens)
            {
                float y = token.transform.localPosition.y;
                y = y - 11;
                min = min - 11;
                token.transform.localPosition = new Vector3(moveX, y, 0);
                if (min < 0)
                {
                    state = State.UpSideUp;
                }
            }
        }

        // Rises 12 per token per step and enters stop in the same step max goes negative. With 10
        // tokens max reaches exactly 0 after 10 steps and turns negative on the first token of the
        // 11th; the loop still moves the remaining tokens.
        if (state == State.UpSideUp)
        {
            foreach (Token token in tokens)
            {
                float y = token.transform.localPosition.y;
                
                    y = y + 12;
                    max = max - 12;
                
                
                token.transform.localPosition = new Vector3(moveX, y, 0);

                if (max < 0)
                {
                    state = State.stop;
                }
            }
        }

        // Keeps full speed until the stop token can be snapped two pitches above centre with p
        // stopped, then either holds for the stopper or starts the slowdown.
        if (state == State.StartSlowdown)
        {
            // Worker sets isrefmefger true, so the audio switch happens once per spin and only on
            // reel 0.
            if (isrefmefger && spinnerId == "spinnerId 0")
            {
                isrefmefger = false;
                AudioSlotsSpin.Stop();
                Audiostillmoving.Play();
            }

            // Distance left before the stop token sits two pitches above centre; with pitch 147
            // its target y is 294.
            float stop = StopToken.transform.localPosition.y - ((Size + Spacing) *2);

            bool snap = false;

            if (stop < spinSpeed && stop > 0)
            {
                if (p == null || p.isStop)
                {
                    snap = true;
                }
            }

            foreach (Token token in tokens)
            {
                float y;
                if (!snap)
                {
                    y = token.transform.localPosition.y - spinSpeed;
                }
                else
                {
                    y = token.transform.localPosition.y - stop;
                }

                while (y / (Size) < -Length / 2)
                {
                    y += Length * (Size + Spacing);
                }
                token.transform.localPosition = new Vector3(moveX, y, 0);

                if (token.isStop)
                {
                    // True on the step the snap lands the stop token on the target row; while p is
                    // still moving the token scrolls past and is checked again after it wraps.
                    if (Mathf.FloorToInt(y) == (Size + Spacing)*2)
                    {
                        if (p == null || p.isStop)
                        {
                            // While fewer than two reels have counted, a reel with isStoper
                            // consumes its flags here, arming the blanking fade if asked, so it
                            // does not hold.
                            if (Stoper < 2 && isStoper)
                            {

                                if (isBlanking)
                                {
                                    isBlankingRun = true;
                                }
                                Stoper++;
                                isStoper = false;
                                isBlanking = false;
                            }

                           


                            // Reached with isStoper still set only after two reels have counted
                            // this spin: the big frame is shown and StoperRun sets isStoperEnd
                            // after 1.6 s; until then the reel keeps spinning past the target.
                            if (!isStoperRun && isStoper)
                            {
                                isStoperEnd = false;
                                isStoperRun = true;
                                if (TokenBigFrame1 != null)
                                {
                                    TokenBigFrame1.TokenFrameShow.enabled = true;
                                    TokenBigFrame1.fun = TokenBigFrame.TokenBigFrameState.run;
                                }
                                StartCoroutine(StoperRun());
                            }
                        }
                    }


                    if (Mathf.FloorToInt(y) == (Size + Spacing)*2)
                    {
                        if (p == null || p.isStop)
                        {
                            // Slowdown begins 0.2 s later once the stopper hold has ended or no
                            // stopper applies; the reel keeps scrolling during that delay.
                            if (isStoperEnd || (!isStoper))
                            {
                                StartCoroutine(SlowdownAfter(0.2f));
                            }
                        }
                    }
                }
            }
        }

        if (state == State.SpinningOne)
        {
            foreach (Token token in tokens)
            {
                if (token.isStop)
                {
                    token.isStop = false;
                }
            }
            GetTokenDic.Clear();
            state = State.Spinning;
            foreach (Token token in tokens)
            {
                token.pic = 0;
                token.Line = -1;
                
            }
            int stopIndex = (indexInsertPic + 1) % Tokens.Count;

            Tokens[stopIndex].isStop = true;

            
            for (int i1 = 0; i1 < 3; i1++)
            {
                int pic1 = pic[i1];
                int index = (indexInsertPic + i1) % Tokens.Count;
                Tokens[index].Sprite.spriteName = TokenDic[pic1];
                Tokens[index].pic = pic1;
                GetTokenDic[i1-1] = Tokens[index];
                Tokens[index].Line = i1;
                if(isBlanking)
                {
                    PicInsert = true;
                }
            }
        }

        // Each token moves down by spinSpeed with wrap-around. A token passing between three and
        // four pitches above centre gets a random face unless it or a list neighbour is the stop
        // token, so the three result tokens keep their symbols.
        if (state == State.Spinning)
        {
            for (int j = 0; j < tokens.Count; j++)
            {
                var token = tokens[j];

                float y = token.transform.localPosition.y - spinSpeed;
                    while (y / (Size) < -Length / 2)
                    {
                        y += Length * (Size + Spacing);
                    }
                token.transform.localPosition = new Vector3(moveX, y, 0);
                int nextIndex = (j + 1) % tokens.Count;
                int beforIndex = j - 1;
                if (beforIndex == -1)
                {
                    beforIndex = tokens.Count-1;
                }

                if (token.transform.localPosition.y > (Size + Spacing) * 3)
                {
                    if (token.transform.localPosition.y < (Size + Spacing) * 4)
                    {
                        if (!tokens[beforIndex].isStop && !tokens[nextIndex].isStop && !token.isStop)
                        {
                            // Unity's integer Random.Range includes Min and excludes Max, and the
                            // number drawn is looked up in TokenDic.
                            token.Sprite.spriteName = TokenDic[UnityEngine.Random.Range(Min, Max)];
                        }
                    }
                }
                
            }
        }

        // Plays the final sound, returns to Idle and moves the insert index three tokens on plus a
        // per-reel amount (2, 4, 6, 8 for reels 3, 2, 1, 0; none for others). Reel 3 at 2 with 20
        // tokens moves to 7.
        if (state == State.stop)
        {
            if (spinnerId == "spinnerId 0")
            {
                Audiostillmoving.Stop();
            }

            AudioFinalStop.Play();
            
                
            
            state = State.Idle;

           indexInsertPic += 3;

           if (spinnerId == "spinnerId 3")
           {
               indexInsertPic += 2;
           }
           if (spinnerId == "spinnerId 2")
           {
               indexInsertPic += 4;
           }
           if (spinnerId == "spinnerId 1")
           {
               indexInsertPic += 6;
           }
           if (spinnerId == "spinnerId 0")
           {
               indexInsertPic += 8;
           }

           indexInsertPic = indexInsertPic % Tokens.Count;

           

           if (spinnerId == "spinnerId 4")
           {
               onstopspining();
           }
        }
        

        // Lays token j out at -330 - j pitches, wrapped, and shows BeginMatrix rows 1, 2 and 0 on
        // tokens landing exactly on centre, one pitch below and one pitch above; ids 0 to 3 pick
        // those columns, any other id uses column 4.
        if (state == State.start)    //this fun is the beginning 
        {
            int j;
            j = 0;
            state = State.Idle;
            int reel = 4;
            if (spinnerId == "spinnerId 3")
            {
                reel = 3;
            }
            if (spinnerId == "spinnerId 2")
            {
                reel = 2;
            }
            if (spinnerId == "spinnerId 1")
            {
                reel = 1;
            }
            if (spinnerId == "spinnerId 0")
            {
                reel = 0;
            }

            foreach (Token token in tokens)
            {
                float y = -position - ((Size + Spacing) * j);

                while (y / (Size) < -Length / 2)
                {
                    y += Length * (Size + Spacing);
                }
             
                token.transform.localPosition = new Vector3(moveX, y, 0);

                if (token.transform.localPosition.y == 0)
                {
                    token.Sprite.spriteName = TokenDic[Globals.client.newUser.BeginMatrix.getLine(reel, 1)];
                }

                if (token.transform.localPosition.y == - (Size + Spacing))
                {
                    token.Sprite.spriteName = TokenDic[Globals.client.newUser.BeginMatrix.getLine(reel, 2)];
                }

                if (token.transform.localPosition.y == (Size + Spacing))
                {
                    token.Sprite.spriteName = TokenDic[Globals.client.newUser.BeginMatrix.getLine(reel ,0)];
                }

                j++;
            }
        }
    }


    /// <summary>
    /// Marks this reel stopped so a reel whose p is this one may snap, tells the big frame to stop,
    /// and enters Slowdown after the delay.
    /// </summary>
    private IEnumerator SlowdownAfter(float time)
    {
        yield return new WaitForSeconds(time);
        isStop = true;
        if (TokenBigFrame1 != null)
        {
            TokenBigFrame1.fun = TokenBigFrame.TokenBigFrameState.stopRun;
        }
        state = State.Slowdown;
    }

    /// <summary>
    /// Result symbols for the current spin, set by Spin and read in SpinningOne.
    /// </summary>
    List<int> pic;


    /// <summary>
    /// Set when a reel with the blanking flag counts as a stopper; consumed with PicInsert at the
    /// top of FixedUpdate.
    /// </summary>
    bool isBlankingRun = false;

	/// <summary>
	/// Reel that must have isStop set before this one may snap; null means no wait.
	/// </summary>
	public Spinner p;

    public bool isrefmefger = true;   

    /// <summary>
    /// Counters for the dip and rise, reset to 1200 when the stop token reaches centre.
    /// </summary>
    private float max=1200;

    private float min = 1200;
    
}
