/*
 * Drives one fighter's combat through Animator parameters on its own Animator and on the
 * opponent's (OtherPlayerAnimC), with most public methods acting as animation-event or UI-button
 * callbacks that clear parameters when a clip ends. AttackFunction turns an attack ID into at most
 * one armed limb hitbox. It writes the table damage, KO ID and impact sound into the opponent's
 * HealthScript and records a reaction code, which GotHitted2 later hands to PassivFunction. Super
 * buttons map a slot code to a super punch, super kick or Controller move, and FixedUpdate greys
 * or enables them, varies the idle and makes the AI cancel punches.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class InputScript : MonoBehaviour {
    
    public int RoundHits;
    /// <summary>
    /// Ground-move slots for the three super buttons. FixedUpdate leaves a button's colour and
    /// Button state alone while its slot still refers to that same button object. Each SuperBtnN
    /// clears both this slot and ControllerScript's copy once its action runs, so after use the
    /// button is toggled by FixedUpdate again.
    /// </summary>
    public GameObject GroundBtnGO1, GroundBtnGO2, GroundBtnGO3;
    public List<int> HardKickList = new List<int>();
    /// <summary>
    /// The four limb hitboxes. A limb is live only while its GameObject is active, its
    /// CapsuleCollider is enabled and HitCheckBool is true. AttackFunction switches all four off
    /// and then turns at most one back on, while the End... events clear only the HitCheckBool
    /// flags.
    /// </summary>
    public HitScript MyRightHand, MyLeftHand, MyRightLegLow, MyLeftLegLow;
    /// <summary>
    /// This fighter's Animator. The code reads its layers by index and state name: layer 1 "idle",
    /// layer 2 "NoAttack"/"None", layer 4 "NoPassiv", layer 5 "New State", layer 6 "NoBlock". The
    /// integer Attack holds the current attack ID, and IDs 1–12 are treated as punches throughout.
    /// </summary>
    public Animator PlayerAnimator;
    public float BlockChanceF;
    /// <summary>
    /// AttackFunction adds one to TotalPunchesStarted for IDs up to 12 and to TotalKicksStarted for
    /// every other ID it processes.
    /// </summary>
    public int TotalBlocks, TotalKicks, TotalPunches, TotalPunchesStarted, TotalKicksStarted;
    public AudioClip GroundKOSound;
    public GameObject KnockDownSoundGO;
    /// <summary>
    /// A percentage that SendDodge reads from the opponent's instance and compares with a
    /// 0.00–99.99 roll. A value of 25 succeeds about a quarter of the time, 0 never succeeds, and
    /// 100 or more succeeds on every roll.
    /// </summary>
    public float DodgeChance;
    /// <summary>
    /// Damage per attack ID, indexed by the ID itself and not by position in a move list. It needs
    /// an entry at every ID AttackFunction receives, so handling ID 116 requires at least 117
    /// entries, or the List indexer throws.
    /// </summary>
    public List<float> AttackListDmg = new List<float>();
    public bool NoPunchesKnockedOn;
    /// <summary>
    /// Supplies the fighter distance that FixedUpdate uses for idle variation, and provides
    /// Z_Angry, which runs at the start of every attack.
    /// </summary>
    public LookAtScript LookAtScript;
    public AudioClip BruceLeePunchClip, BruceLeeKick1Clip, BruceLeeKick2Clip;
    /// <summary>
    /// BruceLeeBool gates the three voice clips, and YouCanCounterBool is only ever set here, by
    /// the YouCanCounter event. AI_Bool splits behaviour: when true, FixedUpdate and the super
    /// functions force attack cancels; when false, the block events and super-button colours are
    /// handled.
    /// </summary>
    public bool BruceLeeBool, YouCanCounterBool, AI_Bool;
    public AICombat AI_CombatScript;
    public bool Multiplayerbool;
    /// <summary>
    /// The opponent's Animator. Its GameObject is also where the opponent's InputScript (for
    /// DodgeChance) and HealthScript (damage, KO ID, impact sound) are fetched from on each use.
    /// </summary>
    public Animator OtherPlayerAnimC;
    /// <summary>
    /// HittedEnemyBool is a one-shot flag that GotHitted2 consumes. While NoEventBool is true,
    /// FixedUpdate stays on its greying branch for the super buttons.
    /// </summary>
    public bool HittedEnemyBool, NoEventBool;
    /// <summary>
    /// Seconds spent idle at range. It is not reset when the fighter leaves idle or closes in, so
    /// the next idle stretch continues from the stored value.
    /// </summary>
    private float IdleTimer;
    public HealthScript HealthScript;
    /// <summary>
    /// Lookup tables from the Punch_ID/Kick_ID indices to the Attack value that the super functions
    /// write; for example, slot 1's super punch plays SuperPunchesF[Punch_ID1].
    /// </summary>
    public List<int> SuperPunchesF = new List<int>();
    public List<int> SuperKicksF = new List<int>();
    /// <summary>
    /// The three on-screen super buttons. SuperBtn1–3 hide their own button after any press, and
    /// FixedUpdate toggles each button's Image colour and Button component.
    /// </summary>
    public GameObject SuperPunchBtn1, SuperPunchBtn2, SuperPunchBtn3;
    public int SuperPunchAvaibleCounter;
    int SuperPunchCounter;
    public Controller ControllerScript;
    int SuperBtn1Counter;
    /// <summary>
    /// Action code per button slot: 1 super punch, 2 super kick, 3 ground takedown, 4 clinch, 5
    /// clinch knee kick. Any other value runs no action but still resets the slot and hides the
    /// button.
    /// </summary>
    public int SuperBtn1Int, SuperBtn2Int, SuperBtn3Int;
    int Check_Activ_PunchesInt;
    /// <summary>
    /// Index into SuperPunchesF for each button slot; it must be below that list's Count when the
    /// slot fires.
    /// </summary>
    public int Punch_ID1, Punch_ID2, Punch_ID3;
    public int SuperKicksAvaibleCounter, SuperKicksCounter;
    int Check_Activ_KicksInt;
    /// <summary>
    /// Index into SuperKicksF for each button slot, with the same Count rule as the punch indices.
    /// </summary>
    public int Kick_ID1, Kick_ID2, Kick_ID3;
    /// <summary>
    /// Impact sounds handed to the opponent's HealthScript.PunchSound per attack: PunchSound1 for
    /// IDs 1–6, PunchSound2 for 7–12, KickSound2 for 102 and 104, and KickSound1 for the other
    /// armed IDs.
    /// </summary>
    public AudioClip PunchSound1, PunchSound2, KickSound1, KickSound2;
    /// <summary>
    /// AttackFunction does its work only while this is false.
    /// </summary>
    public bool NotBetweenTheRounds;
    /// <summary>
    /// Reaction code chosen by the last AttackFunction call, which PassivFunction passes to the
    /// opponent. Cases that arm nothing leave it holding the previous attack's code.
    /// </summary>
    public int AttackInt_Passiv;

	// Use this for initialization
	void Start () {
	}

    /// <summary>
    /// Gives the opponent a chance to dodge. Four things must hold: the roll succeeds against the
    /// opponent's DodgeChance, the opponent is in NoBlock, the distance is under 1.6 units, and the
    /// opponent is in NoAttack with at most a punch ID pending. Then the pending Attack is
    /// cancelled, ExitAnim is forced and DodgeInt is stored on the opponent's Animator.
    /// </summary>
    public void SendDodge(int DodgeInt)
    {
        // The int overload of Random.Range excludes its maximum, so the roll is 0–9999. Dividing
        // by 100 gives 0.00–99.99 in steps of 0.01; for example, 4217 becomes 42.17.
        float D_InfoF = UnityEngine.Random.Range(0, 10000);
        D_InfoF = D_InfoF / 100;

        {
            // The dodge succeeds only when the chance is strictly greater than the roll. A
            // DodgeChance of 25 passes for rolls 0.00–24.99, which is 2500 of the 10000 outcomes.
            if (OtherPlayerAnimC.gameObject.GetComponent<InputScript>().DodgeChance > D_InfoF)
            {
                // The distance comes from this object's LookAtScript, so a distance of exactly 1.6
                // or more means no dodge.
                if (OtherPlayerAnimC.GetCurrentAnimatorStateInfo(6).IsName("NoBlock") && GetComponent<LookAtScript>().Distance < 1.6f)
                {
                    // Attack 0 (nothing queued) and IDs 1–12 pass this check; a queued kick ID of
                    // 13 or above prevents the dodge.
                    if (OtherPlayerAnimC.GetCurrentAnimatorStateInfo(2).IsName("NoAttack") && OtherPlayerAnimC.gameObject.GetComponent<Animator>().GetInteger("Attack") <= 12)
                    {
                        // Attack is cleared first, so the opponent enters ExitAnim with no attack
                        // ID left set. DodgeInt then keeps the caller's value until that fighter's
                        // CancledDodge sets it back to 0.
                        OtherPlayerAnimC.gameObject.GetComponent<Animator>().SetInteger("Attack", 0);
                        OtherPlayerAnimC.gameObject.GetComponent<Animator>().Play("ExitAnim");
                        OtherPlayerAnimC.SetInteger("DodgeInt", DodgeInt);
                    }
                }
            }

        }

    }

    /// <summary>
    /// Animation-event counterpart of SendDodge: resets this fighter's DodgeInt, which an
    /// opponent's SendDodge wrote.
    /// </summary>
    public void CancledDodge()
    {
        PlayerAnimator.SetInteger("DodgeInt", 0);

    }

    /// <summary>
    /// Plays on the separate KnockDownSoundGO source, so the knockdown clip does not replace
    /// whatever the fighter's own AudioSource (used by the voice clips) is playing.
    /// </summary>
    public void KnockDown_SoundF()
    {
        KnockDownSoundGO.GetComponent<AudioSource>().clip = GroundKOSound;
        KnockDownSoundGO.GetComponent<AudioSource>().Play();
    }

    /// <summary>
    /// Clears all eight step flags together, so no step flag survives the end of a movement clip,
    /// whichever one was set.
    /// </summary>
    public void EndOfMovement()
    {
        PlayerAnimator.SetBool("StepForward", false);
        PlayerAnimator.SetBool("StepBackward", false);
        PlayerAnimator.SetBool("StepRight", false);
        PlayerAnimator.SetBool("StepLeft", false);
        PlayerAnimator.SetBool("BigStepBackward", false);
        PlayerAnimator.SetBool("BigStepForward", false);
        PlayerAnimator.SetBool("BigStepLeft", false);
        PlayerAnimator.SetBool("BigStepRight", false);
    }


    public void ResetInputScript()
    {
    }
    
    /// <summary>
    /// Collapses the distance to a 0/1 Animator float: 0 when strictly closer than neededDistance,
    /// otherwise 1. With 1.5, a Distance of 1.2 gives 0 and exactly 1.5 gives 1.
    /// </summary>
    public void CheckDistance(float neededDistance)
    {
        if ( PlayerAnimator.gameObject.GetComponent<LookAtScript>().Distance < neededDistance )
        {
            PlayerAnimator.SetFloat("distance", 0);
        }
        else
        {
            PlayerAnimator.SetFloat("distance", 1);
        }
    }

    /// <summary>
    /// Clears StartFight once the entry clip has run.
    /// </summary>
    public void EndOfEtnry()
    {
        GetComponent<Animator>().SetBool("StartFight", false);
    }

    /// <summary>
    /// Clears both the KO and EndingInt integers; EndOFKO clears KO alone.
    /// </summary>
    public void EndingEnd()
    {
        GetComponent<Animator>().SetInteger("KO", 0);
        GetComponent<Animator>().SetInteger("EndingInt", 0);
    }

    /// <summary>
    /// Picks the next idle variant. RandomInt 0–999 falls into one of five 200-wide bands, each 20%
    /// likely, mapped to IdleFloat2 values 0, 0.25, 0.5, 0.75 or 1. For example, 437 lands in
    /// 400–599 and gives 0.5. IdleInt is then reset to 0 so FixedUpdate can raise it again after
    /// the next idle wait.
    /// </summary>
    public void IdleEnd()
    {
        int RandomInt = UnityEngine.Random.Range(0, 1000);
        if (RandomInt >= 0 && RandomInt < 200)
        {
            GetComponent<Animator>().SetFloat("IdleFloat2", 0);
        }

        if (RandomInt >= 200 && RandomInt < 400)
        {
            GetComponent<Animator>().SetFloat("IdleFloat2", 0.25f);
        }

        if (RandomInt >= 400 && RandomInt < 600)
        {
            GetComponent<Animator>().SetFloat("IdleFloat2", 0.5f);
        }

        if (RandomInt >= 600 && RandomInt < 800)
        {
            GetComponent<Animator>().SetFloat("IdleFloat2", 0.75f);
        }
        // Covers 800–999; the exclusive maximum of Range keeps 1000 out.
        if (RandomInt >= 800)
        {
            GetComponent<Animator>().SetFloat("IdleFloat2", 1);
        }

        GetComponent<Animator>().SetInteger("IdleInt", 0);
    }
    
    /// <summary>
    /// Voice clips play on the fighter's own AudioSource only when BruceLeeBool is true. Setting
    /// the clip and calling Play replaces anything that source was playing. AttackFunction calls
    /// this for IDs 100 and up.
    /// </summary>
    public void BruceLeePunchSound()
    {
        if (BruceLeeBool == true)
        {
            GetComponent<AudioSource>().clip = BruceLeePunchClip;
            GetComponent<AudioSource>().Play();
        }
    }
    /// <summary>
    /// Short kick voice, triggered from AttackFunction cases 22, 33, 34 and 35 under the same
    /// BruceLeeBool gate.
    /// </summary>
    public void BruceLeeKickSound_Smal()
    {
        if (BruceLeeBool == true)
        {
            GetComponent<AudioSource>().clip = BruceLeeKick1Clip;
            GetComponent<AudioSource>().Play();
        }
    }
    /// <summary>
    /// Long kick voice, triggered from AttackFunction cases 25, 28 and 31.
    /// </summary>
    public void BruceLeeKickSound_Big()
    {
        if (BruceLeeBool == true)
        {
            GetComponent<AudioSource>().clip = BruceLeeKick2Clip;
            GetComponent<AudioSource>().Play();
        }
    }

    /// <summary>
    /// Clears Attack and the HitCheckBool of all four limbs. The colliders and limb objects stay as
    /// AttackFunction left them until its next call switches them off. For the AI, the super
    /// functions also call this directly.
    /// </summary>
    public void EndOfAttack()
    {
        PlayerAnimator.SetInteger("Attack", 0);
        MyLeftHand.HitCheckBool = false;
        MyRightHand.HitCheckBool = false;
        MyLeftLegLow.HitCheckBool = false;
        MyRightLegLow.HitCheckBool = false;

    }

    /// <summary>
    /// Unlike EndOfAttack, clears only the two hand flags, leaving Attack and the leg flags
    /// untouched.
    /// </summary>
    public void EndOfHitTrigger()
    {
        MyLeftHand.HitCheckBool = false;
        MyRightHand.HitCheckBool = false;
    }

    /// <summary>
    /// Clears Passiv, which the opponent's PassivFunction set on this Animator, together with
    /// Attack and the hand flags, so no attack ID stays pending after the reaction.
    /// </summary>
    public void EndOfPassiv()
    {
        PlayerAnimator.SetInteger("Passiv", 0);
        PlayerAnimator.SetInteger("Attack", 0);
        MyLeftHand.HitCheckBool = false;
        MyRightHand.HitCheckBool = false;
    }

    /// <summary>
    /// Raises the counter flag; nothing in this script lowers it again.
    /// </summary>
    public void YouCanCounter()
    {
        YouCanCounterBool = true;
    }

    /// <summary>
    /// Clears BlockBreaker.
    /// </summary>
    public void BlockBreaker()
    {
        PlayerAnimator.SetBool("BlockBreaker", false);
    }

    /// <summary>
    /// Forwards a head block to AI_CombatScript.RandomBlock(true), but only when AI_Bool is false.
    /// </summary>
    public void HeadBlockBool()
    {
        if (AI_Bool == false)
        {
            AI_CombatScript.RandomBlock(true);
        }

    }

    /// <summary>
    /// Same head-block call as HeadBlockBool, but it additionally requires Multiplayerbool.
    /// </summary>
    public void MultiplayerBlock()
    {
        if (AI_Bool == false)
        {
            if (Multiplayerbool == true)
            {
                AI_CombatScript.RandomBlock(true);
            }
        }

    }

    /// <summary>
    /// Body-block twin of HeadBlockBool: passes false to RandomBlock under the same AI_Bool check.
    /// </summary>
    public void BodyBlockBool()
    {
        if (AI_Bool == false)
        {
            AI_CombatScript.RandomBlock(false);
        }

    }

    /// <summary>
    /// Clears KO only, leaving EndingInt as it is.
    /// </summary>
    public void EndOFKO()
    {
        PlayerAnimator.SetInteger("KO", 0);
    }

    /// <summary>
    /// Clears Block plus Attack and the hand flags; the leg flags keep whatever state they had.
    /// </summary>
    public void EndOfBlock()
    {
        PlayerAnimator.SetInteger("Block", 0);
        PlayerAnimator.SetInteger("Attack", 0);
        MyLeftHand.HitCheckBool = false;
        MyRightHand.HitCheckBool = false;

    }

    /// <summary>
    /// Consumes HittedEnemyBool, so PassivFunction runs once each time the flag is raised. Repeated
    /// events while the flag is already false do nothing.
    /// </summary>
    public void GotHitted2()
    {
        if (HittedEnemyBool == true)
        {
            PassivFunction();
            HittedEnemyBool = false;
        }

    }

    /// <summary>
    /// Clears HardBreak, which an opponent's AttackFunction case 24 set on this Animator.
    /// </summary>
    public void HardBreakFalse()
    {
        PlayerAnimator.SetBool("HardBreak", false);
    }

    /// <summary>
    /// Each physics step runs three independent checks: idle variation at range, AI attack cancels
    /// while blocking or in a hit reaction, and the super-button enable state for the human side.
    /// </summary>
    void FixedUpdate()
    {

        // Idle variation happens only beyond 1.25 units.
        if (LookAtScript.Distance > 1.25f)
        {
            if (PlayerAnimator.GetCurrentAnimatorStateInfo(1).IsName("idle"))
            {
                // Inside FixedUpdate, Time.deltaTime reads as the fixed timestep. A human fighter
                // requests a variant (IdleInt 1) after more than 0.75 s idle. For the AI, the 0.25
                // s check below fires first and resets the timer. With a 0.02 s step, the AI asks
                // about every 13 steps and never reaches 0.75.
                IdleTimer += Time.deltaTime;
                if (IdleTimer > 0.75f)
                {
                    PlayerAnimator.SetInteger("IdleInt", 1);
                    IdleTimer = 0;
                }
                if (AI_Bool == true)
                {
                    if (IdleTimer > 0.25f)
                    {
                        PlayerAnimator.SetInteger("IdleInt", 1);
                        IdleTimer = 0;
                    }
                }
            }
        }

        // AI only: while layer 6 is out of NoBlock and layer 2 is out of NoAttack, NoAttack is
        // played and any pending punch ID 1–12 is cleared. Kick IDs stay set.
        if (PlayerAnimator.GetCurrentAnimatorStateInfo(6).IsName("NoBlock") == false)
        {
            if (AI_Bool == true)
            {
                if (PlayerAnimator.GetCurrentAnimatorStateInfo(2).IsName("NoAttack") == false)
                {
                    PlayerAnimator.Play("NoAttack");
                    if (PlayerAnimator.GetInteger("Attack") <= 12 && PlayerAnimator.GetInteger("Attack") != 0)
                    {
                        PlayerAnimator.SetInteger("Attack", 0);
                    }
                }
            }
        }

        // AI only: while layer 4 is in a reaction state, a pending punch ID 1–12 is cleared and
        // NoAttack is played. ID 0 and kicks are left alone, and no Play happens for them.
        if (PlayerAnimator.GetCurrentAnimatorStateInfo(4).IsName("NoPassiv") == false)
        {
            if (AI_Bool == true)
            {
                if (PlayerAnimator.GetInteger("Attack") <= 12)
                {
                    if (PlayerAnimator.GetInteger("Attack") > 0)
                    {
                        PlayerAnimator.SetInteger("Attack", 0);
                        PlayerAnimator.Play("NoAttack");
                    }
                }
            }

        }

        // The human side's super buttons become usable only when four things hold: layer 5 is in
        // New State, BlockUp is false, layer 6 is NoBlock and NoEventBool is false. Otherwise they
        // are greyed and their Button component is disabled, while the GameObjects stay active.
        if (PlayerAnimator.GetCurrentAnimatorStateInfo(5).IsName("New State") == true && PlayerAnimator.GetBool("BlockUp") == false && PlayerAnimator.GetCurrentAnimatorStateInfo(6).IsName("NoBlock") == true && NoEventBool == false)
        {
            if (AI_Bool == false)
            {
                // A button is skipped while its ground slot still points to it. Once SuperBtn1
                // nulls GroundBtnGO1, null no longer equals the button, so it is toggled again
                // from the next step.
                if (GroundBtnGO1 != SuperPunchBtn1)
                {
                    SuperPunchBtn1.GetComponent<Image>().color = Color.white;
                    SuperPunchBtn1.GetComponent<Button>().enabled = true;
                }

                if (GroundBtnGO2 != SuperPunchBtn2)
                {
                    SuperPunchBtn2.GetComponent<Image>().color = Color.white;
                    SuperPunchBtn2.GetComponent<Button>().enabled = true;
                }

                if (GroundBtnGO3 != SuperPunchBtn3)
                {
                    SuperPunchBtn3.GetComponent<Button>().enabled = true;
                    SuperPunchBtn3.GetComponent<Image>().color = Color.white;
                }

            }

        }
        else{
            // The greying side applies the same skip rule, so a button still held by its ground
            // slot keeps its current colour and enabled state.
            if (AI_Bool == false)
            {
                if (GroundBtnGO1 != SuperPunchBtn1)
                {
                    SuperPunchBtn1.GetComponent<Image>().color = Color.gray;
                    SuperPunchBtn1.GetComponent<Button>().enabled = false;
                }

                if (GroundBtnGO2 != SuperPunchBtn2)
                {
                    SuperPunchBtn2.GetComponent<Image>().color = Color.gray;
                    SuperPunchBtn2.GetComponent<Button>().enabled = false;
                }

                if (GroundBtnGO3 != SuperPunchBtn3)
                {
                    SuperPunchBtn3.GetComponent<Button>().enabled = false;
                    SuperPunchBtn3.GetComponent<Image>().color = Color.gray;
                }

            }


        }

    }

    public void CheckGeneration() 
    {
    }

    /// <summary>
    /// Slot 1 press handler: runs the action for SuperBtn1Int and, for any code 1–5, clears the
    /// ground slot on this script and on ControllerScript. It then resets the code and hides the
    /// button. Since the code holds a single value, at most one branch runs.
    /// </summary>
    public void SuperBtn1()
    {

        if (SuperBtn1Int == 1)
        {
            SuperPunchesFunc(1);
            GetComponent<InputScript>().GroundBtnGO1 = null;
            ControllerScript.GroundBtnGO1 = null;
        }

        if (SuperBtn1Int == 2)
        {
            SuperHardKicksFunc(1);
            GetComponent<InputScript>().GroundBtnGO1 = null;
            ControllerScript.GroundBtnGO1 = null;
        }

        if (SuperBtn1Int == 3)
        {
            
            ControllerScript.GroundTakeDowns();

            GetComponent<InputScript>().GroundBtnGO1 = null;
            ControllerScript.GroundBtnGO1 = null;
        }

        if (SuperBtn1Int == 4)
        {
            ControllerScript.ClinchFunction();
            GetComponent<InputScript>().GroundBtnGO1 = null;
            ControllerScript.GroundBtnGO1 = null;

        }

        if (SuperBtn1Int == 5)
        {
            ControllerScript.Clinch_Knee_Kick();
            GetComponent<InputScript>().GroundBtnGO1 = null;
            ControllerScript.GroundBtnGO1 = null;
        }

        if (SuperBtn1Counter > 0)
        {
            SuperPunchBtn1.SetActive(true);
            SuperBtn1Counter -= 1;
        }

        // The reset and hide happen on every press, including codes outside 1–5, so the slot stays
        // inert until something sets SuperBtn1Int again.
        SuperBtn1Int = 0;
        SuperPunchBtn1.SetActive(false);
    }

    /// <summary>
    /// Slot 2 twin of SuperBtn1 without the counter step: dispatches on SuperBtn2Int, clears
    /// GroundBtnGO2 on both scripts for codes 1–5, then resets the slot and hides the button.
    /// </summary>
    public void SuperBtn2()
    {
        if (SuperBtn2Int == 1)
        {
            SuperPunchesFunc(2);

            GetComponent<InputScript>().GroundBtnGO2 = null;
            ControllerScript.GroundBtnGO2 = null;
        }

        if (SuperBtn2Int == 2)
        {
            SuperHardKicksFunc(2);

            GetComponent<InputScript>().GroundBtnGO2 = null;
            ControllerScript.GroundBtnGO2 = null;
        }

        if (SuperBtn2Int == 3)
        {
            ControllerScript.GroundTakeDowns();

            GetComponent<InputScript>().GroundBtnGO2 = null;
            ControllerScript.GroundBtnGO2 = null;
        }

        if (SuperBtn2Int == 4)
        {
            ControllerScript.ClinchFunction();
            GetComponent<InputScript>().GroundBtnGO2 = null;
            ControllerScript.GroundBtnGO2 = null;

        }

        if (SuperBtn2Int == 5)
        {
            ControllerScript.Clinch_Knee_Kick();
            GetComponent<InputScript>().GroundBtnGO2 = null;
            ControllerScript.GroundBtnGO2 = null;
        }

        SuperBtn2Int = 0;
        SuperPunchBtn2.SetActive(false);
        
    }

    /// <summary>
    /// Slot 3 twin, driven by SuperBtn3Int and GroundBtnGO3 with the same reset-and-hide ending.
    /// </summary>
    public void SuperBtn3()
    {
        if (SuperBtn3Int == 1)
        {
            SuperPunchesFunc(3);

            GetComponent<InputScript>().GroundBtnGO3 = null;
            ControllerScript.GroundBtnGO3 = null;
        }

        if (SuperBtn3Int == 2)
        {
            SuperHardKicksFunc(3);

            GetComponent<InputScript>().GroundBtnGO3 = null;
            ControllerScript.GroundBtnGO3 = null;
        }

        if (SuperBtn3Int == 3)
        {
            ControllerScript.GroundTakeDowns();

            GetComponent<InputScript>().GroundBtnGO3 = null;
            ControllerScript.GroundBtnGO3 = null;
        }

        if (SuperBtn3Int == 4)
        {
            ControllerScript.ClinchFunction();
            
            GetComponent<InputScript>().GroundBtnGO3 = null;
            ControllerScript.GroundBtnGO3 = null;

        }

        if (SuperBtn3Int == 5)
        {
            ControllerScript.Clinch_Knee_Kick();
            
            GetComponent<InputScript>().GroundBtnGO3 = null;
            ControllerScript.GroundBtnGO3 = null;
        }

        SuperBtn3Int = 0;
        SuperPunchBtn3.SetActive(false);

        
    }

    /// <summary>
    /// Writes the super punch for button slot btnPressed into Attack. For the AI, if layer 2 is not
    /// in None, Attack is cleared first. EndOfAttack also runs when layer 5 is in New State, so no
    /// earlier attack's limb flags stay set. BlockUp is lowered on every call, even when btnPressed
    /// is outside 1–3 and no Attack is written.
    /// </summary>
    public void SuperPunchesFunc(int btnPressed)
    {
        if (PlayerAnimator.GetCurrentAnimatorStateInfo(2).IsName("None") == false )
        {
            if (AI_Bool == true)
            {
                PlayerAnimator.SetInteger("Attack", 0);

                if (PlayerAnimator.GetCurrentAnimatorStateInfo(5).IsName("New State"))
                {
                    GetComponent<InputScript>().EndOfAttack();
                }
            }
        }

        PlayerAnimator.SetBool("BlockUp", false);

        if (btnPressed == 1)
        {
            // Two-step lookup: with Punch_ID1 = 2, Attack becomes SuperPunchesF[2]. An index at or
            // beyond the list's Count throws.
            PlayerAnimator.SetInteger("Attack", SuperPunchesF[Punch_ID1]);
            
        }
        if (btnPressed == 2)
        {
            PlayerAnimator.SetInteger("Attack", SuperPunchesF[Punch_ID2]);
            
        }
        if (btnPressed == 3)
        {
            PlayerAnimator.SetInteger("Attack", SuperPunchesF[Punch_ID3]);
            
        }

    }

    /// <summary>
    /// Kick counterpart of SuperPunchesFunc, using SuperKicksF and Kick_ID1–3 with the same AI
    /// pre-clear and BlockUp step. It reads the layer states through GetComponent&lt;Animator&gt;()
    /// and writes through PlayerAnimator.
    /// </summary>
    public void SuperHardKicksFunc(int BtnPressed)
    {
        if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(2).IsName("None") == false)
        {
            if (AI_Bool == true)
            {
                PlayerAnimator.SetInteger("Attack", 0);

                if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(5).IsName("New State"))
                {
                    GetComponent<InputScript>().EndOfAttack();
                }
            }
        }

        PlayerAnimator.SetBool("BlockUp", false);
        if (BtnPressed == 1)
        {
            // Slot 1 with Kick_ID1 = 0 writes SuperKicksF[0] into Attack; slots 2 and 3 follow the
            // same pattern with their own indices.
            PlayerAnimator.SetInteger("Attack", SuperKicksF[Kick_ID1]);
        }
        if (BtnPressed == 2)
        {
            PlayerAnimator.SetInteger("Attack", SuperKicksF[Kick_ID2]);
        }
        if (BtnPressed == 3)
        {
            PlayerAnimator.SetInteger("Attack", SuperKicksF[Kick_ID3]);
        }

    }

    /// <summary>
    /// Sets Attack straight to 15, the kick ID that AttackFunction also writes into KOInteger. It
    /// hides button 3 without touching SuperBtn3Int or GroundBtnGO3.
    /// </summary>
    public void HighKick()
    {
        PlayerAnimator.SetInteger("Attack", 15);
        SuperPunchBtn3.SetActive(false);
    }

    /// <summary>
    /// Starts the attack with the given ID, in a fixed order. All four limbs are disarmed first.
    /// Then the opponent's HealthScript gets the damage and KO IDs, the counters and energy are
    /// charged, and only then the switch arms one limb, sets the reaction code and picks the impact
    /// sound. IDs without a case (such as 0, 43–69, 73–99) and case 111 still get the damage, KO
    /// and energy steps but arm nothing.
    /// </summary>
    public void AttackFunction(int AttackInt)
    {
        if (NotBetweenTheRounds == false)
        {
            // IDs 100 and up form the extra punch set and start the punch voice clip, which itself
            // plays only when BruceLeeBool is true.
            if (AttackInt >= 100)
            {
                BruceLeePunchSound();
            }

            LookAtScript.Z_Angry();

            // Deactivating the objects, clearing the flags and disabling the colliders first means
            // a limb left armed by an earlier, unfinished attack cannot stay live alongside the
            // new one.
            MyLeftHand.gameObject.SetActive(false);
            MyRightHand.gameObject.SetActive(false);
            MyLeftLegLow.gameObject.SetActive(false);
            MyRightLegLow.gameObject.SetActive(false);

            MyLeftHand.HitCheckBool = false;
            MyRightHand.HitCheckBool = false;
            MyLeftLegLow.HitCheckBool = false;
            MyRightLegLow.HitCheckBool = false;

            MyLeftHand.GetComponent<CapsuleCollider>().enabled = false;
            MyRightHand.GetComponent<CapsuleCollider>().enabled = false;
            MyLeftLegLow.GetComponent<CapsuleCollider>().enabled = false;
            MyRightLegLow.GetComponent<CapsuleCollider>().enabled = false;

            // The value is assigned, not subtracted: afterwards the opponent's LifeFloat holds
            // this attack's table entry, so ID 13 writes AttackListDmg[13].
            OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().LifeFloat = AttackListDmg[AttackInt];
            
            // The punch/kick split is by ID alone. IDs up to 12 cost 10 energy and count as
            // punches; every other ID costs 20 and counts as a kick, including the hand-based IDs
            // 70, 72 and 100–116. For example, ID 105 adds to TotalKicksStarted and calls
            // GetEnergy(-20).
            if (AttackInt <= 12)
            {
                TotalPunchesStarted += 1;

                GetComponent<HealthScript>().GetEnergy(-10f);
                
            }
            else
            {
                TotalKicksStarted += 1;
                
                GetComponent<HealthScript>().GetEnergy(-20);
            }

            // Both KO fields on the opponent receive the raw attack ID before any limb is chosen.
            OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().KOInt = AttackInt;
            OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().KOInteger = AttackInt;
            // Each case arms one limb by setting its HitCheckBool and enabling its collider, then
            // activates its GameObject last. It also chooses the reaction code that PassivFunction
            // later sends and sets the opponent's impact sound.
            switch (AttackInt)
            {

                // IDs 1–3 are left-hand punches with reactions 1, 2 and 3 and PunchSound1.
                case 1:
                    MyLeftHand.HitCheckBool = true;
                    MyLeftHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 1;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = PunchSound1;


                    MyLeftHand.gameObject.SetActive(true);
                    break;


                case 2:
                    MyLeftHand.HitCheckBool = true;
                    MyLeftHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 2;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = PunchSound1;
                    MyLeftHand.gameObject.SetActive(true);
                    break;
                case 3:
                    MyLeftHand.HitCheckBool = true;
                    MyLeftHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 3;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = PunchSound1;
                    MyLeftHand.gameObject.SetActive(true);

                    break;
                // IDs 4–6 are right-hand punches: 4 and 6 reuse reactions 1 and 3, while 5 has its
                // own code 4.
                case 4:
                    MyRightHand.HitCheckBool = true;
                    MyRightHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 1;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = PunchSound1;
                    MyRightHand.gameObject.SetActive(true);
                    break;
                case 5:
                    MyRightHand.HitCheckBool = true;
                    MyRightHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 4;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = PunchSound1;
                    MyRightHand.gameObject.SetActive(true);
                    break;
                case 6:
                    MyRightHand.HitCheckBool = true;
                    MyRightHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 3;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = PunchSound1;
                    MyRightHand.gameObject.SetActive(true);
                    break;

                // IDs 7–9 are left-hand punches with PunchSound2 and reaction codes 40, 41 and 40.
                case 7:
                    MyLeftHand.HitCheckBool = true;
                    MyLeftHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 40;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = PunchSound2;
                    MyLeftHand.gameObject.SetActive(true);
                    break;
                case 8:
                    MyLeftHand.HitCheckBool = true;
                    MyLeftHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 41;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = PunchSound2;
                    MyLeftHand.gameObject.SetActive(true);
                    break;
                case 9:
                    MyLeftHand.HitCheckBool = true;
                    MyLeftHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 40;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = PunchSound2;
                    MyLeftHand.gameObject.SetActive(true);

                    break;
                // IDs 10–12 are right-hand punches with PunchSound2 and reactions 40, 42 and 42.
                // ID 12 is the last ID counted as a punch for energy and counters.
                case 10:
                    MyRightHand.HitCheckBool = true;
                    MyRightHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 40;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = PunchSound2;
                    MyRightHand.gameObject.SetActive(true);
                    break;
                case 11:
                    MyRightHand.HitCheckBool = true;
                    MyRightHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 42;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = PunchSound2;
                    MyRightHand.gameObject.SetActive(true);
                    break;
                case 12:
                    MyRightHand.HitCheckBool = true;
                    MyRightHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 42;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = PunchSound2;
                    MyRightHand.gameObject.SetActive(true);
                    break;

                // From 13 on the IDs are kicks: each arms one leg hitbox with KickSound1 and a
                // reaction code between 6 and 30 chosen per case.
                case 13:
                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 9;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightLegLow.gameObject.SetActive(true);
                    break;
                case 14:
                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 7;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightLegLow.gameObject.SetActive(true);
                    break;
                // Case 15, also the ID HighKick writes, arms the right leg with reaction 12.
                case 15:
                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    AttackInt_Passiv = 12;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().KOInteger = 15;
                    MyRightLegLow.gameObject.SetActive(true);
                    break;
                case 16:
                    MyLeftLegLow.HitCheckBool = true;
                    MyLeftLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 6;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyLeftLegLow.gameObject.SetActive(true);
                    break;
                case 17:
                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 8;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightLegLow.gameObject.SetActive(true);
                    break;
                case 18:
                    MyLeftLegLow.HitCheckBool = true;
                    MyLeftLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 13;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyLeftLegLow.gameObject.SetActive(true);
                    break;
                case 19:
                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 7;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightLegLow.gameObject.SetActive(true);
                    break;
                // Case 20 arms the right leg with reaction 12, like case 15, and re-sets its own
                // ID as KOInteger.
                case 20:
                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 12;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().KOInteger = 20;
                    MyRightLegLow.gameObject.SetActive(true);

                    break;
                    
                case 21:
                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 13;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightLegLow.gameObject.SetActive(true);
                    break;
                // Case 22 adds the short voice clip and uses reaction 30, which cases 32–34 share.
                case 22:

                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    BruceLeeKickSound_Smal();
                    AttackInt_Passiv = 30;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightLegLow.gameObject.SetActive(true);
                    break;

                case 23:
                    MyLeftLegLow.HitCheckBool = true;
                    MyLeftLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 13;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyLeftLegLow.gameObject.SetActive(true);
                    break;
                // Case 24 also sets HardBreak on the opponent's Animator, and the opponent's
                // HardBreakFalse event clears it.
                case 24:
                    OtherPlayerAnimC.SetBool("HardBreak", true);
                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    AttackInt_Passiv = 13;
                    
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().KOInteger = 24;
                    MyRightLegLow.gameObject.SetActive(true);
                    break;
                // Cases 25, 28 and 31 play the long voice clip after the limb is armed.
                case 25:
                    MyLeftLegLow.HitCheckBool = true;
                    MyLeftLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 13;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyLeftLegLow.gameObject.SetActive(true);

                    BruceLeeKickSound_Big();
                    break;
                case 26:
                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 13;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightLegLow.gameObject.SetActive(true);
                    break;
                case 27:
                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 12;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightLegLow.gameObject.SetActive(true);
                    break;
                case 28:
                    MyLeftLegLow.HitCheckBool = true;
                    MyLeftLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 13;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyLeftLegLow.gameObject.SetActive(true);

                    BruceLeeKickSound_Big();
                    break;
                case 29:
                    MyLeftLegLow.HitCheckBool = true;
                    MyLeftLegLow.GetComponent<CapsuleCollider>().enabled = true;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    AttackInt_Passiv = 12;
                    MyLeftLegLow.gameObject.SetActive(true);
                    break;
                case 30:
                    MyLeftLegLow.HitCheckBool = true;
                    MyLeftLegLow.GetComponent<CapsuleCollider>().enabled = true;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    AttackInt_Passiv = 12;
                    MyLeftLegLow.gameObject.SetActive(true);
                    break;

                case 31:
                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;

                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    AttackInt_Passiv = 13;
                    MyRightLegLow.gameObject.SetActive(true);

                    BruceLeeKickSound_Big();
                    break;
                case 32:
                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    AttackInt_Passiv = 30;
                    MyRightLegLow.gameObject.SetActive(true);
                    break;
                case 33:
                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    AttackInt_Passiv = 30;
                    MyRightLegLow.gameObject.SetActive(true);
                    BruceLeeKickSound_Smal();
                    break;
                case 34:
                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    AttackInt_Passiv = 30;
                    MyRightLegLow.gameObject.SetActive(true);
                    BruceLeeKickSound_Smal();
                    break;
                case 35:
                    BruceLeeKickSound_Smal();
                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 12;
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightLegLow.gameObject.SetActive(true);
                    break;
                case 36:
                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 9;
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightLegLow.gameObject.SetActive(true);
                    break;
                case 37:
                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 11;
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightLegLow.gameObject.SetActive(true);
                    break;
                case 38:
                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 13;
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightLegLow.gameObject.SetActive(true);
                    break;
                case 39:
                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 12;
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightLegLow.gameObject.SetActive(true);
                    break;
                case 40:
                    MyLeftLegLow.HitCheckBool = true;
                    MyLeftLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 6;
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyLeftLegLow.gameObject.SetActive(true);
                    break;
                case 41:
                    MyLeftLegLow.HitCheckBool = true;
                    MyLeftLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 7;
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyLeftLegLow.gameObject.SetActive(true);
                    break;
                case 42:
                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 12;
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightLegLow.gameObject.SetActive(true);
                    break;


                // IDs 70–72 count as kicks for energy, but 70 and 72 arm the right hand with
                // reaction 12, while 71 arms the right leg with reaction 5.
                case 70:
                    MyRightHand.HitCheckBool = true;
                    MyRightHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 12;                
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightHand.gameObject.SetActive(true);
                    break;
                case 71:
                    MyRightLegLow.HitCheckBool = true;
                    MyRightLegLow.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 5;                   
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightLegLow.gameObject.SetActive(true);
                    break;
                case 72:
                    MyRightHand.HitCheckBool = true;
                    MyRightHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 12;                  
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightHand.gameObject.SetActive(true);
                    break;


                // IDs 100–116 arm a hand with reactions 1, 5, 10, 11 or 12. All use kick impact
                // sounds, with KickSound2 only for 102 and 104.
                case 100:
                    MyLeftHand.HitCheckBool = true;
                    MyLeftHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 12;                    
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyLeftHand.gameObject.SetActive(true);
                    break;
                case 101:
                    MyRightHand.HitCheckBool = true;
                    MyRightHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 11;                 
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightHand.gameObject.SetActive(true);
                    break;
                case 102:
                    MyLeftHand.HitCheckBool = true;
                    MyLeftHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 12;                  
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound2;
                    MyLeftHand.gameObject.SetActive(true);

                    break;
                    case 103:
                    MyRightHand.HitCheckBool = true;
                    MyRightHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 12;                   
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightHand.gameObject.SetActive(true);
                    break;
                case 104:
                    MyRightHand.HitCheckBool = true;
                    MyRightHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 11;                  
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound2;
                    MyRightHand.gameObject.SetActive(true);
                    break;
                case 105:
                    MyLeftHand.HitCheckBool = true;
                    MyLeftHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 11;                    
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyLeftHand.gameObject.SetActive(true);
                    break;
                case 106:
                    MyLeftHand.HitCheckBool = true;
                    MyLeftHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 10;                    
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyLeftHand.gameObject.SetActive(true);
                    break;
                case 107:
                    MyRightHand.HitCheckBool = true;
                    MyRightHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 10;                   
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightHand.gameObject.SetActive(true);
                    break;
                case 108:
                    MyRightHand.HitCheckBool = true;
                    MyRightHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 1;                  
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightHand.gameObject.SetActive(true);
                    break;
                case 109:
                    MyLeftHand.HitCheckBool = true;
                    MyLeftHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 1;
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyLeftHand.gameObject.SetActive(true);
                    break;
                case 110:
                    MyRightHand.HitCheckBool = true;
                    MyRightHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 5;
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightHand.gameObject.SetActive(true);
                    break;
                // Case 111 arms nothing and leaves AttackInt_Passiv at its previous value, while
                // the damage, KO IDs, energy and counters were already written above.
                case 111:
                    break;
                case 112:
                    MyRightHand.HitCheckBool = true;
                    MyRightHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 5;
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightHand.gameObject.SetActive(true);
                    break;
                case 113:
                    MyRightHand.HitCheckBool = true;
                    MyRightHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 5;
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightHand.gameObject.SetActive(true);
                    break;
                case 114:
                    MyLeftHand.HitCheckBool = true;
                    MyLeftHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 11;
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyLeftHand.gameObject.SetActive(true);
                    break;
                case 115:
                    MyRightHand.HitCheckBool = true;
                    MyRightHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 10;
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyRightHand.gameObject.SetActive(true);
                    break;
                case 116:
                    MyLeftHand.HitCheckBool = true;
                    MyLeftHand.GetComponent<CapsuleCollider>().enabled = true;
                    AttackInt_Passiv = 11;
                    OtherPlayerAnimC.gameObject.GetComponent<HealthScript>().PunchSound = KickSound1;
                    MyLeftHand.gameObject.SetActive(true);
                    break;

            }


        }

    }

    /// <summary>
    /// Applies the stored reaction to the opponent. Layer 4 weight goes to 1 when the opponent is
    /// in NoAttack with Attack 0. Otherwise it is 0.35 if this fighter's own Attack is 12 or less,
    /// and 1 for higher IDs.
    /// </summary>
    void PassivFunction()
    {
        if ( OtherPlayerAnimC.GetCurrentAnimatorStateInfo(2).IsName("NoAttack") && OtherPlayerAnimC.gameObject.GetComponent<Animator>().GetInteger("Attack") == 0)
        {
            OtherPlayerAnimC.SetLayerWeight(4,1);
        }
        else
        {
            // Own Attack is read now, not at AttackFunction time. If EndOfAttack has already
            // cleared it to 0, a kick also yields 0.35.
            if (PlayerAnimator.GetInteger("Attack") <= 12)
            {
                // For example, with the opponent mid-attack and this fighter's Attack at 5, the
                // reaction layer plays at 35% weight over the opponent's other layers.
                OtherPlayerAnimC.SetLayerWeight(4, 0.35f);
            }
            else
            {
                OtherPlayerAnimC.SetLayerWeight(4,1);
            }
        }

        

        // Passes the code through unchanged for 1–14, 30 and 40–42. Any other value, including 0,
        // leaves the opponent's Passiv as it was.
        switch (AttackInt_Passiv)
        {
            case 1:
                OtherPlayerAnimC.SetInteger("Passiv", 1);
                break;
            case 2:
                OtherPlayerAnimC.SetInteger("Passiv", 2);
                break;
            case 3:
                OtherPlayerAnimC.SetInteger("Passiv", 3);
                break;
            case 4:
                OtherPlayerAnimC.SetInteger("Passiv", 4);
                break;
            case 5:
                OtherPlayerAnimC.SetInteger("Passiv", 5);
                break;
            case 6:
                OtherPlayerAnimC.SetInteger("Passiv", 6);
                break;
            case 7:
                OtherPlayerAnimC.SetInteger("Passiv", 7);
                break;
            case 8:
                OtherPlayerAnimC.SetInteger("Passiv", 8);
                break;
            case 9:
                OtherPlayerAnimC.SetInteger("Passiv", 9);
                break;
            case 10:
                OtherPlayerAnimC.SetInteger("Passiv", 10);
                break;
            case 11:
                OtherPlayerAnimC.SetInteger("Passiv", 11);
                break;
            case 12:
                OtherPlayerAnimC.SetInteger("Passiv", 12);
                break;
            case 13:
                OtherPlayerAnimC.SetInteger("Passiv", 13);
                break;
            case 14:
                OtherPlayerAnimC.SetInteger("Passiv", 14);
                break;
            case 30:
                OtherPlayerAnimC.SetInteger("Passiv", 30);
                break;
            case 40:
                OtherPlayerAnimC.SetInteger("Passiv", 40);
                break;
            case 41:
                OtherPlayerAnimC.SetInteger("Passiv", 41);
                break;
            case 42:
                OtherPlayerAnimC.SetInteger("Passiv", 42);
                break;
        }

    }
}
