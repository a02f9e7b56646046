/*
 * Runs a staged fighting tutorial. Start reads the chosen course from ObscuredPrefs and shows that
 * course's first panel. Public stage methods, called by UI buttons or other components, then turn
 * on that stage's panel, joystick, touch controller and opponent AI. Result callbacks set per-move
 * flags and tint their icons green, and once a stage's set is complete they start a coroutine.
 * Most of these coroutines wait briefly, rebind both Animators, restore the fighter and camera
 * poses captured in Start, turn input off and show the next stage's panel. Hint panels pause play
 * by setting Time.timeScale to 0 and their Continue methods set it back to 1, and the chain ends
 * with a one-time reward and a scene load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// State is grouped by stage: each block of fields sits beside the methods that use it. Which stage
/// follows another depends partly on GetSelected_Tutorial.
/// </summary>
public class TutorialScript : MonoBehaviour {

    /// <summary>
    /// Most stage starts set its Playing_Bool to true when they show the joystick. Every reset
    /// coroutine sets it back to false when the joystick is hidden.
    /// </summary>
    public JoyStickShow JoyStick_Off_Check_Quit_GO;
    public int TutorialStage;
    public GameObject Player1GO, Player2GO, ControllerGO;
    /// <summary>
    /// Fighter poses are recorded once in Start. The reset coroutines copy them back between
    /// stages, and Reset_Rage_Event reuses the y of the positions and offsets the rotations.
    /// </summary>
    Vector3 StartPosPlayer1, StartPosPlayer2, StartRotationPlayer1, StartRotationPlayer2;
    public GameObject Main_Cam;
    /// <summary>
    /// These are public but Start overwrites them with the camera's live pose, so values set in the
    /// Inspector are not kept.
    /// </summary>
    public Vector3 StartCamPos, StartCamRotation;
    /// <summary>
    /// This is the course number, read once in Start. Course 1 ends after the clinch stages, course
    /// 2 ends after the ground stages, and other values continue to the next stage.
    /// </summary>
    int GetSelected_Tutorial;

    void Start () {
        StartCamPos = Main_Cam.transform.position;
        StartCamRotation = Main_Cam.transform.eulerAngles;

        // The stored choice selects which opening panel and player settings Start applies below.
        GetSelected_Tutorial = ObscuredPrefs.GetInt("TutorialChoosen");

        // Course 0 fills slots 0 to 2 of the player's SuperPunchesF with 100 and SuperKicksF with
        // 32 before showing the welcome panel. The arrays need at least three elements.
        if (GetSelected_Tutorial==0)
        {
            Player1GO.GetComponent<InputScript>().SuperPunchesF[0] = 100;
            Player1GO.GetComponent<InputScript>().SuperPunchesF[1] = 100;
            Player1GO.GetComponent<InputScript>().SuperPunchesF[2] = 100;
            Player1GO.GetComponent<InputScript>().SuperKicksF[0] = 32;
            Player1GO.GetComponent<InputScript>().SuperKicksF[1] = 32;
            Player1GO.GetComponent<InputScript>().SuperKicksF[2] = 32;

            Welcome_Border.SetActive(true);
        }

        // Course 1 opens on the same welcome panel but leaves the super move values as they are.
        if(GetSelected_Tutorial==1)
        {
            Welcome_Border.SetActive(true);
        }

        // Course 2 goes straight to the ground panel and sets SuperBtn1Int to 3, the same value
        // Start_Ground_Tackle_Event sets.
        if (GetSelected_Tutorial == 2)
        {
            Player1GO.GetComponent<InputScript>().SuperBtn1Int = 3;
            Next_Event_Ground.SetActive(true);
        }

        // Course 3 opens directly on the specials panel, which Start_Rage_Event hides. A value
        // outside 0 to 3 shows no opening panel at all.
        if (GetSelected_Tutorial == 3)
        {
            Start_Specials_GO.SetActive(true);
        }


        // Every course puts both HealthScripts in tutorial mode.
        Player1GO.GetComponent<HealthScript>().TutorialBool = true;
        Player2GO.GetComponent<HealthScript>().TutorialBool = true;

        // The poses must be captured here, before any reset coroutine can run, because every reset
        // copies them back.
        StartPosPlayer1 = Player1GO.transform.position;
        StartPosPlayer2 = Player2GO.transform.position;
        StartRotationPlayer1 = Player1GO.transform.eulerAngles;
        StartRotationPlayer2 = Player2GO.transform.eulerAngles;
    }

    /// <summary>
    /// Each sound helper swaps the clip on SoundGO's one AudioSource and plays it. Starting one
    /// helper cuts off any clip that SoundGO is still playing.
    /// </summary>
    public void YouGotIt_Sound()
    {
        SoundGO.GetComponent<AudioSource>().clip = YouGotIt;
        SoundGO.GetComponent<AudioSource>().Play();
    }

    public void Yess_Sound()
    {
        SoundGO.GetComponent<AudioSource>().clip = Yess;
        SoundGO.GetComponent<AudioSource>().Play();
    }

    public void YouGotIt_Sound2()
    {
        SoundGO.GetComponent<AudioSource>().clip = YouGotI2;
        SoundGO.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// END_TUTORIAL uses this when it grants the completion reward.
    /// </summary>
    public void Cash_Sound()
    {
        SoundGO.GetComponent<AudioSource>().clip = CashSound;
        SoundGO.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// These icons for the first walking round turn green as each direction is reported.
    /// </summary>
    public GameObject WalkForwardGO, WalkBackwardGO, WalkLeftGO, WalkRightGO;

    bool CheckMovementOFF;
    public GameObject WalkingGrpGO;

    /// <summary>
    /// Once a direction's flag is true, its callback returns at once, so repeating that move
    /// neither retints the icon nor replays the success sound.
    /// </summary>
    public bool ForwardBool, BackwardBool, LEftBool, RightBool;

    public GameObject Welcome_Border;
    public GameObject Session1_Border_GO_1, Joy_Stick_GO;


    public AudioClip YouGotIt, Yess, YouGotI2, CashSound;
    public GameObject SoundGO;

    /// <summary>
    /// Leaves the welcome panel and starts the first walking round. The joystick is shown, then
    /// re-laid out with UpdatePositioning. No_BigSwipeBool stays set until
    /// Reset_With_Delay_Movment1 clears it, and No_Tutorial_Punches stays set until the punch,
    /// super or later stages clear it.
    /// </summary>
    public void Session_Movment_1()
    {
        Welcome_Border.SetActive(false);
        WalkingGrpGO.SetActive(true);
        Joy_Stick_GO.SetActive(true);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = true;
        UltimateJoystick.UpdatePositioning("Movement");

        Session1_Border_GO_1.SetActive(false);

        ControllerGO.GetComponent<TouchScript>().TutorialBool = true;
        ControllerGO.GetComponent<TouchScript>().enabled = true;

        ControllerGO.GetComponent<TouchScript>().No_BigSwipeBool = true;
        ControllerGO.GetComponent<TouchScript>().No_Tutorial_Punches = true;
    }

    /// <summary>
    /// Only CheckAllMovements_Done calls this, once all four directions are done.
    /// </summary>
    public void Session_Movment_2()
    {
        StartCoroutine(Reset_With_Delay_Movment1());
    }


    /// <summary>
    /// Yess plays at once because the sound comes before the first yield. After one second of
    /// scaled time, Rebind returns each Animator to its default state, and fighters and camera snap
    /// back to their Start poses.
    /// </summary>
    IEnumerator Reset_With_Delay_Movment1()
    {
        Yess_Sound();
        yield return new WaitForSeconds(1.0f);
        Player1GO.GetComponent<Animator>().Rebind();
        Player2GO.GetComponent<Animator>().Rebind();

        Player1GO.transform.position = StartPosPlayer1;
        Player2GO.transform.position = StartPosPlayer2;

        Player1GO.transform.eulerAngles = StartRotationPlayer1;
        Player2GO.transform.eulerAngles = StartRotationPlayer2;

        Main_Cam.transform.position = StartCamPos;
        Main_Cam.transform.eulerAngles = StartCamRotation;

        // Touch input and the joystick are turned off, so the player can't move while the next
        // panel is up.
        ControllerGO.GetComponent<TouchScript>().enabled = false;
        Joy_Stick_GO.SetActive(false);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = false;
        UltimateJoystick.UpdatePositioning("Movement");

        WalkingGrpGO.SetActive(false);
        // Session_Movment_3 hides this panel again when the second walking round begins.
        Session1_Border_GO_2.SetActive(true);

        // This is cleared only here, so the second walking round runs with No_BigSwipeBool false.
        ControllerGO.GetComponent<TouchScript>().No_BigSwipeBool = false;
    }

    /// <summary>
    /// The callbacks run this check after each new direction and it passes only on the last one.
    /// For example, with forward, left and right done, a backward report makes all four true and
    /// starts Session_Movment_2.
    /// </summary>
    void CheckAllMovements_Done()
    {
        if(ForwardBool && BackwardBool && LEftBool && RightBool)
        {
            Session_Movment_2();
        }
    }

    /// <summary>
    /// The flag is set before the check, so the check counts this direction. The success sound
    /// comes after, so on the final direction it plays right after the Yess that the reset
    /// coroutine has just started.
    /// </summary>
    public void RecieveResult_Moevemnt_Forward_1()
    {
        if(ForwardBool==false)
        {
            WalkForwardGO.GetComponent<Image>().color = Color.green;
            ForwardBool = true;
            CheckAllMovements_Done();
            GetComponent<PlaySingleAudio>().SucessSound();
        }
    }

    /// <summary>
    /// Backward follows the same guard, tint, flag, check and sound order as forward.
    /// </summary>
    public void RecieveResult_Moevemnt_Backward_1()
    {
        if (BackwardBool == false)
        {
            WalkBackwardGO.GetComponent<Image>().color = Color.green;
            BackwardBool = true;
            CheckAllMovements_Done();
            GetComponent<PlaySingleAudio>().SucessSound();

        }
    }

    /// <summary>
    /// Left follows the same order as forward.
    /// </summary>
    public void RecieveResult_Moevemnt_Left_1()
    {
        if (LEftBool == false)
        {
            WalkLeftGO.GetComponent<Image>().color = Color.green;
            LEftBool = true;
            CheckAllMovements_Done();
            GetComponent<PlaySingleAudio>().SucessSound();

        }
    }

    /// <summary>
    /// Right follows the same order as forward.
    /// </summary>
    public void RecieveResult_Moevemnt_Right_1()
    {
        if (RightBool == false)
        {
            WalkRightGO.GetComponent<Image>().color = Color.green;
            RightBool = true;
            CheckAllMovements_Done();
            GetComponent<PlaySingleAudio>().SucessSound();

        }
    }



    /// <summary>
    /// The second walking round has its own icons and flags, so it starts with every direction
    /// undone whatever the first round left behind.
    /// </summary>
    public GameObject WalkForwardGO_BIG, WalkBackwardGO_BIG, WalkLeftGO_BIG, WalkRightGO_BIG;

    bool CheckMovementOFF_BIG;
    public GameObject WalkingGrpGO_BIG;

    public bool ForwardBool_BIG, BackwardBool_BIG, LEftBool_BIG, RightBool_BIG;

    public GameObject Session1_Border_GO_2, Session1_Border_GO_3;




    /// <summary>
    /// Starts the second walking round. Unlike the first, it leaves No_BigSwipeBool and
    /// No_Tutorial_Punches as they are.
    /// </summary>
    public void Session_Movment_3()
    {
        WalkingGrpGO_BIG.SetActive(true);
        Joy_Stick_GO.SetActive(true);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = true;
        UltimateJoystick.UpdatePositioning("Movement");

        Session1_Border_GO_2.SetActive(false);

        ControllerGO.GetComponent<TouchScript>().TutorialBool = true;
        ControllerGO.GetComponent<TouchScript>().enabled = true;
    }

    /// <summary>
    /// Only CheckAllMovements_Done_BIG calls this.
    /// </summary>
    public void Session_Movment_4()
    {
        StartCoroutine(Reset_With_Delay_Movment2());
    }


    /// <summary>
    /// Works like the first walking reset but plays YouGotIt. It then hides the second round's
    /// group and shows Session1_Border_GO_3, which Start_Punching_Event hides again.
    /// </summary>
    IEnumerator Reset_With_Delay_Movment2()
    {
        YouGotIt_Sound();
        yield return new WaitForSeconds(1.0f);
        Player1GO.GetComponent<Animator>().Rebind();
        Player2GO.GetComponent<Animator>().Rebind();

        Player1GO.transform.position = StartPosPlayer1;
        Player2GO.transform.position = StartPosPlayer2;

        Player1GO.transform.eulerAngles = StartRotationPlayer1;
        Player2GO.transform.eulerAngles = StartRotationPlayer2;

        Main_Cam.transform.position = StartCamPos;
        Main_Cam.transform.eulerAngles = StartCamRotation;

        ControllerGO.GetComponent<TouchScript>().enabled = false;
        Joy_Stick_GO.SetActive(false);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = false;
        UltimateJoystick.UpdatePositioning("Movement");

        WalkingGrpGO_BIG.SetActive(false);
        Session1_Border_GO_3.SetActive(true);
    }

    /// <summary>
    /// Starts the second reset only when the last of the four second-round flags is set.
    /// </summary>
    void CheckAllMovements_Done_BIG()
    {
        if (ForwardBool_BIG && BackwardBool_BIG && LEftBool_BIG && RightBool_BIG)
        {
            Session_Movment_4();
        }
    }

    /// <summary>
    /// The second-round callbacks follow the same pattern as the first round, using the _BIG icons
    /// and flags.
    /// </summary>
    public void RecieveResult_Moevemnt_Forward_1_BIG()
    {
        if (ForwardBool_BIG == false)
        {
            WalkForwardGO_BIG.GetComponent<Image>().color = Color.green;
            ForwardBool_BIG = true;
            CheckAllMovements_Done_BIG();
            GetComponent<PlaySingleAudio>().SucessSound();


        }
    }

    public void RecieveResult_Moevemnt_Backward_1_BIG()
    {
        if (BackwardBool_BIG == false)
        {
            WalkBackwardGO_BIG.GetComponent<Image>().color = Color.green;
            BackwardBool_BIG = true;
            CheckAllMovements_Done_BIG();
            GetComponent<PlaySingleAudio>().SucessSound();

        }
    }

    public void RecieveResult_Moevemnt_Left_1_BIG()
    {
        if (LEftBool_BIG == false)
        {
            WalkLeftGO_BIG.GetComponent<Image>().color = Color.green;
            LEftBool_BIG = true;
            CheckAllMovements_Done_BIG();
            GetComponent<PlaySingleAudio>().SucessSound();


        }
    }

    public void RecieveResult_Moevemnt_Right_1_BIG()
    {
        if (RightBool_BIG == false)
        {
            WalkRightGO_BIG.GetComponent<Image>().color = Color.green;
            RightBool_BIG = true;
            CheckAllMovements_Done_BIG();
            GetComponent<PlaySingleAudio>().SucessSound();


        }
    }
    
    /// <summary>
    /// Each frame in which the Z key goes down completes the punch stage at once through
    /// FakeFuncPunches.
    /// </summary>
    void Update()
    {

        if (Input.GetKeyDown("z"))
        {
            FakeFuncPunches();
        }

    }
    /// <summary>
    /// Sets all four punch flags without tinting any icon or playing the success sound, then runs
    /// the completion check, which starts the punch reset.
    /// </summary>
    public void FakeFuncPunches()
    {
        Jab_Bool = true;
        Hook_Bool = true;
        UpperCut_Bool = true;
        BodyPuncches_Bool = true;
        Check_All_Punches_Done();
    }

    public GameObject Players_Border_GO;
    /// <summary>
    /// BodyPunches_Bool holds the body punch icon object that TutorialBodyPunches tints. The
    /// matching done flag is BodyPuncches_Bool.
    /// </summary>
    public GameObject Jabs_GO, Hook_GO, Uppercut_GO, BodyPunches_Bool;
    bool CheckAllPunches_Done_Bool;
    public GameObject All_PUnches_GrpGO;
    public bool Jab_Bool, Hook_Bool, UpperCut_Bool, BodyPuncches_Bool;


    /// <summary>
    /// Next_Event_Moves_GO appears after the punch stage and Start_Super_Moves hides it.
    /// AttackBar_GO is shown in the super, clinch and ground stages and hidden by their resets.
    /// </summary>
    public GameObject Next_Event_Moves_GO, AttackBar_GO;

    /// <summary>
    /// Shows the punch group and re-enables touch input. It clears No_Tutorial_Punches, which
    /// Session_Movment_1 set.
    /// </summary>
    public void Start_Punching_Event()
    {
        Players_Border_GO.SetActive(true);
        All_PUnches_GrpGO.SetActive(true);
        Joy_Stick_GO.SetActive(true);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = true;
        Session1_Border_GO_3.SetActive(false);
        UltimateJoystick.UpdatePositioning("Movement");

        ControllerGO.GetComponent<TouchScript>().No_Tutorial_Punches = false;
        ControllerGO.GetComponent<TouchScript>().TutorialBool = true;
        ControllerGO.GetComponent<TouchScript>().enabled = true;
    }

    /// <summary>
    /// Starts the punch reset only when all four punch flags are true, whether they were set by the
    /// callbacks or by FakeFuncPunches.
    /// </summary>
    void Check_All_Punches_Done()
    {
        if (Jab_Bool && Hook_Bool && UpperCut_Bool && BodyPuncches_Bool)
        {
            Session_Punches_Done();
        }
    }

    /// <summary>
    /// The punch callbacks use the same guard, tint, flag, check and sound order as the walking
    /// callbacks.
    /// </summary>
    public void Tutorial_Jab()
    {
        if (Jab_Bool == false)
        {
            Jabs_GO.GetComponent<Image>().color = Color.green;
            Jab_Bool = true;
            Check_All_Punches_Done();
            GetComponent<PlaySingleAudio>().SucessSound();
        }
    }

    public void TutorialHooks()
    {
        if (Hook_Bool == false)
        {
            Hook_GO.GetComponent<Image>().color = Color.green;
            Hook_Bool = true;
            Check_All_Punches_Done();
            GetComponent<PlaySingleAudio>().SucessSound();

        }
    }

    public void Tutorial_UpperCut()
    {
        if (UpperCut_Bool == false)
        {
            Uppercut_GO.GetComponent<Image>().color = Color.green;
            UpperCut_Bool = true;
            Check_All_Punches_Done();
            GetComponent<PlaySingleAudio>().SucessSound();

        }
    }

    /// <summary>
    /// Tints the icon held in BodyPunches_Bool and sets the flag BodyPuncches_Bool.
    /// </summary>
    public void TutorialBodyPunches()
    {
        if (BodyPuncches_Bool == false)
        {
            BodyPunches_Bool.GetComponent<Image>().color = Color.green;
            BodyPuncches_Bool = true;
            Check_All_Punches_Done();
            GetComponent<PlaySingleAudio>().SucessSound();
        }
    }

    public void Session_Punches_Done()
    {
        StartCoroutine(Reset_With_Delay_Punches());
    }


    /// <summary>
    /// Plays YouGotIt2 at once, waits one second, restores poses and turns input off. It then swaps
    /// the punch group for the super moves panel.
    /// </summary>
    IEnumerator Reset_With_Delay_Punches()
    {
        YouGotIt_Sound2();
        yield return new WaitForSeconds(1.0f);
        Player1GO.GetComponent<Animator>().Rebind();
        Player2GO.GetComponent<Animator>().Rebind();

        Player1GO.transform.position = StartPosPlayer1;
        Player2GO.transform.position = StartPosPlayer2;

        Player1GO.transform.eulerAngles = StartRotationPlayer1;
        Player2GO.transform.eulerAngles = StartRotationPlayer2;

        Main_Cam.transform.position = StartCamPos;
        Main_Cam.transform.eulerAngles = StartCamRotation;

        ControllerGO.GetComponent<TouchScript>().enabled = false;
        Joy_Stick_GO.SetActive(false);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = false;
        UltimateJoystick.UpdatePositioning("Movement");

        All_PUnches_GrpGO.SetActive(false);

        Next_Event_Moves_GO.SetActive(true);
    }

    /// <summary>
    /// Special_Move_GO1 and Special_Move_GO2 are the icons for the super punch and the super kick.
    /// </summary>
    public GameObject Special_Move_GRP, Special_Move_GO1, Special_Move_GO2;
    public bool Super_Punch_Bool, Super_Kick_Bool;
    /// <summary>
    /// Shows the attack bar and special move group and turns touch input and the joystick back on.
    /// </summary>
    public void Start_Super_Moves()
    {
        AttackBar_GO.SetActive(true);
        Special_Move_GRP.SetActive(true);
        Joy_Stick_GO.SetActive(true);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = true;
        Next_Event_Moves_GO.SetActive(false);
        UltimateJoystick.UpdatePositioning("Movement");

        ControllerGO.GetComponent<TouchScript>().No_Tutorial_Punches = false;
        ControllerGO.GetComponent<TouchScript>().TutorialBool = true;
        ControllerGO.GetComponent<TouchScript>().enabled = true;
    }

    /// <summary>
    /// On the first press only, this writes 1 to the player's SuperBtn1Int, then marks the super
    /// punch done. Later presses change nothing.
    /// </summary>
    public void PressedSuperPunch()
    {
        if (Super_Punch_Bool == false)
        {
            Player1GO.GetComponent<InputScript>().SuperBtn1Int = 1;
            Special_Move_GO1.GetComponent<Image>().color = Color.green;
            Super_Punch_Bool = true;
            Check_ALL_Superpunches();
            GetComponent<PlaySingleAudio>().SucessSound();

        }
    }

    /// <summary>
    /// On the first press only, this writes 2 to SuperBtn2Int, then marks the super kick done.
    /// </summary>
    public void PressedSuperKick1()
    {
        if (Super_Kick_Bool == false)
        {
            Player1GO.GetComponent<InputScript>().SuperBtn2Int = 2;

            Special_Move_GO2.GetComponent<Image>().color = Color.green;
            Super_Kick_Bool = true;
            Check_ALL_Superpunches();
            GetComponent<PlaySingleAudio>().SucessSound();
        }
    }

    /// <summary>
    /// Yess is played here, when both super moves are done, because Reset_Super_Moves plays no
    /// sound of its own.
    /// </summary>
    void Check_ALL_Superpunches()
    {
        if (Super_Punch_Bool && Super_Kick_Bool)
        {
            Yess_Sound();
            Super_Moves_Done();
        }
    }

    public void Super_Moves_Done()
    {
        StartCoroutine(Reset_Super_Moves());
    }

    /// <summary>
    /// Waits two seconds instead of one, then does the usual reset. It also hides the attack bar
    /// and shows the block stage panel.
    /// </summary>
    IEnumerator Reset_Super_Moves()
    {
        yield return new WaitForSeconds(2.0f);
        Player1GO.GetComponent<Animator>().Rebind();
        Player2GO.GetComponent<Animator>().Rebind();

        Player1GO.transform.position = StartPosPlayer1;
        Player2GO.transform.position = StartPosPlayer2;

        Player1GO.transform.eulerAngles = StartRotationPlayer1;
        Player2GO.transform.eulerAngles = StartRotationPlayer2;

        Main_Cam.transform.position = StartCamPos;
        Main_Cam.transform.eulerAngles = StartCamRotation;


        ControllerGO.GetComponent<TouchScript>().enabled = false;
        Joy_Stick_GO.SetActive(false);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = false;
        UltimateJoystick.UpdatePositioning("Movement");

        Special_Move_GRP.SetActive(false);
        AttackBar_GO.SetActive(false);

        Next_Event_Block_GO.SetActive(true);
    }

    public GameObject Next_Event_Block_GO;
    /// <summary>
    /// BlockCounterInt counts the blocks reported through RecievesBlocks. Nothing in this class
    /// resets it.
    /// </summary>
    int BlockCounterInt;
    public GameObject Block_GO1;
    public Text BLock_Text;


    /// <summary>
    /// Send_Block_Event_Once keeps the block stage from completing more than once.
    /// </summary>
    bool Send_Block_Event_Once;
    /// <summary>
    /// Every call plays the success sound, counts the block and rewrites the label. On the third
    /// call the count becomes 3, which passes the greater than 2 test while the once flag is still
    /// false, so the icon turns green and Blocking_Done runs.
    /// </summary>
    public void RecievesBlocks()
    {
        GetComponent<PlaySingleAudio>().SucessSound();

        BlockCounterInt++;
        BLock_Text.text = "YOUR   BLOCKS   " + BlockCounterInt.ToString() + "/3";

        if((BlockCounterInt>2)&&Send_Block_Event_Once==false)
        {
            Block_GO1.GetComponent<Image>().color = Color.green;
            Blocking_Done();
            BlockCounterInt = 3;
            BLock_Text.text = "YOUR   BLOCKS   " + BlockCounterInt.ToString() + "/3";
            Send_Block_Event_Once = true;
        }
    }

    /// <summary>
    /// YouGotIt2 starts before the reset coroutine, so it plays during the 0.9 second wait.
    /// </summary>
    public void Blocking_Done()
    {
        YouGotIt_Sound2();
        StartCoroutine(Reset_Blocking_Event());
    }

    /// <summary>
    /// After the usual pose reset, the opponent's AIMovement and AICombat are switched off with
    /// NoAttacksAIBool2 set. The clinch intro panel is shown last.
    /// </summary>
    IEnumerator Reset_Blocking_Event()
    {
        yield return new WaitForSeconds(0.9f);
        Player1GO.GetComponent<Animator>().Rebind();
        Player2GO.GetComponent<Animator>().Rebind();

        Player1GO.transform.position = StartPosPlayer1;
        Player2GO.transform.position = StartPosPlayer2;

        Player1GO.transform.eulerAngles = StartRotationPlayer1;
        Player2GO.transform.eulerAngles = StartRotationPlayer2;

        Main_Cam.transform.position = StartCamPos;
        Main_Cam.transform.eulerAngles = StartCamRotation;

        Player2GO.GetComponent<AIMovement>().enabled = false;
        Player2GO.GetComponent<AICombat>().enabled = false;
        Player2GO.GetComponent<AICombat>().NoAttacksAIBool2 = true;
        Player2GO.GetComponent<AICombat>().NoAttacksAIBool2 = true;
        Player2GO.GetComponent<AICombat>().TutorialBool = true;
        ControllerGO.GetComponent<TouchScript>().enabled = false;


        Joy_Stick_GO.SetActive(false);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = false;
        Block_GO1.SetActive(false);
        AttackBar_GO.SetActive(false);

        NextEvent_ClinchGO.SetActive(true);
    }

    /// <summary>
    /// Unlike the earlier stages, this one turns on the opponent's AIMovement and AICombat with
    /// NoAttacksAIBool2 cleared. It also sets CountBlocking_Tutorial on the player's HealthScript.
    /// </summary>
    public void Start_Blocking_Event()
    {
        Block_GO1.SetActive(true);

        Joy_Stick_GO.SetActive(true);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = true;
        Next_Event_Block_GO.SetActive(false);
        UltimateJoystick.UpdatePositioning("Movement");

        ControllerGO.GetComponent<TouchScript>().No_Tutorial_Punches = false;
        ControllerGO.GetComponent<TouchScript>().TutorialBool = true;
        ControllerGO.GetComponent<TouchScript>().enabled = true;
        Player1GO.GetComponent<HealthScript>().CountBlocking_Tutorial = true;


        Player2GO.GetComponent<AIMovement>().enabled = true;
        Player2GO.GetComponent<AICombat>().enabled = true;
        Player2GO.GetComponent<AICombat>().NoAttacksAIBool2 = false;
        Player2GO.GetComponent<AICombat>().TutorialBool = true;

    }

    public GameObject NextEvent_ClinchGO;
    public GameObject MinibarGO;
    public GameObject ATTACK_Btn1, ATTACK_Btn2, ATTACK_Btn3;
    /// <summary>
    /// ClinchImage and ClinchImage_Knee are the attack button sprites for the first and the knee
    /// clinch stages.
    /// </summary>
    public Sprite ClinchImage, ClinchImage_Knee;

    /// <summary>
    /// All three attack buttons are hidden. Btn1 then gets the clinch sprite and SuperBtn1Int 4 and
    /// is shown again, so it is the only attack button on screen. The joystick and touch input stay
    /// off, so the attack bar is the only input.
    /// </summary>
    public void Start_Clinch_Event()
    {
        ATTACK_Btn1.SetActive(false);
        ATTACK_Btn2.SetActive(false);
        ATTACK_Btn3.SetActive(false);
        ATTACK_Btn1.GetComponent<Image>().sprite = ClinchImage;
        Player1GO.GetComponent<InputScript>().SuperBtn1Int = 4;
        ATTACK_Btn1.SetActive(true);

        AttackBar_GO.SetActive(true);
        Joy_Stick_GO.SetActive(false);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = false;
        NextEvent_ClinchGO.SetActive(false);

        ControllerGO.GetComponent<TouchScript>().No_Tutorial_Punches = false;
        ControllerGO.GetComponent<TouchScript>().TutorialBool = true;
        ControllerGO.GetComponent<TouchScript>().enabled = false;

        Player1GO.GetComponent<HealthScript>().CountBlocking_Tutorial = true;
        MinibarGO.GetComponent<CornerMiniGame>().TutorialBool = true;
    }

    /// <summary>
    /// This only writes a log line.
    /// </summary>
    public void PressedClinchBtn()
    {
        Debug.Log("PRessed");
    }
    public GameObject NextEvent_ClinchGO_Hint;
    public GameObject MiniBarBtnGO;
    public GameObject Next_Event_Ground;

    /// <summary>
    /// EndOF_CLinch_COutner counts calls to FreezeTutorial_Clinch. A value of 1 means the first
    /// clinch and 2 means the knee clinch, and the value picks which hint and which follow-up panel
    /// appear.
    /// </summary>
    int EndOF_CLinch_COutner;
    /// <summary>
    /// The counter goes up before the delay starts, so ClinchDelay and ContinueWithClinch both see
    /// the new value.
    /// </summary>
    public void FreezeTutorial_Clinch()
    {
        EndOF_CLinch_COutner++;
        StartCoroutine(ClinchDelay());
    }

    /// <summary>
    /// WaitForSeconds counts scaled time, so this 0.6 second wait only runs out while timeScale is
    /// above 0. From a third call on, neither hint matches, but the minibar still appears and time
    /// still stops.
    /// </summary>
    IEnumerator ClinchDelay()
    {
        yield return new WaitForSeconds(0.6f);
        if (EndOF_CLinch_COutner == 1)
        {
            NextEvent_ClinchGO_Hint.SetActive(true);
        }

        if (EndOF_CLinch_COutner == 2)
        {
            KNee_CLinch_Hints_GO.SetActive(true);
        }

        MinibarGO.SetActive(true);
        Time.timeScale = 0.0f;
    }

    /// <summary>
    /// Hides the hint that the current counter chose, resumes time and re-enables the minibar
    /// button. It should follow ClinchDelay, which is what set timeScale to 0.
    /// </summary>
    public void ContinueWithClinch()
    {

        if (EndOF_CLinch_COutner == 1)
        {
            NextEvent_ClinchGO_Hint.SetActive(false);
        }

        if (EndOF_CLinch_COutner == 2)
        {
            KNee_CLinch_Hints_GO.SetActive(false);
        }
        Time.timeScale = 1.0f;
        MiniBarBtnGO.GetComponent<Button>().enabled = true;
    }


    public void EndOf_Clinch_Event_Tutorial()
    {
        Debug.Log("END OF CLINCH EVENT");
        StartCoroutine(Reset_ClinchEvent());
    }

    /// <summary>
    /// After 1.25 seconds this does the usual reset with the AI turned off. Course 1 then ends
    /// here. Other courses go from counter 1 to the knee clinch panel and from counter 2 to the
    /// ground panel.
    /// </summary>
    IEnumerator Reset_ClinchEvent()
    {
        yield return new WaitForSeconds(1.25f);
        Player1GO.GetComponent<Animator>().Rebind();
        Player2GO.GetComponent<Animator>().Rebind();

        Player1GO.transform.position = StartPosPlayer1;
        Player2GO.transform.position = StartPosPlayer2;

        Player1GO.transform.eulerAngles = StartRotationPlayer1;
        Player2GO.transform.eulerAngles = StartRotationPlayer2;

        Main_Cam.transform.position = StartCamPos;
        Main_Cam.transform.eulerAngles = StartCamRotation;

        Player2GO.GetComponent<AIMovement>().enabled = false;
        Player2GO.GetComponent<AICombat>().enabled = false;
        Player2GO.GetComponent<AICombat>().NoAttacksAIBool2 = true;
        Player2GO.GetComponent<AICombat>().TutorialBool = true;
        ControllerGO.GetComponent<TouchScript>().enabled = false;


        Joy_Stick_GO.SetActive(false);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = false;
        Block_GO1.SetActive(false);
        AttackBar_GO.SetActive(false);

        if(GetSelected_Tutorial==1)
        {
            End_TutoriaL_GO.SetActive(true);
        }
        else
        {
            if(EndOF_CLinch_COutner==1)
            {
                Knee_Clinch_Border_GO.SetActive(true);
            }
            if(EndOF_CLinch_COutner==2)
            {
                Next_Event_Ground.SetActive(true);
            }
        }

    }

    /// <summary>
    /// Works like Start_Clinch_Event but uses the knee sprite and writes SuperBtn1Int 5. It hides
    /// the knee clinch panel that Reset_ClinchEvent showed.
    /// </summary>
    public void Start_Clinch_Event_Activ()
    {
        ATTACK_Btn1.SetActive(false);
        ATTACK_Btn2.SetActive(false);
        ATTACK_Btn3.SetActive(false);
        ATTACK_Btn1.GetComponent<Image>().sprite = ClinchImage_Knee;
        Player1GO.GetComponent<InputScript>().SuperBtn1Int = 5;
        ATTACK_Btn1.SetActive(true);

        AttackBar_GO.SetActive(true);
        Joy_Stick_GO.SetActive(false);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = false;
        Knee_Clinch_Border_GO.SetActive(false);

        ControllerGO.GetComponent<TouchScript>().No_Tutorial_Punches = false;
        ControllerGO.GetComponent<TouchScript>().TutorialBool = true;
        ControllerGO.GetComponent<TouchScript>().enabled = false;

        Player1GO.GetComponent<HealthScript>().CountBlocking_Tutorial = true;
        MinibarGO.GetComponent<CornerMiniGame>().TutorialBool = true;
    }

    /// <summary>
    /// Knee_Clinch_Border_GO is shown after the first clinch and hidden by
    /// Start_Clinch_Event_Activ.
    /// </summary>
    public GameObject Knee_Clinch_Border_GO;

    public GameObject KNee_CLinch_Hints_GO;

    public Sprite Ground_Tackle_Image;

    /// <summary>
    /// Uses the same attack bar setup as the clinch stages, with the tackle sprite on Btn1.
    /// SuperBtn1Int 3 is written after the button is shown.
    /// </summary>
    public void Start_Ground_Tackle_Event()
    {
        ATTACK_Btn1.SetActive(false);
        ATTACK_Btn2.SetActive(false);
        ATTACK_Btn3.SetActive(false);
        ATTACK_Btn1.GetComponent<Image>().sprite = Ground_Tackle_Image;
        ATTACK_Btn1.SetActive(true);

        AttackBar_GO.SetActive(true);
        Joy_Stick_GO.SetActive(false);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = false;
        Next_Event_Ground.SetActive(false);

        ControllerGO.GetComponent<TouchScript>().No_Tutorial_Punches = false;
        ControllerGO.GetComponent<TouchScript>().TutorialBool = true;
        ControllerGO.GetComponent<TouchScript>().enabled = false;

        Player1GO.GetComponent<HealthScript>().CountBlocking_Tutorial = true;
        Player1GO.GetComponent<InputScript>().SuperBtn1Int = 3;
        MinibarGO.GetComponent<CornerMiniGame>().TutorialBool = true;

    }

    /// <summary>
    /// Has the same 1.25 second reset as Reset_ClinchEvent. Outside course 1 it always opens the
    /// ground panel, with no counter check.
    /// </summary>
    IEnumerator Reset_ClinchEvent_Knee()
    {
        yield return new WaitForSeconds(1.25f);
        Player1GO.GetComponent<Animator>().Rebind();
        Player2GO.GetComponent<Animator>().Rebind();

        Player1GO.transform.position = StartPosPlayer1;
        Player2GO.transform.position = StartPosPlayer2;

        Player1GO.transform.eulerAngles = StartRotationPlayer1;
        Player2GO.transform.eulerAngles = StartRotationPlayer2;

        Main_Cam.transform.position = StartCamPos;
        Main_Cam.transform.eulerAngles = StartCamRotation;

        Player2GO.GetComponent<AIMovement>().enabled = false;
        Player2GO.GetComponent<AICombat>().enabled = false;
        Player2GO.GetComponent<AICombat>().NoAttacksAIBool2 = true;
        Player2GO.GetComponent<AICombat>().TutorialBool = true;
        ControllerGO.GetComponent<TouchScript>().enabled = false;


        Joy_Stick_GO.SetActive(false);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = false;
        Block_GO1.SetActive(false);
        AttackBar_GO.SetActive(false);

        if (GetSelected_Tutorial == 1)
        {
            End_TutoriaL_GO.SetActive(true);
        }
        else
        {
            Next_Event_Ground.SetActive(true);
        }
    }

    public GameObject TakeDownHints_GO;

    /// <summary>
    /// After 0.6 seconds the opponent's AICombat is enabled with GroundBool2 set, the takedown
    /// hints are shown, the minibar button is disabled and time stops. ContinueWithGround undoes
    /// the last three.
    /// </summary>
    public void FreezeTutorial_TakeDown()
    {
        StartCoroutine(Freeze_Takedown_Hints());
    }

    IEnumerator Freeze_Takedown_Hints()
    {
        yield return new WaitForSeconds(0.6f);
        Player2GO.GetComponent<AICombat>().GroundBool2 = true;
        Player2GO.GetComponent<AICombat>().enabled = true;
        TakeDownHints_GO.SetActive(true);
        MiniBarBtnGO.GetComponent<Button>().enabled = false;
        Time.timeScale = 0.0f;
    }

    public void ContinueWithGround()
    {
        TakeDownHints_GO.SetActive(false);
        Time.timeScale = 1.0f;
        MiniBarBtnGO.GetComponent<Button>().enabled = true;
    }

    /// <summary>
    /// GroundCounter goes up inside FreezeGround after its delay, not when the public method is
    /// called as the clinch counter does.
    /// </summary>
    int GroundCounter;
    public GameObject Ground_Bottom_Hints;

    public void FreezeTutorial_Ground_PunchesHints()
    {
        StartCoroutine(FreezeGround());
    }

    /// <summary>
    /// The first run shows GroundHints_GO, which ContinueWithGround_Punches closes. Every later run
    /// shows Ground_Bottom_Hints instead. For example, a second call makes the counter 2, which
    /// passes the greater than 1 test.
    /// </summary>
    IEnumerator FreezeGround()
    {
        yield return new WaitForSeconds(0.65f);

        GroundCounter++;
        if (GroundCounter == 1)
        {
            GroundHints_GO.SetActive(true);
        }

        if(GroundCounter>1)
        {
            Ground_Bottom_Hints.SetActive(true);
        }
        Time.timeScale = 0.0f;
    }

    /// <summary>
    /// FreezeGround never disables MiniBarBtnGO, so this resume leaves its Button as it is.
    /// </summary>
    public void Continue_Bottom_Ground()
    {
        Ground_Bottom_Hints.SetActive(false);
        Time.timeScale = 1.0f;
    }

    public GameObject Free_Ground_Bottom_Clinch_Hints_GO;
    public void FreezeGround_bottom_Clinch_Hints()
    {
        StartCoroutine(FreezeGround_Bottom_Clinch());
    }

    /// <summary>
    /// Works like the takedown freeze: 0.65 seconds later it disables the minibar button, shows its
    /// hint and stops time until Continue_Ground_Bootm_Clinch.
    /// </summary>
    IEnumerator FreezeGround_Bottom_Clinch()
    {
        yield return new WaitForSeconds(0.65f);
        MiniBarBtnGO.GetComponent<Button>().enabled = false;
        Free_Ground_Bottom_Clinch_Hints_GO.SetActive(true);
        Time.timeScale = 0.0f;
    }

    public void Continue_Ground_Bootm_Clinch()
    {
        Free_Ground_Bottom_Clinch_Hints_GO.SetActive(false);
        Time.timeScale = 1.0f;
        MiniBarBtnGO.GetComponent<Button>().enabled = true;
    }

    public GameObject GroundHints_GO;

    /// <summary>
    /// GroundGrp is turned on here. End_Of_GroundEvent_1, End_Of_GroundEvent and Critical_Delay_End
    /// turn it off.
    /// </summary>
    public void ContinueWithGround_Punches()
    {
        GroundHints_GO.SetActive(false);
        Time.timeScale = 1.0f;
        GroundGrp.SetActive(true);
    }

    public GameObject Submission_Hints_GO;
    public GameObject GroundGrp;

    public void FreezeSubmissionHints_FUNC()
    {
        StartCoroutine(FreezeSubmissionHints());
    }

    /// <summary>
    /// The 3.25 second wait runs in scaled time, so any earlier pause delays the hint.
    /// </summary>
    IEnumerator FreezeSubmissionHints()
    {
        yield return new WaitForSeconds(3.25f);
        Submission_Hints_GO.SetActive(true);
        MiniBarBtnGO.GetComponent<Button>().enabled = false;
        Time.timeScale = 0.0f;
    }

    /// <summary>
    /// Resumes play and schedules the end of the ground stage 6.75 scaled seconds later.
    /// </summary>
    public void Continue_WithSubmissions()
    {
        Submission_Hints_GO.SetActive(false);
        MiniBarBtnGO.GetComponent<Button>().enabled = true;
        Time.timeScale = 1.0f;
        StartCoroutine(End_Of_GroundEvent_1());
    }
    /// <summary>
    /// Course 2 ends here. Other courses get the ground bottom panel. The usual reset follows,
    /// which also clears the opponent's TutorialBool and GroundBool2.
    /// </summary>
    IEnumerator End_Of_GroundEvent_1()
    {
        yield return new WaitForSeconds(6.75f);
        YouGotIt_Sound();
        GroundGrp.SetActive(false);

        if(GetSelected_Tutorial==2)
        {
            End_TutoriaL_GO.SetActive(true);
        }

        else
        {
            Start_Ground_Bottom_Event.SetActive(true);
        }


        Player1GO.GetComponent<Animator>().Rebind();
        Player2GO.GetComponent<Animator>().Rebind();

        Player1GO.transform.position = StartPosPlayer1;
        Player2GO.transform.position = StartPosPlayer2;

        Player1GO.transform.eulerAngles = StartRotationPlayer1;
        Player2GO.transform.eulerAngles = StartRotationPlayer2;

        Main_Cam.transform.position = StartCamPos;
        Main_Cam.transform.eulerAngles = StartCamRotation;

        Player2GO.GetComponent<AIMovement>().enabled = false;
        Player2GO.GetComponent<AICombat>().enabled = false;
        Player2GO.GetComponent<AICombat>().NoAttacksAIBool2 = true;
        Player2GO.GetComponent<AICombat>().TutorialBool = false;
        Player2GO.GetComponent<AICombat>().GroundBool2 = false;
        ControllerGO.GetComponent<TouchScript>().enabled = false;


        Joy_Stick_GO.SetActive(false);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = false;
        Block_GO1.SetActive(false);
        AttackBar_GO.SetActive(false);
    }


    /// <summary>
    /// These icons turn green for the hammer, elbow and submission moves of the ground bottom
    /// stage.
    /// </summary>
    public GameObject Hammer_GO, Elbow_GO, Susbmission_GO;
    public void PressedHammer()
    {
        StartCoroutine(Freeze_Tackle_CLinchAI());
        
    }

    /// <summary>
    /// One second after the press the hammer icon turns green. Each later step runs only while
    /// Submission_Bool is still false. At 0.2 seconds it disables the minibar button and calls
    /// Submission2(0) on the Tackle component beside the opponent's AICombat, and 0.3 seconds after
    /// that it shows the tackled panel and stops time.
    /// </summary>
    IEnumerator Freeze_Tackle_CLinchAI()
    {
        yield return new WaitForSeconds(1.0f);
        Hammer_GO.GetComponent<Image>().color = Color.green;
        GetComponent<PlaySingleAudio>().SucessSound();
        yield return new WaitForSeconds(0.2f);
        if(Submission_Bool==false)
        {
            MiniBarBtnGO.GetComponent<Button>().enabled = false;
            Player2GO.GetComponent<AICombat>().GetComponent<Tackle>().Submission2(0);
        }

        yield return new WaitForSeconds(0.3f);
        if (Submission_Bool == false)
        {
            AI_Tackled_Event_GO.SetActive(true);
            Time.timeScale = 0.0f;
        }
    }

    public GameObject AI_Tackled_Event_GO;
    /// <summary>
    /// Closes the tackled panel, resumes time and re-enables the minibar button that
    /// Freeze_Tackle_CLinchAI disabled.
    /// </summary>
    public void Continue_Ground_After_Tackle()
    {
        MiniBarBtnGO.GetComponent<Button>().enabled = true;
        AI_Tackled_Event_GO.SetActive(false);
        Time.timeScale = 1.0f;
    }

    public void PressedElbow()
    {
        StartCoroutine(Show_Elbow());
    }

    /// <summary>
    /// Only tints the elbow icon and plays the success sound, after one second. No flag is set.
    /// </summary>
    IEnumerator Show_Elbow()
    {
        yield return new WaitForSeconds(1.0f);
        Elbow_GO.GetComponent<Image>().color = Color.green;
        GetComponent<PlaySingleAudio>().SucessSound();

    }

    /// <summary>
    /// Submission_Bool is set only by PressedSubmission and never cleared in this class. Once it is
    /// set, hammer presses no longer trigger the AI move or the pause.
    /// </summary>
    bool Submission_Bool;

    public void PressedSubmission()
    {
        Submission_Bool = true;
        Susbmission_GO.GetComponent<Image>().color = Color.green;
        GetComponent<PlaySingleAudio>().SucessSound();
    }


    public void END_Ground()
    {
        StartCoroutine(End_Of_GroundEvent());
    }


    /// <summary>
    /// The opponent's AICombat and AIMovement are turned off before the first wait and again at
    /// 1.5, 2.0 and 2.5 seconds. Course 2 ends here, and other courses get the specials panel that
    /// Start_Rage_Event hides.
    /// </summary>
    IEnumerator End_Of_GroundEvent()
    {
        Player2GO.GetComponent<AICombat>().NoAttacksAIBool2 = true;
        Player2GO.GetComponent<AICombat>().enabled = false;
        Player2GO.GetComponent<AIMovement>().enabled = false;

        yield return new WaitForSeconds(1.5f);
        Player2GO.GetComponent<AICombat>().enabled = false;
        Player2GO.GetComponent<AIMovement>().enabled = false;

        YouGotIt_Sound();
        GroundGrp.SetActive(false);

        if (GetSelected_Tutorial == 2)
        {
            End_TutoriaL_GO.SetActive(true);
        }

        else
        {
            Start_Specials_GO.SetActive(true);
        }


        Player1GO.GetComponent<Animator>().Rebind();
        Player2GO.GetComponent<Animator>().Rebind();

        Player1GO.transform.position = StartPosPlayer1;
        Player2GO.transform.position = StartPosPlayer2;

        Player1GO.transform.eulerAngles = StartRotationPlayer1;
        Player2GO.transform.eulerAngles = StartRotationPlayer2;

        Main_Cam.transform.position = StartCamPos;
        Main_Cam.transform.eulerAngles = StartCamRotation;

        Player2GO.GetComponent<AIMovement>().enabled = false;
        Player2GO.GetComponent<AICombat>().enabled = false;
        Player2GO.GetComponent<AICombat>().NoAttacksAIBool2 = true;
        Player2GO.GetComponent<AICombat>().TutorialBool = false;
        Player2GO.GetComponent<AICombat>().GroundBool2 = false;
        ControllerGO.GetComponent<TouchScript>().enabled = false;


        Joy_Stick_GO.SetActive(false);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = false;
        Block_GO1.SetActive(false);
        AttackBar_GO.SetActive(false);

        yield return new WaitForSeconds(0.5f);
        Player2GO.GetComponent<AICombat>().enabled = false;
        Player2GO.GetComponent<AIMovement>().enabled = false;

        yield return new WaitForSeconds(0.5f);
        Player2GO.GetComponent<AICombat>().enabled = false;
        Player2GO.GetComponent<AIMovement>().enabled = false;



    }

    public GameObject Start_Ground_Bottom_Event;
    /// <summary>
    /// Hides its panel, sets up Btn1 with the tackle sprite as Start_Ground_Tackle_Event does, and
    /// calls GroundFunction on the opponent's AICombat before enabling it.
    /// </summary>
    public void StartGroundBottom_Event()
    {
        Start_Ground_Bottom_Event.SetActive(false);

        ATTACK_Btn1.SetActive(false);
        ATTACK_Btn2.SetActive(false);
        ATTACK_Btn3.SetActive(false);
        ATTACK_Btn1.GetComponent<Image>().sprite = Ground_Tackle_Image;
        ATTACK_Btn1.SetActive(true);

        AttackBar_GO.SetActive(true);
        Joy_Stick_GO.SetActive(false);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = false;
        Next_Event_Ground.SetActive(false);

        ControllerGO.GetComponent<TouchScript>().No_Tutorial_Punches = false;
        ControllerGO.GetComponent<TouchScript>().TutorialBool = true;
        ControllerGO.GetComponent<TouchScript>().enabled = false;

        Player2GO.GetComponent<AICombat>().GroundFunction();
        Player2GO.GetComponent<AICombat>().enabled = true;
        MinibarGO.GetComponent<CornerMiniGame>().TutorialBool = true;
    }


    public GameObject Start_Specials_GO;
    public GameObject Rage_SoundGO;
    /// <summary>
    /// Turns on the opponent's attacks and the RandomRage component in tutorial mode, then shows
    /// the joystick. The joystick is reset before it is positioned.
    /// </summary>
    public void Start_Rage_Event()
    {
        Debug.Log("START_RAGE");
        Players_Border_GO.SetActive(true);
        Start_Specials_GO.SetActive(false);
        Player2GO.GetComponent<AIMovement>().enabled = true;
        Player2GO.GetComponent<AICombat>().enabled = true;
        Player2GO.GetComponent<AICombat>().NoAttacksAIBool2 = false;
        Player2GO.GetComponent<AICombat>().TutorialBool = true;
        Rage_SoundGO.GetComponent<RandomRage>().TutorialBool = true;
        Rage_SoundGO.SetActive(true);

        ControllerGO.GetComponent<TouchScript>().enabled = true;
        Joy_Stick_GO.SetActive(true);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = true;
        UltimateJoystick.ResetJoystick("Movement");
        UltimateJoystick.UpdatePositioning("Movement");
    }

    /// <summary>
    /// CriticalPos1 and CriticalPos2 give the fighters' x and z for the critical stage, and CamPos2
    /// gives the camera position. BodyPlayer1 and BodyPlayer2 are shown by Start_Critical.
    /// </summary>
    public GameObject Critical_GO, BodyPlayer1, BodyPlayer2, CriticalPos1, CriticalPos2, CamPos2;
    /// <summary>
    /// LookAtScript is turned off first and only turned back on in Start_Critical, after
    /// InstantRotation.
    /// </summary>
    public void Reset_Rage_Event()
    {
        Player1GO.GetComponent<LookAtScript>().enabled = false;
        Player2GO.GetComponent<LookAtScript>().enabled = false;

        Debug.Log("END_RAge");
        Critical_GO.SetActive(true);
        Rage_SoundGO.SetActive(false);
        Player1GO.GetComponent<Animator>().Rebind();
        Player2GO.GetComponent<Animator>().Rebind();
        Main_Cam.transform.eulerAngles = StartCamRotation;

        Player2GO.GetComponent<AIMovement>().enabled = false;
        Player2GO.GetComponent<AICombat>().enabled = false;
        Player2GO.GetComponent<AICombat>().NoAttacksAIBool2 = true;
        Player2GO.GetComponent<AICombat>().TutorialBool = false;
        ControllerGO.GetComponent<TouchScript>().enabled = false;


        Joy_Stick_GO.SetActive(false);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = false;
        Block_GO1.SetActive(false);

        // Only x and z come from the marker objects, so each fighter keeps the height recorded in
        // Start.
        Player1GO.transform.position = new Vector3(CriticalPos1.transform.position.x, StartPosPlayer1.y, CriticalPos1.transform.position.z);
        Player2GO.transform.position = new Vector3(CriticalPos2.transform.position.x, StartPosPlayer2.y, CriticalPos2.transform.position.z);
        // Each fighter turns about y from its start heading by 179 and 180.5 degrees. For example,
        // a start y of 90 gives 269 for player one and 270.5 for player two.
        Player1GO.transform.eulerAngles = new Vector3(StartRotationPlayer1.x, StartRotationPlayer1.y + 179.0f, StartRotationPlayer1.z);
        Player2GO.transform.eulerAngles = new Vector3(StartRotationPlayer2.x, StartRotationPlayer2.y + 180.5f, StartRotationPlayer2.z);

        Main_Cam.transform.position = CamPos2.transform.position;
    }

    /// <summary>
    /// InstantRotation runs before LookAtScript is enabled. All three attack buttons stay hidden,
    /// and both fighters' block and dodge chances are set to 0.
    /// </summary>
    public void Start_Critical()
    {
        Player1GO.GetComponent<LookAtScript>().InstantRotation();
        Player2GO.GetComponent<LookAtScript>().InstantRotation();

        Player1GO.GetComponent<LookAtScript>().enabled = true;
        Player2GO.GetComponent<LookAtScript>().enabled = true;


        ControllerGO.GetComponent<TouchScript>().enabled = true;
        Players_Border_GO.SetActive(true);

        AttackBar_GO.SetActive(true);
        ATTACK_Btn1.SetActive(false);
        ATTACK_Btn2.SetActive(false);
        ATTACK_Btn3.SetActive(false);

        Critical_GO.SetActive(false);
        BodyPlayer1.SetActive(true);
        BodyPlayer2.SetActive(true);
        Player2GO.GetComponent<InputScript>().BlockChanceF = 0.0f;
        Player2GO.GetComponent<InputScript>().DodgeChance = 0.0f;
        Player2GO.GetComponent<AICombat>().enabled = true;

        Player1GO.GetComponent<InputScript>().BlockChanceF = 0.0f;
        Player1GO.GetComponent<InputScript>().DodgeChance = 0.0f;

        // CriticalCounter is set to one less than MaxStepsCounter, so 6 gives 5. TutorialBool is
        // turned off while this happens and turned back on afterwards.
        Player2GO.GetComponent<HealthScript>().TutorialBool_Critical = false;
        Player2GO.GetComponent<HealthScript>().TutorialBool = false;
        Player2GO.GetComponent<HealthScript>().CriticalCounter = (Player2GO.GetComponent<HealthScript>().MaxStepsCounter - 1);
        Player2GO.GetComponent<HealthScript>().TutorialBool = true;
        Player2GO.GetComponent<HealthScript>().CriticalInt = 5;


        // The joystick is shown here while Playing_Bool is set false, unlike the earlier stage
        // starts.
        Joy_Stick_GO.SetActive(true);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = false;
    }

    public void CriticalEventEnd()
    {
        StartCoroutine(Critical_Delay_End());
    }

    /// <summary>
    /// After 2.5 seconds the camera's Animator is enabled with root motion off and plays the
    /// TutorialEndCam state, and CameraScript is turned off. Both fighters are deactivated and the
    /// Boost panel is shown, which Start_Coins hides.
    /// </summary>
    IEnumerator Critical_Delay_End()
    {
        yield return new WaitForSeconds(2.5f);

        Debug.Log("START_RAGE");
        Debug.Log("START_RAGE");

        GroundGrp.SetActive(false);
        Main_Cam.GetComponent<Animator>().enabled = true;

        Main_Cam.GetComponent<Animator>().applyRootMotion = false;

        Main_Cam.GetComponent<Animator>().Play("TutorialEndCam");
        Main_Cam.GetComponent<CameraScript>().enabled = false;


        Player2GO.SetActive(false);
        Player1GO.SetActive(false);

        ControllerGO.GetComponent<TouchScript>().enabled = false;
        JoyStick_Off_Check_Quit_GO.Playing_Bool = false;
        Block_GO1.SetActive(false);
        AttackBar_GO.SetActive(false);

        Boost.SetActive(true);

        UltimateJoystick.ResetJoystick("Movement");
        UltimateJoystick.UpdatePositioning("Movement");
        Joy_Stick_GO.SetActive(false);
        JoyStick_Off_Check_Quit_GO.Playing_Bool = false;
    }

    public GameObject Boost;
    public GameObject CoinsGO;

    /// <summary>
    /// Turns touch input off and swaps the Boost panel for the coins panel. END_TUTORIAL hides the
    /// coins panel later.
    /// </summary>
    public void Start_Coins()
    {
        ControllerGO.GetComponent<TouchScript>().enabled = false;
        Debug.Log("Start_Coins");

        Boost.SetActive(false);
        CoinsGO.SetActive(true);
    }

    public GameObject End_TutoriaL_GO;
    /// <summary>
    /// The reward is granted only while the CompletedTutorial value is 0. The value is read into a
    /// local variable, so the TutorialStage field is not changed. For example, a Silver of 1000
    /// becomes 3500, and later completions skip the grant.
    /// </summary>
    public void END_TUTORIAL()
    {
        ControllerGO.GetComponent<TouchScript>().enabled = false;
        Debug.Log("Start_Coins");

        CoinsGO.SetActive(false);

        End_TutoriaL_GO.SetActive(true);

        int TutorialStage = ObscuredPrefs.GetInt("CompletedTutorial");

        if(TutorialStage==0)
        {
            Completed_10K_COins_GO.SetActive(true);
            Cash_Sound();
            // The completion flag is written before Silver is updated.
            ObscuredPrefs.SetInt("CompletedTutorial", 1);
            int Gold = ObscuredPrefs.GetInt("Silver");
            Gold += 2500;
            ObscuredPrefs.SetInt("Silver", Gold);
        }
    }

    public GameObject Completed_10K_COins_GO;
    /// <summary>
    /// The old value is read before 1 is written. Only the first call, which reads 0, loads
    /// Customization, and every later call loads MainMenu.
    /// </summary>
    public void LoadLevel()
    {
        int TutorialSeenBool = ObscuredPrefs.GetInt("FirstTimeTutorialEnded");
        ObscuredPrefs.SetInt("FirstTimeTutorialEnded", 1);
        if (TutorialSeenBool == 0)
        {
            SceneManager.LoadScene("Customization");
        }
        else
        {
            SceneManager.LoadScene("MainMenu");
        }
    }

}
