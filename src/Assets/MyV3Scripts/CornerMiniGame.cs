/*
 * Runs a button-mashing progress bar that decides ground-fight events between two player objects:
 * player and AI takedowns, getting up after being tackled, escaping from the bottom, a submission
 * applied by either side, and a clinch. A Start method sets one event flag, resets the bar through
 * ResetMiniBar and activates the object. Each ButtonPushEnergy call then adds one to CurrentSize,
 * while FixedUpdate drains it every Interval seconds by the active event's difficulty counter and
 * eases the bar's height toward CurrentSize * SizeMultiplicator. Filling the bar past MaxSizeF
 * settles the event one way, and letting EventTimer pass CompleteEventTime settles it the other
 * way. Either outcome clears flags, calls Tackle, Animator, LookAtScript and TutorialScript
 * components, and usually deactivates the object.
 */
using UnityEngine;
using UnityEngine.UI;

public class CornerMiniGame : MonoBehaviour {


    public GameObject TutorialGO;
    public GameObject GroundButtons;

    [Header("Button_Size _Power")]
    public float IntervallGet;
    /// <summary>
    /// Seconds between drain ticks in FixedUpdate; timer counts toward it and is zeroed at each
    /// tick.
    /// </summary>
    public float Interval;
    public Image ProgressBarImg;
    public float MaxSizeF; 
    public float SizeMultiplicator;
    float timer;
    /// <summary>
    /// Scales every drain formula in FixedUpdate, so raising it makes every event harder to fill.
    /// </summary>
    public float HardTime;
    /// <summary>
    /// Bar fill counted in presses, not pixels; converted to height through SizeMultiplicator.
    /// </summary>
    public float CurrentSize;


    public GameObject Player_1;
    public GameObject Player_2;

    private float MaxHealth_Player1;
    private float MaxHealth_Player2;
    /// <summary>
    /// Life removed per tick from each player. Awake sets it to 1/150 of that player's start life,
    /// and the StartMiniGameDMG methods may overwrite it with a submission's damage value.
    /// </summary>
    private float Damage_Tick_Player1;
    private float Damage_Tick_Player2;
    /// <summary>
    /// Multiplier on the AI's per-tick regeneration in a clinch the AI started. It starts at 1.25,
    /// and each press sets it to 1.25 minus the fill fraction, so a half-full bar gives 0.75.
    /// </summary>
    public float RegenPowerClinch_AI;

    /// <summary>
    /// Life regenerated so far in the current clinch. FixedUpdate ends an AI-started clinch once
    /// this passes 15% of Player_2's start life.
    /// </summary>
    private float Regend_Max_Life;

    public bool TutorialBool;
    public bool Multiplayerbool;

    [Header("Bools")]
    Vector2 ZeroV;
    public float EventTimer;
    /// <summary>
    /// Time limit for the current event. ResetMiniBar restores 2.5 seconds, submissions use 5 and
    /// the clinch uses 3.75.
    /// </summary>
    public float CompleteEventTime = 2.5f;
    public bool Player1_DMG_MiniGame;
    /// <summary>
    /// Drain multiplier while Player 1 applies a submission. It is 4 during that game and goes back
    /// to 1 whenever the object closes.
    /// </summary>
    public int Player1DmgMiniGame_Counter = 1;


    public bool Player2_DMG_MiniGame;
    public CameraScript MainCamScript;

    public bool ArmBarBool;
    public bool KneeBarBool;
    public bool GuitineBool;
    public float ArmbarDmg_P1;
    public float KneeBarDmg_P1;
    public float GuitineDmg_P1;
    public float ArmbarDmg_P2;
    public float KneeBarDmg_P2;
    public float GuitineDmg_P2;

    /// <summary>
    /// Drain multiplier for the player's own takedown. Each attempt raises it by one, and a timeout
    /// lowers it by two, floored at 0.
    /// </summary>
    public int I_TackledownCounter;

    public bool Clich_Stay_Event;

    public bool Player1_Started_Clinch;
    bool CalcOnceIt;
    int GroundCounterStrenghtOfAI;
    /// <summary>
    /// Drain multiplier for the clinch. Each clinch start steps it up, and it wraps from 5 back to
    /// 2, so the values run 3, 4, 2, 3, 4 and so on.
    /// </summary>
    int ClinchInt_Player_Clinch_Attacker = 2;
    public bool AI_TackleDownBool;
    /// <summary>
    /// Drain multiplier for AI takedowns and for the Player 2 submission game. Each AI takedown
    /// adds one, a bar overflow during an AI takedown subtracts two, and the tutorial fixes it at
    /// 6.
    /// </summary>
    public int AI_TackleStrength = 1;
    public bool PlayerTackleDown;

    public bool PlayerGetTackledContinue;
    public int PlayerGetTackledContinue_Counter;
    public bool PlayerPlayer_On_Ground;
    public int Player_On_Ground_Counter = 4;
    /// <summary>
    /// Chooses the EndGroundDelay duration when a submission game ends. Only 0, 1, 4 and 5 have a
    /// branch, and any other value leaves the delay set earlier.
    /// </summary>
    public int SubmissionEventInt;

    /// <summary>
    /// Handles one button press. The bar height is set directly rather than smoothed, so each press
    /// shows at once. Then it applies the press effects of the active event and settles any event
    /// whose bar has passed MaxSizeF.
    /// </summary>
    public void ButtonPushEnergy()
    {
        CurrentSize += 1f;

            // The clinch formulas and the overflow check further down read the height written
            // here, so they see the fill including this press.
            RectTransform Entry_ = ProgressBarImg.GetComponent(typeof(RectTransform)) as RectTransform;
            Entry_.sizeDelta = new Vector2(Entry_.sizeDelta.x, CurrentSize * SizeMultiplicator);

        

        if (Player1_DMG_MiniGame)
        {            
            // The two negative signs cancel, so LifeFloat becomes Damage_Tick_Player2 *
            // MultiplyDmgValue * 1.10. A tick of 2 with multiplier 1 gives 2.2, which is then
            // applied to Player_2 through GetLifeGround.
            Player_2.GetComponent<HealthScript>().LifeFloat = (-Damage_Tick_Player2 * Player_2.GetComponent<Tackle>().MultiplyDmgValue) * -1.10f;
            Player_2.GetComponent<HealthScript>().GetLifeGround(500);
        }

        if (Clich_Stay_Event)
        {
            if (Player1_Started_Clinch)
            {
                // In a clinch Player 1 started, each press heals by StartLife/150 * 1.25. It also
                // adds StartLife/150 * fill fraction * Player_2's damage multiplier * 1.25 to
                // Regend_Max_Life, so 150 life, a half-full bar and multiplier 1 add 0.625.
                Player_1.GetComponent<HealthScript>().LifeFloat = (Player_1.GetComponent<HealthScript>().StartLife / 150f) * 1.25f;
                Regend_Max_Life += ((Player_1.GetComponent<HealthScript>().StartLife / 150f) * Entry_.sizeDelta.y / MaxSizeF * Player_2.GetComponent<Tackle>().MultiplyDmgValue * 1.25f);
                Player_1.GetComponent<HealthScript>().UpdateLife();
            }

            if (!Player1_Started_Clinch)
            {
                // In a clinch the AI started, presses only lower the AI's regeneration rate, and
                // FixedUpdate applies that rate on each tick.
                RegenPowerClinch_AI =1.25f - (Entry_.sizeDelta.y / MaxSizeF) ;
            }
        }

        // The bar is clamped back to MaxSizeF, then each active flag is settled in turn. Some
        // branches deactivate the object, so any branch after them runs only within this same
        // call.
        if (Entry_.sizeDelta.y> MaxSizeF)
        {
            Entry_.sizeDelta = new Vector2(Entry_.sizeDelta.x, MaxSizeF);

            if(PlayerTackleDown)    //// Good END
            {                
                Player_1.GetComponent<Tackle>().ContinueGround();
                PlayerTackleDown = false;
            }
            // The player filled the bar against an AI takedown, so the takedown is rejected. Both
            // LookAt timers get 2 seconds and both animators play the reject animation.
            if(AI_TackleDownBool)   //// Pass and Continue Reject TakeDown
            {
                AI_TackleDownBool = false;

                Player_2.GetComponent<LookAtScript>().TimerFloat = 2f;
                Player_1.GetComponent<LookAtScript>().TimerFloat = 2f;
                Player_2.GetComponent<Tackle>().EndGroundDelay(1.40f);
                Player_1.GetComponent<Animator>().SetBool("RejectTacle", true);
                Player_2.GetComponent<Animator>().SetBool("RejectTacle", true);
            }
            // Player 1 escaped the AI's submission. EndGroundDelay(1.75) is called first, and a
            // matching SubmissionEventInt then issues a second call with its own duration. The
            // object closes here whatever other flags are set.
            if(Player2_DMG_MiniGame)
            {
                Player_1.GetComponent<Animator>().SetInteger("SubmissionInt", 500);
                Player_2.GetComponent<Animator>().SetInteger("SubmissionInt", 500);

                Player_2.GetComponent<Tackle>().EndGroundDelay(1.75f);
                Player2_DMG_MiniGame = false;
                if (SubmissionEventInt == 1)
                {
                    Player_2.GetComponent<Tackle>().EndGroundDelay(1.95f);
                }
                if (SubmissionEventInt == 4)
                {
                    Player_2.GetComponent<Tackle>().EndGroundDelay(0.75f);
                }
                if (SubmissionEventInt == 5)
                {
                    Player_2.GetComponent<Tackle>().EndGroundDelay(0.75f);
                }
                if (SubmissionEventInt == 0)
                {
                    Player_2.GetComponent<Tackle>().EndGroundDelay(0.75f);
                }
                Player2_DMG_MiniGame = false;
                gameObject.SetActive(false);
            }
            // The tackled player filled the bar and continues the ground sequence; 501 is the
            // animator value both players receive for this outcome.
            if(PlayerGetTackledContinue)
            {
                Player_1.GetComponent<Tackle>().ContinueGroundDelay();
                PlayerGetTackledContinue = false;
                Player_1.GetComponent<Animator>().SetInteger("SubmissionInt", 501);
                Player_2.GetComponent<Animator>().SetInteger("SubmissionInt", 501);
            }
            // The player escapes from the bottom. The players get the 500 animator value and
            // Player 1 leaves the ground after 1.25 seconds.
            if(PlayerPlayer_On_Ground)
            {
                Player_1.GetComponent<Animator>().SetInteger("SubmissionInt", 500);
                Player_2.GetComponent<Animator>().SetInteger("SubmissionInt", 500);

                Player_1.GetComponent<Tackle>().EndGroundDelay(1.25f);

                PlayerPlayer_On_Ground = false;
                if (TutorialBool)
                {
                    TutorialGO.GetComponent<TutorialScript>().END_Ground();
                }
            }
            // A full bar does not close Player 1's submission or the clinch. Those keep taking
            // presses until FixedUpdate's timeout or the regeneration check ends them.
            if (!Player1_DMG_MiniGame && !Player2_DMG_MiniGame && !Clich_Stay_Event)
            {                
                Player1DmgMiniGame_Counter = 1;
                gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Caches start lives and default damage ticks; 300 life gives 2 per tick. The bar's height at
    /// scene load becomes MaxSizeF before the bar collapses to 0, so the bar must be placed at full
    /// height in the scene. The object stays inactive until a Start method runs.
    /// </summary>
    void Awake()
    {
        MaxHealth_Player1 = Player_1.GetComponent<HealthScript>().StartLife;
        MaxHealth_Player2 = Player_2.GetComponent<HealthScript>().StartLife;
        Damage_Tick_Player1 = MaxHealth_Player1 / 150f;
        Damage_Tick_Player2 = MaxHealth_Player2 / 150f;
        

        RectTransform Entry = ProgressBarImg.GetComponent(typeof(RectTransform)) as RectTransform;
        MaxSizeF = Entry.sizeDelta.y;
        SizeMultiplicator = MaxSizeF / IntervallGet;
        CurrentSize = 0;
        Entry.sizeDelta = new Vector2(Entry.sizeDelta.x, 0);
        Player1DmgMiniGame_Counter = 1;
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Clears timers and the bar, restores the 2.5-second limit and activates the object, but
    /// leaves every event flag alone. Callers that need another limit must set it after calling
    /// this, because it overwrites CompleteEventTime.
    /// </summary>
    void ResetMiniBar()
    {
        CompleteEventTime = 2.5f;
        timer = 0;
        EventTimer = 0;
        CurrentSize = 0;
        RectTransform Entry = ProgressBarImg.GetComponent(typeof(RectTransform)) as RectTransform;
        Entry.sizeDelta = new Vector2(Entry.sizeDelta.x, 0);
        gameObject.SetActive(true);
    }

   /// <summary>
   /// Does the same reset as ResetMiniBar and also drops the submission, takedown, getting-up and
   /// on-ground flags.
   /// </summary>
   public void ResetMiniBarAll()
    {
        CompleteEventTime = 2.5f;
        timer = 0;
        EventTimer = 0;
        CurrentSize = 0;
        RectTransform Entry = ProgressBarImg.GetComponent(typeof(RectTransform)) as RectTransform;
        Entry.sizeDelta = new Vector2(Entry.sizeDelta.x, 0);
        Player1_DMG_MiniGame = false;
        Player2_DMG_MiniGame = false;
        PlayerTackleDown = false;
        AI_TackleDownBool = false;
        PlayerGetTackledContinue = false;
        PlayerPlayer_On_Ground = false;

        gameObject.SetActive(true);
    }

    /// <summary>
    /// Sets the flag, resets the bar, then sets a 5-second limit and drain multiplier 4. A set
    /// submission-type flag picks Damage_Tick_Player2 and is consumed; if several are set, the last
    /// one checked (Guitine) wins. If none is set, the previous tick value stays.
    /// </summary>
    public void StartMiniGameDMG_Player1()
    {
        Player1_DMG_MiniGame = true;
        ResetMiniBar();
        CompleteEventTime = 5f;
        Player1DmgMiniGame_Counter = 4;
        if(ArmBarBool)
        {
            Damage_Tick_Player2 = ArmbarDmg_P1;
            ArmBarBool = false;
        }
        if (KneeBarBool)
        {
            Damage_Tick_Player2 = KneeBarDmg_P1;
            KneeBarBool = false;
        }
        if (GuitineBool)
        {
            Damage_Tick_Player2 = GuitineDmg_P1;
            GuitineBool = false;
        }

        gameObject.SetActive(true);
    }

    /// <summary>
    /// Mirrors the Player 1 version but picks Damage_Tick_Player1. In this game Player 1 loses life
    /// on each drain tick, not on each press.
    /// </summary>
    public void StartMiniGameDMG_Player2()
    {
        Player2_DMG_MiniGame = true;
        ResetMiniBar();
        CompleteEventTime = 5f;
        if (ArmBarBool)
        {
            Damage_Tick_Player1 = ArmbarDmg_P2;
            ArmBarBool = false;
        }
        if (KneeBarBool)
        {
            Damage_Tick_Player1 = KneeBarDmg_P2;
            KneeBarBool = false;
        }
        if (GuitineBool)
        {
            Damage_Tick_Player1 = GuitineDmg_P2;
            GuitineBool = false;
        }

        gameObject.SetActive(true);
    }

    /// <summary>
    /// Both branches add one, so each further player takedown drains faster. In the tutorial,
    /// EventTimer starts at -100, which delays the timeout by roughly 100 seconds.
    /// </summary>
    public void StartMiniGameTackleDown()
    {
        if (!Multiplayerbool)
        {
            I_TackledownCounter++;
        }
        if (Multiplayerbool)
        {
            I_TackledownCounter++;
        }
        PlayerTackleDown = true;
        ResetMiniBar();
        if (TutorialBool)
        {
            EventTimer = -100;
        }
        if (TutorialBool)
        {
            TutorialGO.GetComponent<TutorialScript>().FreezeTutorial_TakeDown();
        }
    }

    /// <summary>
    /// True means Player 1 started the clinch; then presses heal Player 1, and otherwise presses
    /// slow the AI's healing. Regeneration state is reset, camera shake starts, and the limit is
    /// 3.75 seconds.
    /// </summary>
    public void StartStay_Clinch_Attacker(bool Player_Attacker)                         /// 0 false
    {
        if (TutorialBool)
        {
            TutorialGO.GetComponent<TutorialScript>().FreezeTutorial_Clinch();
        }
        RegenPowerClinch_AI = 1.25f;
        Regend_Max_Life = 0f;
        ClinchInt_Player_Clinch_Attacker++;
        if (ClinchInt_Player_Clinch_Attacker > 4)
        {
            ClinchInt_Player_Clinch_Attacker = 2;
        }
        Player1_Started_Clinch = Player_Attacker;
        MainCamScript.CamShakingBool= true;
        Clich_Stay_Event = true;
        ResetMiniBar();
        CompleteEventTime = 3.75f;
    }

    /// <summary>
    /// Each AI takedown raises the drain on the player's defence, and the tutorial pins it at 6.
    /// </summary>
    public void AI_TackleDown()
    {
        AI_TackleStrength++;
        if (TutorialBool)
        {
            AI_TackleStrength = 6;
        }
        AI_TackleDownBool = true;
        ResetMiniBar();
    }

    /// <summary>
    /// Single player adds one to the difficulty. Multiplayer also adds
    /// UnityEngine.Random.Range(-1,1), which for ints returns -1 or 0, so the net change is +0 or
    /// +1. The tutorial fixes it at 1 and delays the timeout.
    /// </summary>
    public void StartContinueMiniGame()
    {
        GroundButtons.SetActive(false);
        ResetMiniBar();
        PlayerGetTackledContinue = true;
        if (!Multiplayerbool)
        {
            PlayerGetTackledContinue_Counter += 1;
        }
        if (Multiplayerbool)
        {

            PlayerGetTackledContinue_Counter += 1;
            PlayerGetTackledContinue_Counter +=  UnityEngine.Random.Range(-1,1);
        }

        if (TutorialBool)
        {
            PlayerGetTackledContinue_Counter = 1;
            EventTimer = -100;
        }
    }

    /// <summary>
    /// In single player the counter counts down from 4 and wraps: 3, 2, 1, 4 and so on. In
    /// multiplayer the first call saves the current counter, each call subtracts 2 and adds -1 or
    /// 0, and a negative result returns to the saved value. The tutorial sets 0, so the bar never
    /// drains.
    /// </summary>
    public void StartContinueMiniGame_Player_On_Ground()
    {
        GroundButtons.SetActive(false);
        ResetMiniBar();
        if (!Multiplayerbool)
        {
            Player_On_Ground_Counter -= 1;
            if (Player_On_Ground_Counter < 1)
            {
                Player_On_Ground_Counter = 4;
            }
        }
        if (Multiplayerbool)
        {
            if (!CalcOnceIt)
            {
                GroundCounterStrenghtOfAI = Player_On_Ground_Counter;
                CalcOnceIt = true;
            }
            Player_On_Ground_Counter -= 2;
            Player_On_Ground_Counter = Player_On_Ground_Counter + UnityEngine.Random.Range(-1, 1);
            if (Player_On_Ground_Counter < 0)
            {
                Player_On_Ground_Counter = GroundCounterStrenghtOfAI;
            }
        }
        PlayerPlayer_On_Ground = true;
        if (TutorialBool)
        {
            Player_On_Ground_Counter = 0;
            TutorialGO.GetComponent<TutorialScript>().FreezeGround_bottom_Clinch_Hints();
        }
    }

    /// <summary>
    /// Inside FixedUpdate, Time.deltaTime is the fixed step. Each call does three things in order:
    /// a drain tick every Interval seconds, smoothing of the bar height, then the timeout check.
    /// </summary>
    void FixedUpdate()
    {
        timer += Time.deltaTime;
        RectTransform Entry = ProgressBarImg.GetComponent(typeof(RectTransform)) as RectTransform;

            if (timer > Interval)
            {
                

                // In an AI-started clinch the AI heals StartLife/150 * RegenPowerClinch_AI per
                // tick. With 150 life and multiplier 1.25, that is 1.25 per tick, so after 19
                // ticks the total passes 22.5 (15%). The clinch then ends in the AI's favour and
                // costs 4 critical points.
                if (Clich_Stay_Event)
                {
                    if (!Player1_Started_Clinch)
                    {
                        Player_2.GetComponent<HealthScript>().LifeFloat = (Player_2.GetComponent<HealthScript>().StartLife / 150f)*RegenPowerClinch_AI;
                        Regend_Max_Life += (Player_2.GetComponent<HealthScript>().StartLife / 150f)* RegenPowerClinch_AI;

                        Player_2.GetComponent<HealthScript>().UpdateLife();

                        if (Regend_Max_Life > Player_2.GetComponent<HealthScript>().StartLife * 0.15f)
                        {
                            MainCamScript.CamShakingBool = false;
                            Clich_Stay_Event = false;
                            Regend_Max_Life = 0;
                            Player_1.GetComponent<Animator>().SetInteger("SubmissionInt", 500);
                            Player_2.GetComponent<Animator>().SetInteger("SubmissionInt", 500);
                            Player_2.GetComponent<HealthScript>().CriticalCounter -= 4;
                            Player_1.GetComponent<Tackle>().EndGroundDelay(0.35f);
                            if (TutorialBool)
                            {
                                TutorialGO.GetComponent<TutorialScript>().EndOf_Clinch_Event_Tutorial();
                            }
                            gameObject.SetActive(false);
                        }
                    }
                }


                // Every drain follows CurrentSize -= HardTime * k * 0.85 * CurrentSize /
                // IntervallGet, so a full bar drains fastest and an empty one does not drain. With
                // HardTime 1, k 4, IntervallGet 20 and CurrentSize 10, the result is 8.3. When
                // several flags are set, their drains stack.
                if (Player1_DMG_MiniGame)
                {
                    CurrentSize = CurrentSize - HardTime * Player1DmgMiniGame_Counter * (0.85f) * (CurrentSize / IntervallGet);
                }
                if (PlayerGetTackledContinue)
                {
                    CurrentSize = CurrentSize - HardTime * PlayerGetTackledContinue_Counter * (0.85f) * (CurrentSize / IntervallGet);
                }
                if (PlayerPlayer_On_Ground)
                {
                    CurrentSize = CurrentSize - HardTime * Player_On_Ground_Counter * (0.85f) * (CurrentSize / IntervallGet);
                }
                if (PlayerTackleDown)
                {
                    CurrentSize = CurrentSize - HardTime * I_TackledownCounter * (0.85f) * (CurrentSize / IntervallGet);
                }
                if (AI_TackleDownBool)
                {
                    CurrentSize = CurrentSize - HardTime * AI_TackleStrength * (0.85f) * (CurrentSize / IntervallGet);
                }
                // This game reuses AI_TackleStrength as its drain multiplier and, unlike Player
                // 1's submission, damages the defender on every tick.
                if (Player2_DMG_MiniGame)
                {
                    CurrentSize = CurrentSize - HardTime * AI_TackleStrength * (0.85f) * (CurrentSize / IntervallGet);

                    ////////////////////REGION//// CONFIGURE CODE DMG
                    Player_1.GetComponent<HealthScript>().LifeFloat = (-Damage_Tick_Player1 * Player_1.GetComponent<Tackle>().MultiplyDmgValue) * -1.10f;
                    Player_1.GetComponent<HealthScript>().GetLifeGround(500);
                }
                if (Clich_Stay_Event)
                {
                   // The clinch uses 0.75 in place of 0.85, which gives a gentler drain for the
                   // same multiplier.
                   CurrentSize = CurrentSize - (HardTime * ClinchInt_Player_Clinch_Attacker * 0.75f) * (CurrentSize / IntervallGet);
                }
                    if (CurrentSize < 0)
                    {
                        CurrentSize = 0;
                    }




                timer = 0;

                // CurrentSize itself is never capped, so the smoothed height can climb past
                // MaxSizeF between presses. That case settles events here and drops the bar to 0,
                // but it reads the height from before this frame's smoothing.
                if (Entry.sizeDelta.y > MaxSizeF)
                {
                    Entry.sizeDelta = new Vector2(Entry.sizeDelta.x, 0);

                    if (PlayerTackleDown)
                    {
                        Player_1.GetComponent<Tackle>().ContinueGround();
                        PlayerTackleDown = false;
                    }
                    if (Clich_Stay_Event)
                    {
                        MainCamScript.CamShakingBool = false;
                        Player_1.GetComponent<Tackle>().EndGroundDelay(0.35f);
                        Player_1.GetComponent<Animator>().SetInteger("SubmissionInt", 500);
                        Player_2.GetComponent<Animator>().SetInteger("SubmissionInt", 500);
                        if (TutorialBool)
                        {
                            TutorialGO.GetComponent<TutorialScript>().EndOf_Clinch_Event_Tutorial();
                        }
                        Clich_Stay_Event = false;
                    }
                    if (AI_TackleDownBool)
                    {
                        MainCamScript.GroundBool = false;
                        Player_2.GetComponent<Tackle>().EndGroundDelay(1.25f);
                        // Only this path weakens the next AI takedown; the press-triggered
                        // rejection leaves AI_TackleStrength unchanged.
                        AI_TackleStrength -= 2;
                        AI_TackleDownBool = false;
                    }
                    if (PlayerGetTackledContinue)
                    {
                        Player_1.GetComponent<Tackle>().ContinueGroundDelay();

                        PlayerGetTackledContinue = false;
                        Player_1.GetComponent<Animator>().SetInteger("SubmissionInt", 501);
                        Player_2.GetComponent<Animator>().SetInteger("SubmissionInt", 501);
                    }
                    if (PlayerPlayer_On_Ground)
                    {
                        Player_1.GetComponent<Tackle>().EndGround();
                        Player_1.GetComponent<Animator>().SetInteger("SubmissionInt", 500);
                        Player_2.GetComponent<Animator>().SetInteger("SubmissionInt", 500);
                        PlayerPlayer_On_Ground = false;
                        if (TutorialBool)
                        {
                            TutorialGO.GetComponent<TutorialScript>().END_Ground();
                        }
                    }
                    if (!Player1_DMG_MiniGame && !Player2_DMG_MiniGame && !Clich_Stay_Event)
                    {

                        Player1DmgMiniGame_Counter = 1;
                        gameObject.SetActive(false);
                    }
                }
            }
        // Eases the height toward the target with about one second of smoothing on every call, not
        // only on ticks. The ref ZeroV carries the velocity from frame to frame.
        Entry.sizeDelta = Vector2.SmoothDamp(Entry.sizeDelta, new Vector2(Entry.sizeDelta.x, CurrentSize * SizeMultiplicator),ref ZeroV, 1f);


        // Time since the last reset. The tutorial's -100 start keeps it below the limit for a long
        // time.
        EventTimer += Time.deltaTime;                                                      

        // Timeout: the bar failed to reach MaxSizeF in time, so every active flag is settled as
        // the unfilled outcome and the object always closes.
        if (EventTimer > CompleteEventTime)                    /// No Press Button
        {
            if (Entry.sizeDelta.y < MaxSizeF)
            {
                if (Entry.sizeDelta.y >MaxSizeF)
                {
                    Entry.sizeDelta = new Vector2(Entry.sizeDelta.x, MaxSizeF);
                }
                EventTimer = 0;
                // The player's takedown fails and is rejected. The counter drops by 2 (in
                // multiplayer, after adding -1 or 0) and is floored at 0, so the next attempt
                // drains more slowly.
                if (PlayerTackleDown)
                {
                     MainCamScript.GroundBool = false;
                    Player_1.GetComponent<Tackle>().EndGroundDelay(1.4f);
                    Player_1.GetComponent<LookAtScript>().TimerFloat = 2f;
                    Player_2.GetComponent<LookAtScript>().TimerFloat = 2f;
                    Player_1.GetComponent<Animator>().SetBool("RejectTacle", true);
                    Player_2.GetComponent<Animator>().SetBool("RejectTacle", true);
                    if (!Multiplayerbool)
                    {
                        I_TackledownCounter -= 2;
                        if (I_TackledownCounter < 0)
                        {
                            I_TackledownCounter = 0;
                        }
                    }
                    if (Multiplayerbool)
                    {
                        I_TackledownCounter = I_TackledownCounter + UnityEngine.Random.Range(-1, 1);
                        I_TackledownCounter -= 2;
                        if (I_TackledownCounter < 0)
                        {
                            I_TackledownCounter = 0;
                        }
                    }
                    PlayerTackleDown = false;
                }
                if (Clich_Stay_Event)
                {
                    Player_1.GetComponent<Animator>().SetInteger("SubmissionInt", 500);
                    Player_2.GetComponent<Animator>().SetInteger("SubmissionInt", 500);
                    Player_1.GetComponent<Tackle>().EndGroundDelay(0.35f);
                    MainCamScript.CamShakingBool = false;
                    Clich_Stay_Event = false;
                    if (TutorialBool)
                    {
                        TutorialGO.GetComponent<TutorialScript>().EndOf_Clinch_Event_Tutorial();
                    }
                }
                // The AI's takedown succeeds, so Player 2 continues the ground sequence and
                // corrects its position.
                if (AI_TackleDownBool)
                {
                    MainCamScript.GroundBool = false;
                    Player_2.GetComponent<Tackle>().ContinueGround();
                    Player_2.GetComponent<Tackle>().Correcty_MY_POSITION();
                    AI_TackleDownBool = false;
                }
                // The player failed to get up and leaves the ground after 1.75 seconds. The
                // counter drops by 2 (multiplayer also adds -1 or 0) and is floored at 0.
                if (PlayerGetTackledContinue)
                {
                    Player_1.GetComponent<Animator>().SetInteger("SubmissionInt",500);
                    Player_2.GetComponent<Animator>().SetInteger("SubmissionInt", 500);
                    
                    MainCamScript.GroundBool = false;
                    Player_1.GetComponent<Tackle>().EndGroundDelay(1.75f);
                    PlayerGetTackledContinue = false;
                    if (!Multiplayerbool)
                    {
                        PlayerGetTackledContinue_Counter -= 2;

                    }
                    if (Multiplayerbool)
                    {
                        PlayerGetTackledContinue_Counter -= 2;
                        PlayerGetTackledContinue_Counter = PlayerGetTackledContinue_Counter + UnityEngine.Random.Range(-1, 1);
                    }
                    if (PlayerGetTackledContinue_Counter < 0)
                    {
                        PlayerGetTackledContinue_Counter = 0;
                    }
                }
                // Time ran out while the player was on the bottom, so the ground sequence
                // continues with the 501 animator value.
                if (PlayerPlayer_On_Ground)
                {
                    Player_1.GetComponent<Animator>().SetInteger("SubmissionInt", 501);
                    Player_2.GetComponent<Animator>().SetInteger("SubmissionInt", 501);
                    Player_1.GetComponent<Tackle>().ContinueGround();
                    PlayerPlayer_On_Ground = false;
                }
                // Player 1's submission ran out of time. SubmissionEventInt picks Player 1's
                // delay, except value 0, which delays Player 2.
                if (Player1_DMG_MiniGame)
                {
                   MainCamScript.GroundBool = false;
                    Player_1.GetComponent<Animator>().SetInteger("SubmissionInt",500);
                    Player_2.GetComponent<Animator>().SetInteger("SubmissionInt", 500);
                    if (SubmissionEventInt == 1)
                    {
                        Player_1.GetComponent<Tackle>().EndGroundDelay(1.95f);
                    }
                    if (SubmissionEventInt == 4)
                    {
                        Player_1.GetComponent<Tackle>().EndGroundDelay(0.75f);
                    }
                    if (SubmissionEventInt == 5)
                    {
                        Player_1.GetComponent<Tackle>().EndGroundDelay(0.75f);
                    }
                    if (SubmissionEventInt == 0)
                    {
                        Player_2.GetComponent<Tackle>().EndGroundDelay(0.75f);
                    }
                    Player1_DMG_MiniGame = false;
                }
                if (Player2_DMG_MiniGame)
                {
                    MainCamScript.GroundBool = false;
                    Player_1.GetComponent<Animator>().SetInteger("SubmissionInt", 500);
                    Player_2.GetComponent<Animator>().SetInteger("SubmissionInt", 500);
                    if (SubmissionEventInt == 1)
                    {
                        Player_1.GetComponent<Tackle>().EndGroundDelay(1.95f);
                    }
                    if (SubmissionEventInt == 4)
                    {
                        Player_1.GetComponent<Tackle>().EndGroundDelay(0.75f);
                    }
                    if (SubmissionEventInt == 5)
                    {
                        Player_1.GetComponent<Tackle>().EndGroundDelay(0.75f);
                    }
                    if (SubmissionEventInt == 0)
                    {
                        Player_2.GetComponent<Tackle>().EndGroundDelay(0.75f);
                    }
                    Player2_DMG_MiniGame = false;
                }
                // Every timeout resets the submission multiplier and closes the object, whichever
                // flags were set.
                Player1DmgMiniGame_Counter = 1;
                gameObject.SetActive(false);
            }
        }
    }
}
