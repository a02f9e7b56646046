/*
 * Tracks one fighter's life, stamina and critical-body build-up, applies incoming hits to them,
 * and drives the matching bars, sounds, wound textures, special buttons and end-of-fight handoff
 * to Ending. Callers set LifeFloat and KOInt/KOInteger, then call GetLife2 for standing hits or
 * GetLifeGround for ground hits; both subtract life, feed a capped recovery pool and check for a
 * knockout. FixedUpdate refills stamina along StaminaRegenerationCruve and, two seconds after the
 * last hit while energy exceeds 20, moves the pool back into life. A self-restarting coroutine
 * drains CriticalCounter, and passing MaxStepsCounter starts a five-second critical window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

/// <summary>
/// Reads InputScript, AudioSource, Animator and Tackle from its own GameObject, and AIMovement and
/// AICombat when AIBool is set, so those components must sit beside it; OtherPlayerAnimC is the
/// opponent's Animator and is also the route to the opponent's HealthScript, Tackle and AI
/// components.
/// </summary>
public class HealthScript : MonoBehaviour
{

    //Multiplayer
    public bool Multiplayerbool;

	/// <summary>
	/// Counts hits taken through GetLife2; FixedUpdate reads it only on the AIBool instance, where
	/// three hits inside its three-second window trigger a counterattack.
	/// </summary>
	public int MultiHitCounter;
	float HitTimerF;

	/// <summary>
	/// Critical threshold: GetLife2 starts BodyHurtedAlot once CriticalCounter exceeds this, and
	/// the body tint divides CriticalCounter by it, so it must be non-zero.
	/// </summary>
	public int MaxStepsCounter;
    /// <summary>
    /// Critical build-up raised by hits in GetLife2, lowered by one per CriticalRegen tick and by
    /// six after each critical window; CriticalRegen and ShowNewCriticalRegen floor it at zero.
    /// </summary>
    public int CriticalCounter;
    /// <summary>
    /// Pool of damage that can still be won back: both damage paths add a share of each hit,
    /// RecoveryDamageF moves it into life, and HealthBGBorder is drawn at life plus this pool.
    /// </summary>
    public float RecorveryDamage;
    public GameObject MainCamGO;
    public GameObject SubCamGO;
    public AnimationCurve StaminaRegenerationCruve;
    public Image LifeBar;
    public Image EnergyBar;
    public Image EnergyPoolBar;
    public Text LifeText;
    public Text EnergyText;
    float LifeBarStartSize;
    float EnergyBarStartSize;
    /// <summary>
    /// Pixels per energy point, fixed from the bar width and StartEnergy in Start or Restart.
    /// </summary>
    float EnergyPointMultiplicator;
    /// <summary>
    /// Scales LifeFloat in every damage path and in the recovery share, so a value below 1 shrinks
    /// both the damage and the amount that can be recovered.
    /// </summary>
    public float DefenceValue = 1f;

    /// <summary>
    /// Pixels per life point: the bar's starting width divided by the scaled StartLife.
    /// </summary>
    public float LifePointMultiplicator;
    public float life;
    public float energy;

    /// <summary>
    /// Percentage applied to the base StartLife in Start and Restart; 100 keeps the inspector
    /// value.
    /// </summary>
    public float lifePercentage;

    public float StartLife;
    public float StartEnergy;
    public float MaxEnergy;

    public float MaxEnergyPool;
    public SkinnedMeshRenderer PlayerMeshM;
    /// <summary>
    /// Wound overlays applied in order as life falls; together with OnceCutBool these need at least
    /// five entries.
    /// </summary>
    public Texture[] CutsTexture;

    /// <summary>
    /// Energy added per FixedUpdate before the curve factor; Start and Restart compute it with
    /// different formulas.
    /// </summary>
    public float energyRegen2;
    public float IntervalRegen;
    float Timer;
    public bool AIBool;
    /// <summary>
    /// Hits the AI must take before one super button slot fills on the player's side; it also
    /// divides the bar width in Start, so it must be non-zero on the AI instance.
    /// </summary>
    public int SuperPunchIntervall;
    float SuperBarMultiplicator;
     /// <summary>
     /// Same role as SuperPunchIntervall, counted by ground hits in GetLifeGround.
     /// </summary>
     public int GroundPunchIntervall2;
    public float GroundBarMultiplicator;
    public Image GroundBarImage;
    public bool TutorialBool;
    public bool CountBlocking_Tutorial;
    public GameObject Tutorial_GO;
    public bool TutorialBool_Critical;
    RectTransform EnergyBar_Transform;
    RectTransform My_LifeBar_Rect;
    public InputScript Other_Inputscript;
    public Controller Controller_Script;
    public InputScript this_InpustScript;
    public PlaySingleAudio cheeringAudio;
    public RectTransform HealthBGBorder;
    CameraScript camScript;
    public float CriticalRegeneration;
    public bool BetweenTheRoundsRegen;
    public float critcialMultiplayerregen;
    public Image BodyImage;
    public bool CriticalDamageBool;
    public int CriticalInt;
    float ColorValue;
    public Animator PlayerAnimator;
    /// <summary>
    /// Animator KO value used for the next knockout; GetLifeGround overwrites it for PassivInt 1 to
    /// 4 and 500, and every knockout path passes it to CheckAttackKoInt.
    /// </summary>
    public int KOInteger;
    public Animator OtherPlayerAnimC;
    AudioSource ThisAudioSource;
    public AudioClip BlockSound;
    public AudioClip PunchSound;
    public AudioSource ParticleSoundGO;
    public AudioClip ParticleSound;
    public AudioClip GroundPunchSound;
    public AudioClip KO_SOund;
    public Animator WaterDropsAnimC;
    public Animator BloodDropsAnimC;
    public Image KickBarOtherPlayer;
    public int SuperPunchHits;
    public GameObject SuperPunchBtn1;
    public GameObject SuperPunchBtn2;
    public GameObject SuperPunchBtn3;
    int SuperPunchBtnCounter;

    public int HardKickBtnCounter;
    public int HardKickInterval;

    public GameObject WinboardGO;
    public StartScript StartScriptS;
    public GameObject TimerGO;
    public Ending EndingS;
    /// <summary>
    /// Set once a knockout has started the end sequence; later hits skip all damage and only replay
    /// the KO sound and KO animation.
    /// </summary>
    public bool DontCalcITonEndBool;
    /// <summary>
    /// Attack id of the current hit: above 12 counts as a kick for the damage bonus and statistics,
    /// and on a standing knockout it is the value handed to EndingS.StartEndScene.
    /// </summary>
    public int KOInt;
    public int SuperKicksAvaibleCounter;
    public bool weakBool;
    public int BlockCounter;

    /// <summary>
    /// Signed life change set by callers before GetLife2, GetLifeGround or UpdateLife; it is added
    /// to life, so damage arrives negative, and both damage paths floor it at -1700.
    /// </summary>
    public float LifeFloat;
    public GameObject CriticalSoundGO;
    public GameObject CherringSoundGO;
    /// <summary>
    /// One flag per wound threshold so each overlay and cheer plays only once; Restart does not
    /// clear them.
    /// </summary>
    public bool[] OnceCutBool;
 
  
    /// <summary>
    /// Ground hits counted toward GroundPunchIntervall2; SuperGroundBtnCounter selects which of the
    /// three ground slots fills next.
    /// </summary>
    int SuperGroundAttacks;
    int SuperGroundBtnCounter;
    public GameObject SuperGroundBtn1;
    public GameObject SuperGroundBtn2;
    public GameObject SuperGroundBtn3;
    public GameObject SuperGroundBtn1_Passiv;
    public GameObject SuperGroundBtn2_Passiv;
    public GameObject SuperGroundBtn3_Passiv;


    public GameObject MiniGameBarBorderGO;
    public int GroundStepCounter;
  

    
    /// <summary>
    /// Sprite lists cycled by their counters; each needs at least one entry because index 0 is read
    /// right after a counter wraps.
    /// </summary>
    public List<Sprite> SubmissionImage = new List<Sprite>();
    public List<Sprite> Hammer_Images = new List<Sprite>();
    public List<Sprite> Elbow_Images = new List<Sprite>();
    
    int SubmissionImage_Counter;
    int Hammer_Images_Counter;
    int Elbow_Images_Counter;
    
    
    /// <summary>
    /// One-shot reprieve checked only in GetLifeGround: the first ground hit that takes life to
    /// zero or below leaves 10 life instead and clears this flag.
    /// </summary>
    public bool DoNot_KO_HIM_Now;
    /// <summary>
    /// Set by every unblocked standing hit; nothing in this class clears it.
    /// </summary>
    public bool DamageInterruptBool;
    float directDamage;


    public int SpecialGenerationCounter;
    /// <summary>
    /// Repeating sequence of special types ("P", "K", "G", "CD", "CK") assigned to each new super
    /// button; SpecialGenerationCounter walks it and wraps to 0.
    /// </summary>
    public List<string> SpecialGenerationList = new List<string>();

    public List<Sprite> PunchImage = new List<Sprite>();
    public List<Sprite> KickImage = new List<Sprite>();
    public List<Sprite> GroundImage = new List<Sprite>();

    int PunchImage_Counter;
    int KickImage_Counter;
    int GroundImage_Counter;

    public Sprite ClinchImage;
    public Sprite Clinch_Knee_Image;

    
    /// <summary>
    /// Consecutive hits with KOInt above 12; two in a row trigger the crowd cheer and reset it.
    /// </summary>
    int HardKickCounter;
    /// <summary>
    /// Flat damage added to LifeFloat in GetLife2: 15 when KOInt is 12 or less, 5 above.
    /// </summary>
    float AddSomeSmalExtraStartDMG;

    /// <summary>
    /// Throttles the life text in RecoveryDamageF to every fifth call.
    /// </summary>
    int noteveryFrame;


    /// <summary>
    /// Caches components and sizes the bars; it must run before any hit, because the multipliers
    /// and RectTransforms read by the damage code are set only here and in Restart.
    /// </summary>
    void Start()
    {

        cheeringAudio = CherringSoundGO.GetComponent<PlaySingleAudio>();
        this_InpustScript = transform.GetComponent<InputScript>();

        camScript = MainCamGO.GetComponent<CameraScript>();

        // On the AI instance these bars are the opponent's special meters: full width divided by
        // the interval gives pixels per hit, then they are emptied. Example: 300 px and
        // SuperPunchIntervall 6 give 50 px per hit.
        if (AIBool)
        {
            var tmp_KickBarOtherPlayer = KickBarOtherPlayer.GetComponent(typeof(RectTransform)) as RectTransform;
            SuperBarMultiplicator = tmp_KickBarOtherPlayer.sizeDelta.x / SuperPunchIntervall;
            tmp_KickBarOtherPlayer.sizeDelta = new Vector2(0, tmp_KickBarOtherPlayer.sizeDelta.y);

            var tmp_GroundBarImage = GroundBarImage.GetComponent(typeof(RectTransform)) as RectTransform;
            GroundBarMultiplicator = tmp_GroundBarImage.sizeDelta.x / GroundPunchIntervall2;
            tmp_GroundBarImage.sizeDelta = new Vector2(0, tmp_GroundBarImage.sizeDelta.y);

        }

        ThisAudioSource = transform.GetComponent<AudioSource>();
        // Keeps the unscaled value so Restart can rescale without applying lifePercentage twice.
        BaseStartLife = StartLife;
        // Example: StartLife 1000 and lifePercentage 80 make both life and StartLife 800; with a
        // 400 px bar LifePointMultiplicator becomes 0.5.
        life = StartLife * lifePercentage / 100;
        StartLife = StartLife * lifePercentage / 100;
        energy = StartEnergy;

        MaxEnergyPool = StartEnergy;

        My_LifeBar_Rect = LifeBar.GetComponent(typeof(RectTransform)) as RectTransform;
        LifeBarStartSize = My_LifeBar_Rect.sizeDelta.x;
        LifePointMultiplicator = LifeBarStartSize / life;

        EnergyBar_Transform = EnergyBar.GetComponent(typeof(RectTransform)) as RectTransform;
        EnergyBarStartSize = EnergyBar_Transform.sizeDelta.x;
        // Recovery moved per FixedUpdate, 0.08% of the scaled StartLife: 800 life gives 0.64 per
        // step.
        RecovyryRegenHealth = 0.0008f * StartLife;


        // The multiplier is based on StartEnergy but energy is then set to 100, so the bar starts
        // at 100/StartEnergy of its width; with StartEnergy 200 it starts half full.
        EnergyPointMultiplicator = EnergyBarStartSize / energy;
        energy = 100f;
        EnergyBar_Transform.sizeDelta = new Vector2(energy * EnergyPointMultiplicator, EnergyBar_Transform.sizeDelta.y);

        LifeText.text = life.ToString("0.");
        EnergyText.text = energy.ToString("0.");
        // Example: StartEnergy 150 gives 0.7 + 0.2 = 0.9 per step before the curve factor.
        energyRegen2 = 0.7f + ((StartEnergy / 750));

        // Started once; the coroutine starts its own next cycle.
        StartCoroutine(CrititcalRegen());

    }

    /// <summary>
    /// Resets life, energy and bar sizes for a new round from BaseStartLife; RecorveryDamage,
    /// CriticalCounter, OnceCutBool and HealthBGBorder keep their values.
    /// </summary>
    public void Restart()
    {
        life = BaseStartLife * lifePercentage / 100;
        StartLife = BaseStartLife * lifePercentage / 100;
        energy = StartEnergy;

        MaxEnergyPool = StartEnergy;

        LifePointMultiplicator = LifeBarStartSize / life;
        My_LifeBar_Rect.sizeDelta = new Vector2(LifeBarStartSize, My_LifeBar_Rect.sizeDelta.y);
        EnergyPointMultiplicator = EnergyBarStartSize / energy;
        energy = 100f;
        EnergyBar_Transform.sizeDelta = new Vector2(energy * EnergyPointMultiplicator, EnergyBar_Transform.sizeDelta.y);

        LifeText.text = life.ToString("0.");
        EnergyText.text = energy.ToString("0.");
        // Uses a larger formula than Start: StartEnergy 150 gives about 8 + 4.29 = 12.29 per step.
        energyRegen2 = 8f + ((StartEnergy / 35));
    }


     /// <summary>
     /// Each cycle waits, runs CriticalRegen, then starts a fresh copy of itself. On the AI
     /// instance outside between-round regen the wait is shortened, e.g. critcialMultiplayerregen
     /// 0.4 gives 1.25 s. If TutorialBool is true when a cycle begins it ends without restarting,
     /// and no other method here starts it again.
     /// </summary>
     IEnumerator CrititcalRegen()
    {
        if (!TutorialBool)
        {
            if (!BetweenTheRoundsRegen)
            {

              // The two outer conditions are opposites, so exactly one wait happens per cycle.
              if (AIBool)
              {
                  yield return new WaitForSeconds(1.65f - critcialMultiplayerregen);

              }
              else
              {
                  yield return new WaitForSeconds(1.65f);
              }

            }
            if (BetweenTheRoundsRegen)
            {
                yield return new WaitForSeconds(1.65f);
            }
            CriticalRegen();
            StartCoroutine(CrititcalRegen());
        }
    }




    /// <summary>
    /// Five-second critical window started from GetLife2: plays the alert, animates the body image,
    /// tints the sub camera, rotates the camera toward this fighter and rewards the opponent with
    /// energy, while CriticalInt counts hits that can end the fight.
    /// </summary>
    IEnumerator BodyHurtedAlot() //Critical Body Step Index Events 
    {
        CriticalSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
        BodyImage.GetComponent<Animator>().enabled = true;
        CriticalDamageBool = true;
        SubCamGO.GetComponent<ColorCorrectionCurves>().enabled = true;
        // GetEnergy(200) is scaled by the opponent's own factor and clamped to its StartEnergy,
        // then its bar is drawn at full StartEnergy width using this fighter's bar height.
        OtherPlayerAnimC.GetComponent<HealthScript>().GetEnergy(200);
        OtherPlayerAnimC.GetComponent<HealthScript>().EnergyBar_Transform.sizeDelta = new Vector2(OtherPlayerAnimC.GetComponent<HealthScript>().StartEnergy * OtherPlayerAnimC.GetComponent<HealthScript>().EnergyPointMultiplicator, EnergyBar_Transform.sizeDelta.y); //Add Energy Critical Event

        if (!AIBool)
        {
            camScript.CamRotatePlayer1 = true;
        }
        if (AIBool)
        {
            camScript.CamRotatePlayer2 = true;
            gameObject.GetComponent<AIMovement>().StepCounter += 100;

        }

        // TiredFunc waits the same five seconds, so the attack lock and Injured state end together
        // with this window.
        StartCoroutine(TiredFunc(5, true));
        yield return new WaitForSeconds(5);
        // In the tutorial none of this is undone, so CriticalDamageBool, the body animator and the
        // camera flags stay set.
        if (!TutorialBool)
        {
            // Example: MaxStepsCounter 10 and a counter of 12 leave 6, which CriticalRegen then
            // keeps draining.
            CriticalCounter -= 6;
            CriticalDamageBool = false;
            CriticalInt = 0;
            BodyImage.GetComponent<Animator>().enabled = false;
            if (SubCamGO.GetComponent<ColorCorrectionCurves>().enabled == true)
            {
                SubCamGO.GetComponent<ColorCorrectionCurves>().enabled = false;

            }

            camScript.CamRotatePlayer1 = false;
            camScript.CamRotatePlayer2 = false;
        }
    }


    /// <summary>
    /// Decay tick from CrititcalRegen, skipped during a critical window. Tint example: counter 3 of
    /// 10 gives 0.3 and colour (1, 0.7, 0.7), turning whiter as the counter falls.
    /// </summary>
    void CriticalRegen()
    {
        if (!CriticalDamageBool)
        {
            CriticalCounter -= 1;
            if (CriticalCounter < 0)
            {
                CriticalCounter = 0;

            }

            // The 1f forces float division; integer division would give 0 until the counter
            // reached the maximum.
            ColorValue = 1f * CriticalCounter / MaxStepsCounter;
            BodyImage.color = new Color(1.0f, 1 - ColorValue, 1 - ColorValue, 1.0f);
        }
    }
    /// <summary>
    /// Same tint update without the decrement, called after each hit so the body image reacts at
    /// once rather than on the next tick.
    /// </summary>
    void ShowNewCriticalRegen()
    {
        if (!CriticalDamageBool)
        {

            if (CriticalCounter < 0)
            {
                CriticalCounter = 0;

            }

            ColorValue = 1f * CriticalCounter / MaxStepsCounter;
            BodyImage.color = new Color(1.0f, 1 - ColorValue, 1 - ColorValue, 1.0f);
        }
    }

    public void CrititcalDamage() //Event
    {

    }

    /// <summary>
    /// Adds EnergyLoose as given (negative drains), clamps to 0..StartEnergy and redraws bar and
    /// text immediately, unlike GetEnergy, which scales the amount, leaves the redraw to
    /// RegenEnergySmooth and pauses the regen timer.
    /// </summary>
    public void StromatchHit(float EnergyLoose)
    {
        energy = energy + EnergyLoose;
        if (energy <= 0)
        {
            energy = 0;
        }
        if (energy > StartEnergy)
        {
            energy = StartEnergy;
        }
        EnergyBar_Transform.sizeDelta = new Vector2(energy * EnergyPointMultiplicator, EnergyBar_Transform.sizeDelta.y);
        EnergyText.text = energy.ToString("0.");

    }


    /// <summary>
    /// Clears the KO parameter so the next knockout can set it again.
    /// </summary>
    public void ResetKO()
    {
        PlayerAnimator.SetInteger("KO", 0);
    }

    /// <summary>
    /// Maps an attack id to the animator value for its knockout reaction. Ids 1–12 are standing
    /// strikes (all kicks 7–12 give 1), 13–42 ground strikes, 70–72 ground hits, 100–116 takedowns.
    /// 200–203 write "Passiv" instead, and 500 sets "SubmissionInt" on both animators with
    /// different values. Ids not listed, such as 111 or 43–69, change nothing.
    /// </summary>
    public void CheckAttackKoInt(int AttackInt) 
    {
        switch (AttackInt)
        {
            case 1:
                PlayerAnimator.SetInteger("KO", 2);
                break;
            case 2:
                 PlayerAnimator.SetInteger("KO", 3);
                break;
            case 3:
                PlayerAnimator.SetInteger("KO", 5);
                break;
            case 4:
                PlayerAnimator.SetInteger("KO", 2);
                break;
            case 5:
                PlayerAnimator.SetInteger("KO", 4);
                break;
            case 6:
                PlayerAnimator.SetInteger("KO", 5);
                break;

  //KickKO Animations
            case 7:
                PlayerAnimator.SetInteger("KO", 1);
                break;
            case 8:
                PlayerAnimator.SetInteger("KO", 1);
                break;
            case 9:
                PlayerAnimator.SetInteger("KO", 1);
                break;
            case 10:
                PlayerAnimator.SetInteger("KO", 1);
                break;
            case 11:
                PlayerAnimator.SetInteger("KO", 1);
                break;
            case 12:
                PlayerAnimator.SetInteger("KO", 1);
                break;

  //Groundstriking AfterLandingInt
             case 13:
                PlayerAnimator.SetInteger("KO", 999);
                break;
 //Groundstriking KO Events       
            case 14:
                PlayerAnimator.SetInteger("KO", 1);
                break;
            case 15:
                PlayerAnimator.SetInteger("KO", 5);
                break;
            case 16:
                PlayerAnimator.SetInteger("KO", 1);
                break;
            case 17:
                PlayerAnimator.SetInteger("KO", 1);
                break;
            case 18:
                PlayerAnimator.SetInteger("KO", 21);
                break;
            case 19:
                PlayerAnimator.SetInteger("KO", 1);
                break;
            case 20:
                PlayerAnimator.SetInteger("KO", 4);
                break;
            case 21:
                PlayerAnimator.SetInteger("KO", 6);
                break;
            case 22:
                PlayerAnimator.SetInteger("KO", 5);
                break;
            case 23:
                PlayerAnimator.SetInteger("KO", 1);
                break;
            case 24:
                PlayerAnimator.SetInteger("KO", 1);
                break;
            case 25:
                PlayerAnimator.SetInteger("KO", 1);
                break;
            case 26:
                PlayerAnimator.SetInteger("KO", 6);
                break;
            case 27:
                PlayerAnimator.SetInteger("KO", 4);
                break;
            case 28:
                PlayerAnimator.SetInteger("KO", 6);
                break;
            case 29:
                PlayerAnimator.SetInteger("KO", 4);
                break;
            case 30:
                PlayerAnimator.SetInteger("KO", 4);
                break;
            case 31:
                PlayerAnimator.SetInteger("KO", 6);
                break;
            case 32:
                PlayerAnimator.SetInteger("KO", 6);
                break;
            case 33:
                PlayerAnimator.SetInteger("KO", 4);
                break;
            case 34:
                PlayerAnimator.SetInteger("KO", 4);
                break;
            case 35:
                PlayerAnimator.SetInteger("KO", 4);
                break;
            case 36:
                PlayerAnimator.SetInteger("KO", 999);
                break;
            case 37:
                PlayerAnimator.SetInteger("KO", 3);
                break;
            case 38:
                PlayerAnimator.SetInteger("KO", 4);
                break;
            case 39:
                PlayerAnimator.SetInteger("KO", 4);
                break;
            case 40:
                PlayerAnimator.SetInteger("KO", 1);
                break;
            case 41:
                PlayerAnimator.SetInteger("KO", 1);
                break;
            case 42:
                PlayerAnimator.SetInteger("KO", 4);
                break;

             



 //Ground Hit KO
            case 70:
                PlayerAnimator.SetInteger("KO", 5);
                break;
            case 71:
                PlayerAnimator.SetInteger("KO", 6);
                break;
            case 72:
                PlayerAnimator.SetInteger("KO", 5);
                break;

 //Takedowns KO Events

            case 100:
                PlayerAnimator.SetInteger("KO", 4);
                break;
            case 101:
                PlayerAnimator.SetInteger("KO", 3);
                break;
            case 102:
                PlayerAnimator.SetInteger("KO", 4);
                break;
            case 103:
                PlayerAnimator.SetInteger("KO", 5);
                break;
            case 104:
                PlayerAnimator.SetInteger("KO", 2);
                break;
            case 105:
                PlayerAnimator.SetInteger("KO", 5);
                break;
            case 106:
                PlayerAnimator.SetInteger("KO", 5);
                break;
            case 107:
                PlayerAnimator.SetInteger("KO", 5);
                break;
            case 108:
                PlayerAnimator.SetInteger("KO", 2);
                break;
            case 109:
                PlayerAnimator.SetInteger("KO", 5);
                break;
            case 110: //Double Leg Throw Critical KO
                PlayerAnimator.SetInteger("KO", 5);
                break;
            case 112: //Double Leg Throw Critical KO
                PlayerAnimator.SetInteger("KO", 5);
            break;
            case 113: //Double Leg Throw Critical KO
                PlayerAnimator.SetInteger("KO", 2);
            break;
            case 114: //Double Leg Throw Critical KO
                PlayerAnimator.SetInteger("KO", 3);
            break;
            case 115: //Double Leg Throw Critical KO
                PlayerAnimator.SetInteger("KO", 5);
            break;
             case 116: //Double Leg Throw Critical KO
                PlayerAnimator.SetInteger("KO", 3);
            break;


 //Ground TKO Event  IN GROUND MINIGAME
            case 200:
                PlayerAnimator.SetInteger("Passiv", 130);
            break;

            case 201:
                PlayerAnimator.SetInteger("Passiv", 131);
            break;

            case 202:
                PlayerAnimator.SetInteger("Passiv", 132);
            break;
            case 203:
                PlayerAnimator.SetInteger("Passiv", 132);
            break;


    //Submission KO
            case 500:
                PlayerAnimator.SetInteger("SubmissionInt", 500);
                OtherPlayerAnimC.SetInteger("SubmissionInt", 501);
            break;

            
        }
    }





    /// <summary>
    /// Punch, ground-punch, block and KO sounds share ThisAudioSource, so each call cuts off the
    /// clip before it; the particle sound has its own source and can overlap them.
    /// </summary>
    public void PlayPunchSound()
    {
        ThisAudioSource.clip = PunchSound;
        ThisAudioSource.Play();
    }


    public void PlayParticleSound()
    {

        ParticleSoundGO.clip = ParticleSound;
        ParticleSoundGO.Play();
    }

    public void PlayPunchSoundGround()
    {
        ThisAudioSource.clip = GroundPunchSound;
        ThisAudioSource.Play();
    }

    public void PlayBlockSound()
    {
        ThisAudioSource.clip = BlockSound;
        ThisAudioSource.Play();
    }

    public void KO_SoundF()
    {
        ThisAudioSource.clip = KO_SOund;
        ThisAudioSource.Play();
    }


    /// <summary>
    /// Clears ground special progress and hides all six ground buttons; the sprite counters and the
    /// ground bar width are left as they are.
    /// </summary>
    public void ResetGroundBtns() //Resets Ground Btns after Ending
    {
        SuperGroundAttacks = 0;
        SuperGroundBtnCounter = 0;
        SuperGroundBtn1.SetActive(false);
        SuperGroundBtn2.SetActive(false);
        SuperGroundBtn3.SetActive(false);
        SuperGroundBtn1_Passiv.SetActive(false);
        SuperGroundBtn2_Passiv.SetActive(false);
        SuperGroundBtn3_Passiv.SetActive(false);
    }

    /// <summary>
    /// Applies one ground hit. PassivInt 1–4 pick the hit reaction and KOInteger; 500 and 700 mark
    /// submission-style finishes; on the AI instance unblocked hits also fill the player's ground
    /// special buttons. Damage, the recovery pool, wounds, then knockout or block handling follow,
    /// and KOInteger must be set before the knockout check reads it.
    /// </summary>
    public void GetLifeGround(int PassivInt) //Attacks Hitting Ground first Time
    {
        // On the player's instance every ground hit raises the AI opponent's SpecialAttackPunches,
        // even when blocked or after the fight has ended.
        if (!AIBool)
        {
            OtherPlayerAnimC.GetComponent<AICombat>().SpecialAttackPunches += 1;
        }
        //Hard KOs during the Minigame
        if (PassivInt == 1)
        {
            // Values 1 and 2 are hard reactions; their KOInteger 200/201 map back to Passiv
            // 130/131 in CheckAttackKoInt. Both AIBool branches make the same camera calls.
            PlayerAnimator.SetInteger("Passiv", 130);
            KOInteger = 200;

            if (AIBool)
            {
                camScript.RandomCamMovementGround();
                camScript.AddExtraMovment();

            }
            else
            {
                camScript.RandomCamMovementGround();
                camScript.AddExtraMovment();
            }
        }
        if (PassivInt == 2)
        {
            PlayerAnimator.SetInteger("Passiv", 131);
            KOInteger = 201;

            if (AIBool)
            {
                camScript.RandomCamMovementGround();
                camScript.AddExtraMovment();


            }
            else
            {
                camScript.RandomCamMovementGround();
                camScript.AddExtraMovment();

            }
        }

        //No KO Minigame Events

        if (PassivInt == 3)

        {
            // Values 3 and 4 share a reaction but keep separate KOInteger values; they also enable
            // the 5% life floor below.
            PlayerAnimator.SetInteger("Passiv", 132);

            KOInteger = 202;

        }

        if (PassivInt == 4)
        {
            PlayerAnimator.SetInteger("Passiv", 132);

            KOInteger = 203;
        }
  
        if (!DontCalcITonEndBool)
        {
            if (AIBool)
            {
                // Only the AI instance builds ground specials, only on unblocked hits, and hits
                // taken while either CornerMiniGame damage flag is set add nothing.
                if (PlayerAnimator.GetBool("BlockUp") == false)
                
                {

                    if (GetComponent<Tackle>().CornerMiniGame.GetComponent<CornerMiniGame>().Player1_DMG_MiniGame || GetComponent<Tackle>().CornerMiniGame.GetComponent<CornerMiniGame>().Player2_DMG_MiniGame)
                    {
                        //Nothing Should Happen here!
                    }
                    else
                    {

                        // Example: GroundPunchIntervall2 4 fills a slot on every fourth counted
                        // hit, in the order 1, 2, 3, then 1 again; only slot 3 resets
                        // SuperGroundBtnCounter.
                        SuperGroundAttacks += 1;
                        if (SuperGroundAttacks >= GroundPunchIntervall2)
                        {
                            SuperGroundBtnCounter += 1;
                            if (SuperGroundBtnCounter == 1)
                            {
                                if (!GetComponent<Tackle>().Player1_LAY_On_Ground_Bool)
                                {
                                    // If slot 1 is still lit when its turn comes round, the
                                    // opponent's SuperPunchAvaibleCounter is raised before the
                                    // button is refreshed with the next elbow sprite.
                                    if (SuperGroundBtn1.activeSelf)
                                    {
                                        Other_Inputscript.SuperPunchAvaibleCounter += 1;
                                    }
                                    PlayParticleSound();
                                    if (Elbow_Images_Counter > Elbow_Images.Count-1)
                                    {
                                        Elbow_Images_Counter = 0;
                                    }
                                    SuperGroundBtn1.SetActive(true);
                                    SuperGroundBtn1.GetComponent<Image>().sprite =Elbow_Images[Elbow_Images_Counter];
                                    Elbow_Images_Counter += 1;
                                }
                                else
                                {
                                    // While Player1_LAY_On_Ground_Bool is set the passive buttons
                                    // are used instead, with no sprite change.
                                    if (SuperGroundBtn1_Passiv.activeSelf)
                                    {
                                        Other_Inputscript.SuperPunchAvaibleCounter += 1;
                                    }
                                    PlayParticleSound();
                                    SuperGroundBtn1_Passiv.SetActive(true);
                                }
                            }


                            if (SuperGroundBtnCounter == 2)
                            {
                                if (!GetComponent<Tackle>().Player1_LAY_On_Ground_Bool)
                                {

                                    // Slot 2 feeds SuperKicksAvaibleCounter the same way, with
                                    // hammer sprites.
                                    if (SuperGroundBtn2.activeSelf)
                                    {
                                        Other_Inputscript.SuperKicksAvaibleCounter += 1;
                                    }
                                    PlayParticleSound();
                                    if (Hammer_Images_Counter > Hammer_Images.Count-1)
                                    {
                                        Hammer_Images_Counter = 0;
                                    }
                                    SuperGroundBtn2.SetActive(true);
                                    SuperGroundBtn2.GetComponent<Image>().sprite = Hammer_Images[Hammer_Images_Counter];
                                    Hammer_Images_Counter += 1;
                                }
                                else
                                {

                                    if (SuperGroundBtn2_Passiv.activeSelf)
                                    {
                                        Other_Inputscript.SuperKicksAvaibleCounter += 1;
                                    }
                                    PlayParticleSound();
                                    SuperGroundBtn2_Passiv.SetActive(true);
                                }
                            }




                            if (SuperGroundBtnCounter == 3)
                            {
                                if (!GetComponent<Tackle>().Player1_LAY_On_Ground_Bool)
                                {
                                    // Slot 3 has no already-lit bonus; it shows the next
                                    // submission sprite and restarts the slot cycle.
                                    SuperGroundBtn3.SetActive(true);
                                    if (SubmissionImage_Counter > SubmissionImage.Count-1)
                                    {
                                        SubmissionImage_Counter = 0;
                                    }
                                    SuperGroundBtn3.GetComponent<Image>().sprite = SubmissionImage[SubmissionImage_Counter];
                                    SubmissionImage_Counter += 1;
                                    SuperGroundBtnCounter = 0;
                                    PlayParticleSound();
                                }
                                else
                                {
                                    PlayParticleSound();
                                    SuperGroundBtn3_Passiv.SetActive(true);
                                    SuperGroundBtnCounter = 0;
                                }

                            }
                            SuperGroundAttacks = 0;
                        }


                        // Bar width grows per counted hit and drops to zero when a slot fills: a
                        // 200 px bar with interval 4 moves in 50 px steps.
                        var tmp_GroundBarImage = GroundBarImage.GetComponent(typeof(RectTransform)) as RectTransform;
                        tmp_GroundBarImage.sizeDelta = new Vector2(SuperGroundAttacks * GroundBarMultiplicator, tmp_GroundBarImage.sizeDelta.y);
                    }

                }


            }



            // Every ground hit, blocked or not, restarts the two-second delay before recovery.
            PauseRegen();

            if (LifeFloat < -1700)
            {
                LifeFloat = -1700;
            }


            // Example: LifeFloat -100 and DefenceValue 1 take 103 life; the constant 3 applies
            // even when LifeFloat is 0.
            life = life +  LifeFloat * DefenceValue -(3);



            if (DoNot_KO_HIM_Now == true)
            {
                if (life <= 0)
                {
                    DoNot_KO_HIM_Now = false;
                    life = 10;
                }
            }

            if (!TutorialBool)
            {
                // 65% of the loss becomes recoverable: the 103 above adds 66.95 to the pool,
                // capped below at half of StartLife.
                RecorveryDamage += (LifeFloat * DefenceValue -(3)) * - 0.65f;
            }

            //Special Event During Ground Minigame
            if ((!GetComponent<Tackle>().Player1_LAY_On_Ground_Bool) && (life < StartLife*0.05f) && !AIBool && PassivInt >= 3 && PassivInt <= 4)
            {
                // During ground minigame hits 3 and 4, life is pinned at 5% of StartLife (40 for
                // 800) and the opponent is made to leave the ground. The first rule covers the
                // player instance when not lying down; the second covers either instance lying
                // down.
                life = StartLife * 0.05f;
                OtherPlayerAnimC.GetComponent<Tackle>().GetOutOfGround_FromTop();
            }
            //Special Event During Ground Minigame
            if ((GetComponent<Tackle>().Player1_LAY_On_Ground_Bool) && (life < StartLife * 0.05f) && PassivInt >= 3 && PassivInt <= 4)
            {
                life = StartLife * 0.05f;
                OtherPlayerAnimC.GetComponent<Tackle>().GetOutOfGround_FromTop();
            }

            //Limit Of Recovery Health
            if (!TutorialBool)
            {

                // Example: StartLife 800 caps the pool at 400.
                if (RecorveryDamage > 0.5f * StartLife)
                {
                    RecorveryDamage = 0.5f * StartLife;
                }
            }

            // The background bar shows life plus the pool, so the gap between it and LifeBar is
            // what recovery can still restore.
            HealthBGBorder.sizeDelta = new Vector2((life + RecorveryDamage) * LifePointMultiplicator, HealthBGBorder.sizeDelta.y);




            // Thresholds step by 19.5%: below 80.5%, 61%, 41.5%, 22% and 2.5% of StartLife. One
            // large hit can cross several; they fire in order and the deepest overlay is the one
            // left on the material.
            if (life < (StartLife - (StartLife * 0.195f * 1)))
            {
                if (OnceCutBool[0] == false)
                {
                    PlayerMeshM.materials[0].SetTexture("_Overlay", CutsTexture[0]);
                    OnceCutBool[0] = true;
                    cheeringAudio.SucessSound();
                }
            }
            if (life < (StartLife - (StartLife * 0.195f * 2)))
            {
                if (OnceCutBool[1] == false)
                {
                    PlayerMeshM.materials[0].SetTexture("_Overlay", CutsTexture[1]);
                    cheeringAudio.SucessSound();
                    OnceCutBool[1] = true;
                }
            }
            if (life < (StartLife - (StartLife * 0.195f * 3)))
            {
                if (OnceCutBool[2] == false)
                {
                    PlayerMeshM.materials[0].SetTexture("_Overlay", CutsTexture[2]);
                    cheeringAudio.SucessSound();
                    OnceCutBool[2] = true;
                }
            }
            if (life < (StartLife - (StartLife * 0.195f * 4)))
            {
                if (OnceCutBool[3] == false)
                {
                    PlayerMeshM.materials[0].SetTexture("_Overlay", CutsTexture[3]);
                    cheeringAudio.SucessSound();
                    OnceCutBool[3] = true;
                }
            }
            if (life < (StartLife - (StartLife * 0.195f * 5)))
            {
                if (OnceCutBool[4] == false)
                {
                    PlayerMeshM.materials[0].SetTexture("_Overlay", CutsTexture[4]);
                    cheeringAudio.SucessSound();
                    OnceCutBool[4] = true;
                }
            }





            // PassivInt 700 plays the ground punch sound even when the hit is blocked.
            if (PassivInt == 700)
            {
                PlayPunchSoundGround();
            }
            if (PlayerAnimator.GetBool("BlockUp") == false)
            {
                if (!MiniGameBarBorderGO.activeSelf)
                {
                    PlayPunchSoundGround();
                }


                // Ground knockout: clears both GroundInt values, picks the finishing animation,
                // leaves ground mode, records the win type on EndingS and shuts down control
                // before starting the end scene.
                if (life <= 0) //Call Ground KO
                {

                    PlayerAnimator.SetInteger("GroundInt", 0);
                    OtherPlayerAnimC.SetInteger("GroundInt", 0);

                    // 500 and 700 finish through "SubmissionInt"; 500 also sets KOInteger 501 for
                    // StartEndScene, while 700 keeps the current KOInteger. Any other value
                    // replays the stored KOInteger through CheckAttackKoInt.
                    if (PassivInt == 500)
                    {
                        PlayerAnimator.SetInteger("SubmissionInt", 501);
                        OtherPlayerAnimC.SetInteger("SubmissionInt", 501);
                        KOInteger = 501;
                    }
                    else if (PassivInt != 700) //Else call KOInt from hit and from function CheckAttackKOInt
                    {
                        CheckAttackKoInt(KOInteger);
                    }

                    if (PassivInt == 700)
                    {
                        PlayerAnimator.SetInteger("SubmissionInt", 501);
                        OtherPlayerAnimC.SetInteger("SubmissionInt", 501);
                    }






                    // DeactivateGround is always called on the player's Tackle, whichever fighter
                    // was finished.
                    if (AIBool)
                    {
                        OtherPlayerAnimC.gameObject.GetComponent<Tackle>().DeactivateGround();
                    }

                    if (!AIBool)
                    {
                        GetComponent<Tackle>().DeactivateGround();
                    }

                    GetComponent<Tackle>().GroundBarGO.SetActive(false);


                    // PassivInt 1 or 2 ends as a TKO and anything else as a submission, unless
                    // this fighter's layer 5 is in "ClinchIdleDefnder", which turns it into a KO.
                    if (PassivInt == 1 || PassivInt == 2)
                    {
                        EndingS.TKO_Bool = true;
                    }
                    else
                    {
                        EndingS.WinnerBySubmission = true;
                    }



                    if (GetComponent<Animator>().GetCurrentAnimatorStateInfo(5).IsName("ClinchIdleDefnder"))
                    {
                        EndingS.WinnerBySubmission = false;
                        EndingS.KO_Bool = true;

                    }

                    



                    // Freezes the fight: life pinned at 0, critical counters cleared, controller,
                    // touch, input and look-at disabled, and the AI fighter's movement and combat
                    // scripts turned off.
                    EndingS.EndingOnGroundBool = true;
                    life = 0;
                    CriticalInt = 0;
                    CriticalCounter = 0;
                    Controller_Script.enabled = false;
                    StartScriptS.gameObject.GetComponent<TouchScript>().enabled = false;
                    StartScriptS.DisableInputScript();
                    PlayerAnimator.gameObject.GetComponent<LookAtScript>().enabled = false;
                    OtherPlayerAnimC.gameObject.GetComponent<LookAtScript>().enabled = false;

                    if (AIBool)
                    {

                        PlayerAnimator.gameObject.GetComponent<AIMovement>().enabled = false;
                        PlayerAnimator.gameObject.GetComponent<AICombat>().enabled = false;

                    }
                    else
                    {

                        OtherPlayerAnimC.gameObject.GetComponent<AIMovement>().enabled = false;
                        OtherPlayerAnimC.gameObject.GetComponent<AICombat>().enabled = false;
                    }


                    // Only the player-1 win flag is set here; when the player instance falls it is
                    // left unchanged.
                    if (AIBool)
                    {
                        EndingS.Player1WinsBool = true;

                    }

                   

                    EndingS.StartEndScene(KOInteger);
                    TimerGO.SetActive(false);
                    // From here on, further hits skip all damage.
                    DontCalcITonEndBool = true;


                }




                // Healing values can't push life past StartLife; bar and text update only on
                // unblocked hits.
                if (life > StartLife)
                {
                    life = StartLife;
                }

                My_LifeBar_Rect.sizeDelta = new Vector2(life * LifePointMultiplicator, My_LifeBar_Rect.sizeDelta.y);
                LifeText.text = life.ToString("0.");
            }
            else
            {
                // Blocked ground hits have already cost life above. Every second block drops the
                // guard, and the block sound is muted while the minigame bar is shown.
                if (!MiniGameBarBorderGO.activeSelf)
                {
                    PlayBlockSound();

                }
                BlockCounter += 1;
                if (BlockCounter >= 2)
                {
                    BlockCounter = 0;
                    PlayerAnimator.SetBool("BlockUp", false);


                    if (AIBool)
                    {
                        gameObject.GetComponent<AICombat>().BlockingBool = false;
                    }



                }
            }
        }
    }

    /// <summary>
    /// Applies one standing hit after callers set LifeFloat, KOInt and KOInteger. In order: kick
    /// bookkeeping, punch sound, super button fill on the AI instance, damage and recovery pool,
    /// wounds, critical build-up, then statistics and the knockout check; blocked hits go to block
    /// handling instead. After the fight has ended only the KO sound and animation replay.
    /// </summary>
    public void GetLife2() //Base Attack Event
    {
        MultiHitCounter++;
        // Example: kicks with KOInt 13 then 20 cheer on the second; a punch between them resets
        // the count.
        if (KOInt > 12)
        {
            HardKickCounter++;
            AddSomeSmalExtraStartDMG = 5;
			camScript.StartSingleShake();
        }
        else
        {
            AddSomeSmalExtraStartDMG = 15;
            HardKickCounter = 0;
        }
        if (HardKickCounter >= 2)
        {
            cheeringAudio.SucessSound();
            HardKickCounter = 0;
        }
        PlayPunchSound();
        if (!DontCalcITonEndBool)
        {
            if (PlayerAnimator.GetBool("BlockUp") == false)
            {

                // On the AI instance outside the tutorial each unblocked hit moves the player's
                // super meter; reaching SuperPunchIntervall fills the next of three buttons.
                if (AIBool)
                {
    
                    if (!TutorialBool)
                    {
                        SuperPunchHits += 1;
                        if (SuperPunchHits >= SuperPunchIntervall)
                        {
                            SuperPunchBtnCounter += 1;
                            // Wrap check before the read; the list must hold at least one entry.
                            if (SpecialGenerationCounter > SpecialGenerationList.Count - 1)
                            {
                                SpecialGenerationCounter = 0;
                            }
                            // The type picks the sprite and SuperBtn1Int on the opponent's
                            // InputScript: P=1, K=2, G=3, CD=4, CK=5. P and K also record the
                            // sprite index and release the button from GroundBtnGO1; G, CD and CK
                            // register it as GroundBtnGO1 on both Controller_Script and
                            // Other_Inputscript. An unmatched string keeps the old sprite and
                            // SuperBtn1Int.
                            if (SuperPunchBtnCounter == 1)
                            {
                                SuperPunchBtn1.SetActive(true);
                                PlayParticleSound();


                                if (SpecialGenerationList[SpecialGenerationCounter] == "P")
                                {
                                    if (PunchImage_Counter > PunchImage.Count-1)
                                    {
                                        PunchImage_Counter = 0;
                                    }
                                    SuperPunchBtn1.GetComponent<Image>().sprite = PunchImage[PunchImage_Counter];
                                    Other_Inputscript.Punch_ID1 = PunchImage_Counter;

                                    PunchImage_Counter += 1;

                                   Other_Inputscript.SuperBtn1Int = 1;

                                    if (Other_Inputscript.GroundBtnGO1 == SuperPunchBtn1)
                                    {
                                        Controller_Script.GroundBtnGO1 = null;
                                        Other_Inputscript.GroundBtnGO1 = null;
                                    }
                                }

                                if (SpecialGenerationList[SpecialGenerationCounter] == "K")
                                {
                                    if (KickImage_Counter > KickImage.Count-1)
                                    {
                                        KickImage_Counter = 0;
                                    }
                                    SuperPunchBtn1.GetComponent<Image>().sprite = KickImage[KickImage_Counter];
                                    Other_Inputscript.Kick_ID1 = KickImage_Counter;
                                    Other_Inputscript.SuperBtn1Int = 2;
                                    if (Other_Inputscript.GroundBtnGO1 == SuperPunchBtn1)
                                    {
                                        Controller_Script.GroundBtnGO1 = null;
                                        Other_Inputscript.GroundBtnGO1 = null;
                                    }
                                    KickImage_Counter += 1;
                                }
                                if (SpecialGenerationList[SpecialGenerationCounter] == "G")
                                {
                                    if (GroundImage_Counter > GroundImage.Count-1)
                                    {
                                        GroundImage_Counter = 0;
                                    }
                                    SuperPunchBtn1.GetComponent<Image>().sprite = GroundImage[GroundImage_Counter];
                                    GroundImage_Counter += 1;
                                    Other_Inputscript.SuperBtn1Int = 3;
                                    Controller_Script.GroundBtnGO1 = SuperPunchBtn1;
                                    Other_Inputscript.GroundBtnGO1 = SuperPunchBtn1;


                                }
                                if (SpecialGenerationList[SpecialGenerationCounter] == "CD") //Clinch Duck Under
                                {
                                    SuperPunchBtn1.GetComponent<Image>().sprite = ClinchImage;
                                    Other_Inputscript.SuperBtn1Int = 4;
                                    Controller_Script.GroundBtnGO1 = SuperPunchBtn1;
                                    Other_Inputscript.GroundBtnGO1 = SuperPunchBtn1;
                                }


                                if (SpecialGenerationList[SpecialGenerationCounter] == "CK") //Clinch Knee
                                {
                                    SuperPunchBtn1.GetComponent<Image>().sprite = Clinch_Knee_Image;
                                    Other_Inputscript.SuperBtn1Int = 5;
                                    Controller_Script.GroundBtnGO1 = SuperPunchBtn1;
                                    Other_Inputscript.GroundBtnGO1 = SuperPunchBtn1;
                                }











                            }


                            // Slot 2 follows the same rules with the ...2 fields.
                            if (SuperPunchBtnCounter == 2)
                            {
                                SuperPunchBtn2.SetActive(true);
                                PlayParticleSound();

                                if (SpecialGenerationList[SpecialGenerationCounter] == "P")
                                {
                                    if (PunchImage_Counter > PunchImage.Count-1)
                                    {
                                        PunchImage_Counter = 0;
                                    }
                                    Other_Inputscript.Punch_ID2 = PunchImage_Counter;
                                    SuperPunchBtn2.GetComponent<Image>().sprite = PunchImage[PunchImage_Counter];
                                    PunchImage_Counter += 1;
                                    Other_Inputscript.SuperBtn2Int = 1;

                                    if (Other_Inputscript.GroundBtnGO2 == SuperPunchBtn2)
                                    {
                                        Controller_Script.GroundBtnGO2 = null;
                                        Other_Inputscript.GroundBtnGO2 = null;
                                    }
                                }

                                if (SpecialGenerationList[SpecialGenerationCounter] == "K")
                                {
                                    if (KickImage_Counter > KickImage.Count-1)
                                    {
                                        KickImage_Counter = 0;
                                    }
                                    SuperPunchBtn2.GetComponent<Image>().sprite = KickImage[KickImage_Counter];
                                    Other_Inputscript.Kick_ID2 = KickImage_Counter;
                                    KickImage_Counter += 1;
                                    Other_Inputscript.SuperBtn2Int = 2;
                                    if (Other_Inputscript.GroundBtnGO2 == SuperPunchBtn2)
                                    {
                                        Controller_Script.GroundBtnGO2 = null;
                                        Other_Inputscript.GroundBtnGO2 = null;
                                    }
                                }

                                if (SpecialGenerationList[SpecialGenerationCounter] == "G")
                                {
                                    if (GroundImage_Counter > GroundImage.Count-1)
                                    {
                                        GroundImage_Counter = 0;
                                    }
                                    SuperPunchBtn2.GetComponent<Image>().sprite = GroundImage[GroundImage_Counter];
                                    GroundImage_Counter += 1;
                                    Other_Inputscript.SuperBtn2Int = 3;
                                    Controller_Script.GroundBtnGO2 = SuperPunchBtn2;
                                    Other_Inputscript.GroundBtnGO2 = SuperPunchBtn2;
                                }

                                if (SpecialGenerationList[SpecialGenerationCounter] == "CD") //Clinch Duck Under
                                {
                                    SuperPunchBtn2.GetComponent<Image>().sprite = ClinchImage;
                                    Other_Inputscript.SuperBtn2Int = 4;
                                    Controller_Script.GroundBtnGO2 = SuperPunchBtn2;
                                    Other_Inputscript.GroundBtnGO2 = SuperPunchBtn2;
                                }


                                if (SpecialGenerationList[SpecialGenerationCounter] == "CK") //Clinch Knee
                                {
                                    Other_Inputscript.SuperBtn2Int = 5;
                                    SuperPunchBtn2.GetComponent<Image>().sprite = Clinch_Knee_Image;
                                    Controller_Script.GroundBtnGO2 = SuperPunchBtn2;
                                    Other_Inputscript.GroundBtnGO2 = SuperPunchBtn2;
                                }

                            }

                            // Slot 3 follows the same rules with the ...3 fields.
                            if (SuperPunchBtnCounter == 3)
                            {
                                SuperPunchBtn3.SetActive(true);
                                PlayParticleSound();

                                if (SpecialGenerationList[SpecialGenerationCounter] == "P")
                                {
                                    if (PunchImage_Counter > PunchImage.Count-1)
                                    {
                                        PunchImage_Counter = 0;
                                    }
                                    Other_Inputscript.Punch_ID3 = PunchImage_Counter;
                                    SuperPunchBtn3.GetComponent<Image>().sprite = PunchImage[PunchImage_Counter];
                                    PunchImage_Counter += 1;
                                        Other_Inputscript.SuperBtn3Int = 1;

                                    if (Other_Inputscript.GroundBtnGO3 == SuperPunchBtn3)
                                    {
                                        Controller_Script.GroundBtnGO3 = null;
                                        Other_Inputscript.GroundBtnGO3 = null;
                                    }
                                }

                                if (SpecialGenerationList[SpecialGenerationCounter] == "K")
                                {
                                    if (KickImage_Counter > KickImage.Count-1)
                                    {
                                        KickImage_Counter = 0;
                                    }
                                    SuperPunchBtn3.GetComponent<Image>().sprite = KickImage[KickImage_Counter];
                                    Other_Inputscript.Kick_ID3 = KickImage_Counter;
                                    Other_Inputscript.SuperBtn3Int = 2;
                                    KickImage_Counter += 1;
                                    if (Other_Inputscript.GroundBtnGO3 == SuperPunchBtn3)
                                    {
                                        Controller_Script.GroundBtnGO3 = null;
                                        Other_Inputscript.GroundBtnGO3 = null;
                                    }
                                }
                                if (SpecialGenerationList[SpecialGenerationCounter] == "G")
                                {
                                    if (GroundImage_Counter > GroundImage.Count-1)
                                    {
                                        GroundImage_Counter = 0;
                                    }
                                    SuperPunchBtn3.GetComponent<Image>().sprite = GroundImage[GroundImage_Counter];
                                    GroundImage_Counter += 1;
                                    Other_Inputscript.SuperBtn3Int = 3;
                                     Controller_Script.GroundBtnGO3 = SuperPunchBtn3;
                                    Other_Inputscript.GroundBtnGO3 = SuperPunchBtn3;
                                }

                                if (SpecialGenerationList[SpecialGenerationCounter] == "CD") //Clinch Duck Under
                                {
                                    SuperPunchBtn3.GetComponent<Image>().sprite = ClinchImage;
                                    Other_Inputscript.SuperBtn3Int = 4;
                                    Controller_Script.GroundBtnGO3 = SuperPunchBtn3;
                                    Other_Inputscript.GroundBtnGO3 = SuperPunchBtn3;
                                }


                                if (SpecialGenerationList[SpecialGenerationCounter] == "CK") //Clinch Knee
                                {
                                    SuperPunchBtn3.GetComponent<Image>().sprite = Clinch_Knee_Image;
                                    Other_Inputscript.SuperBtn3Int = 5;
                                    Controller_Script.GroundBtnGO3 = SuperPunchBtn3;
                                    Other_Inputscript.GroundBtnGO3 = SuperPunchBtn3;
                                }

                            }


                            // After slot 3 the cycle returns to slot 1, so the next fill
                            // overwrites slot 1 even if it is still shown.
                            if (SuperPunchBtnCounter >= 3)
                            {
                                SuperPunchBtnCounter = 0;
                            }


                            // Example: list P, K, G with interval 5: hits 5, 10 and 15 fill slots
                            // 1–3 with punch, kick and ground, and hit 20 refills slot 1 with a
                            // punch.
                            SpecialGenerationCounter++;
                            SuperPunchHits = 0;
                        }
                        // Width is hits since the last fill times pixels per hit, back to zero
                        // right after a fill.
                        var tmpKickBarOtherPlayer = KickBarOtherPlayer.GetComponent(typeof(RectTransform)) as RectTransform;
                        tmpKickBarOtherPlayer.sizeDelta = new Vector2(SuperPunchHits * SuperBarMultiplicator, tmpKickBarOtherPlayer.sizeDelta.y);
                    }

                }




                // Only unblocked standing hits restart the recovery delay.
                PauseRegen();

                if (LifeFloat < -1700)
                {
                    LifeFloat = -1700;
                }


                // Example: LifeFloat -100, DefenceValue 1, a punch: 110 + 15 = 125 life lost.
                life = life + LifeFloat * 1.1f*DefenceValue - AddSomeSmalExtraStartDMG;


                if (!TutorialBool)
                {
                // The pool gets 40% of the loss without the 1.1 factor: (-100 - 15) × -0.4 = 46,
                // capped at 15% of StartLife (120 for 800).
                RecorveryDamage += (LifeFloat * DefenceValue - AddSomeSmalExtraStartDMG) * -0.4f;
                 }

                if (!TutorialBool)
                {
                    if (RecorveryDamage > 0.15f * StartLife)
                    {
                        RecorveryDamage = 0.15f * StartLife;
                    }
                }

               



                HealthBGBorder.sizeDelta = new Vector2((life + RecorveryDamage) * LifePointMultiplicator, HealthBGBorder.sizeDelta.y);

                DamageInterruptBool = true;

                // Same thresholds as the ground path; each new wound here also shakes the camera.
                if (life < (StartLife - (StartLife * 0.195f * 1)))
                {
                    if (OnceCutBool[0] == false)
                    {
                        PlayerMeshM.materials[0].SetTexture("_Overlay", CutsTexture[0]);
                        cheeringAudio.SucessSound();
                        OnceCutBool[0] = true;
						camScript.StartSingleShake();
                    }
                }
                if (life < (StartLife - (StartLife * 0.195f * 2)))
                {
                    if (OnceCutBool[1] == false)
                    {
                        PlayerMeshM.materials[0].SetTexture("_Overlay", CutsTexture[1]);
                        cheeringAudio.SucessSound();
                        OnceCutBool[1] = true;
						camScript.StartSingleShake();
                    }
                }
                if (life < (StartLife - (StartLife * 0.195f * 3)))
                {
                    if (OnceCutBool[2] == false)
                    {
                        PlayerMeshM.materials[0].SetTexture("_Overlay", CutsTexture[2]);
                        cheeringAudio.SucessSound();
                        OnceCutBool[2] = true;
						camScript.StartSingleShake();
                    }
                }
                if (life < (StartLife - (StartLife * 0.195f * 4)))
                {
                    if (OnceCutBool[3] == false)
                    {
                        PlayerMeshM.materials[0].SetTexture("_Overlay", CutsTexture[3]);
                        cheeringAudio.SucessSound();
                        OnceCutBool[3] = true;
						camScript.StartSingleShake();
                    }
                }
                if (life < (StartLife - (StartLife * 0.195f * 5)))
                {
                    if (OnceCutBool[4] == false)
                    {
                        PlayerMeshM.materials[0].SetTexture("_Overlay", CutsTexture[4]);
                        cheeringAudio.SucessSound();
                        OnceCutBool[4] = true;
						camScript.StartSingleShake();
                    }
                }


                // Skipped while TutorialBool_Critical is set. If the opponent's layer 5 is in "New
                // State" the hit adds 1; otherwise it adds 4 on the AI instance or 3 on the
                // player's and shows drops. During a critical window CriticalInt rises instead.
                if (TutorialBool_Critical == false)
                {
                    if (OtherPlayerAnimC.GetCurrentAnimatorStateInfo(5).IsName("New State"))
                    {
                        if (CriticalDamageBool == false)
                        {
                            CriticalCounter += 1;
                        }
                        else
                        {
                            CriticalInt += 1;
                        }
                    }
                    else
                    {
                        // Water drops before the first wound, blood afterwards.
                        if (OnceCutBool[0] == false)
                        {
                            WaterDropsAnimC.gameObject.SetActive(true);
                            WaterDropsAnimC.Play("Drops");
                        }
                        else
                        {
                            BloodDropsAnimC.gameObject.SetActive(true);
                            BloodDropsAnimC.Play("Drops");
                        }

                        if (CriticalDamageBool == false)
                        {
                            if (AIBool)
                            {
                                CriticalCounter += 4;
                            }
                            else
                            {
                                CriticalCounter += 3;
                            }


                        }
                        else
                        {
                            CriticalInt += 3;
                        }
                    }
                }



                // Redraws the tint now rather than waiting for the next decay tick.
                ShowNewCriticalRegen();
            }

            // Statistics are credited to the attacker's InputScript; KOInt above 12 counts as a
            // kick.
            if (PlayerAnimator.GetBool("BlockUp") == false)
            {
                Other_Inputscript.RoundHits++; //For Statistics
                if (KOInt <= 12)
                {
                    Other_Inputscript.TotalPunches += 1; //For Statistics
                }
                else
                {
                    Other_Inputscript.TotalKicks += 1; //For Statistics
                }

                // The window starts once the counter exceeds the threshold, e.g. 11 with
                // MaxStepsCounter 10, and cannot restart while one is running.
                if (CriticalCounter > MaxStepsCounter)
                {
                    if (CriticalDamageBool == false)
                    {
                        StartCoroutine(BodyHurtedAlot());
                    }
                }

                // Knockout comes from life reaching 0 or from the seventh CriticalInt hit inside a
                // critical window.
                if (life <= 0 || (CriticalDamageBool == true && (CriticalInt >= 7)))
                {
                    life = 0;
                    // Whichever fighter is the AI has its movement reset and its attacks stopped.
                    if (AIBool)
                    {
                        gameObject.GetComponent<AIMovement>().ResetMovement();
                        gameObject.GetComponent<AICombat>().NoAttacksAIBool2 = true;
                    }
                    else
                    {
                         OtherPlayerAnimC.GetComponent<AIMovement>().ResetMovement();
                        OtherPlayerAnimC.GetComponent<AICombat>().NoAttacksAIBool2 = true;
                    }




                    GetComponent<Animator>().SetInteger("Attack", 0);
                    OtherPlayerAnimC.GetComponent<Animator>().SetInteger("Attack", 0);
                    StartCoroutine(delayCelebration());
                    EndingS.KO_Bool = true;
                    CriticalInt = 0;
                    CriticalCounter = 0;

                    if (TutorialBool)
                    {
                        Tutorial_GO.GetComponent<TutorialScript>().CriticalEventEnd();
                    }

                    // The animation uses KOInteger while the end scene below receives KOInt.
                    CheckAttackKoInt(KOInteger);

                    Controller_Script.enabled = false;
                    StartScriptS.gameObject.GetComponent<TouchScript>().enabled = false;
                    // In the tutorial input stays enabled and no end scene starts;
                    // CriticalEventEnd notifies the tutorial instead.
                    if (!TutorialBool)
                    {
                        StartScriptS.DisableInputScript();
                    }
                    PlayerAnimator.gameObject.GetComponent<LookAtScript>().enabled = false;
                    OtherPlayerAnimC.gameObject.GetComponent<LookAtScript>().enabled = false;

                    if (AIBool)
                    {

                        PlayerAnimator.gameObject.GetComponent<AIMovement>().enabled = false;
                    }
                    else
                    {

                        OtherPlayerAnimC.gameObject.GetComponent<AIMovement>().enabled = false;
                    }


                    if (AIBool == true)
                    {
                        EndingS.Player1WinsBool = true;
                    }


                    if (!TutorialBool)
                    {
                        EndingS.StartEndScene(KOInt);
                    }
                    TimerGO.SetActive(false);
                    DontCalcITonEndBool = true;

                }

				if (life > StartLife) {
					life = StartLife;
				}

                My_LifeBar_Rect.sizeDelta = new Vector2(life * LifePointMultiplicator, My_LifeBar_Rect.sizeDelta.y);
                LifeText.text = life.ToString("0.");
                

            }
            else
            {
                // Blocked hit: recorded on this fighter's InputScript; every second block sets
                // BlockBreaker and drops the guard, and on the AI instance also resets its block
                // timer.
                this_InpustScript.TotalBlocks++; //For Statistics
                PlayBlockSound();

                BlockCounter += 1;
                if (BlockCounter >= 2)
                {
                    BlockCounter = 0;
                    PlayerAnimator.SetBool("BlockBreaker", true);

                    PlayerAnimator.SetBool("BlockUp", false);


                    if (AIBool)
                    {
                        gameObject.GetComponent<AICombat>().BlockingBool = false;
                        gameObject.GetComponent<AICombat>().BlockTimer = 0;
                    }

                }


                if (CountBlocking_Tutorial)
                {
                    Tutorial_GO.GetComponent<TutorialScript>().RecievesBlocks();
                }
            }




        }
        else
        {

            // After the end, further hits still replay the KO sound and reaction.
            KO_SoundF();
            CheckAttackKoInt(KOInteger);
        }



    }







    /// <summary>
    /// The short delay lets the knockout reaction start before the opponent celebrates.
    /// </summary>
    IEnumerator delayCelebration()
    {
        yield return new WaitForSeconds(0.35f);
        OtherPlayerAnimC.GetComponent<Animator>().SetTrigger("CelebrationPunch");
    }

    /// <summary>
    /// Applies LifeFloat with DefenceValue but without the flat extra or any floor at 0, capped at
    /// StartLife; the tutorial regen calls it with +300.
    /// </summary>
    public void UpdateLife() //Only For Energy Hit Update
    {
        life = life + LifeFloat * DefenceValue;

        if (life > StartLife)
        {
            life = StartLife;
        }
        My_LifeBar_Rect.sizeDelta = new Vector2(life * LifePointMultiplicator, My_LifeBar_Rect.sizeDelta.y);
        LifeText.text = life.ToString("0.");
    }



  /// <summary>
  /// Scales the change by 1.9 on the player instance or 1.5 on the AI's: -10 becomes -19 or -15,
  /// then clamps to 0..StartEnergy. The bar is redrawn on the next RegenEnergySmooth, and
  /// StopEnergyRegenBool starts the FixedUpdate timer.
  /// </summary>
  public void GetEnergy(float EnergyLoose) //Get Energy Event By Punches
    {
        if (!AIBool)
        {
            energy = energy + (EnergyLoose * 1.9f);
        }
        else
        {
            energy = energy + (EnergyLoose * 1.5f);
        }
        if (energy <= 0)
        {
            energy = 0;
        }
        if (energy > StartEnergy)
        {
            energy = StartEnergy;
        }


        StopEnergyRegenBool = true;

    }


    /// <summary>
    /// Moves RecoveryHealth from the pool into life per call. Example: pool 0.3 and amount 0.64
    /// give pool -0.34 and life +0.64, then the cap below removes 0.34, a net gain of 0.3; the next
    /// call finds the pool at or below 0 and zeroes it.
    /// </summary>
    public void RecoveryDamageF(float RecoveryHealth)
    {
		if (TutorialBool) 
		{
			return;
		}
		if (RecorveryDamage <= 0)
        {
            RecorveryDamage = 0;
        }
        else
        {
            RecorveryDamage -= RecoveryHealth;
            life += RecoveryHealth;


           
            if (life <= 0)
            {
                life = 0;
            }

            // True only once the pool has gone negative, trimming the overshoot.
            if (life > (life+RecorveryDamage))
            {
                life = (life+RecorveryDamage);
            }

            My_LifeBar_Rect.sizeDelta = new Vector2(life * LifePointMultiplicator, My_LifeBar_Rect.sizeDelta.y);
            noteveryFrame++;
            // Redraws the text on every fifth call only.
            if(noteveryFrame%5==0)
            {
                LifeText.text = life.ToString("0.");
                noteveryFrame = 0;
            }
        }

    }

    
    public float GetCurrentTime;//For Animation Curve
    public float getEnergyBoost;

    /// <summary>
    /// Regen is scaled by the curve at the current fraction of StartEnergy. Example: energy 30 of
    /// 100 gives 0.3; if the curve returns 0.5 and RegenEnergy is 0.9, energy rises by 0.45.
    /// ExtraEnergyDamage exposes that factor.
    /// </summary>
    public void RegenEnergySmooth(float RegenEnergy)
    {
        GetCurrentTime = (energy / StartEnergy); //Divides Energypoints in Percentage percentage , example 30/100 = 0.3 = 30%
        if (GetCurrentTime > 1) //failsafe
        {
            GetCurrentTime = 1;
        }
        getEnergyBoost = StaminaRegenerationCruve.Evaluate(GetCurrentTime); // Gets current Energy Regen with animation curve percentage AddOn

        //Regen Energy Example 5 Energy Points +  StaminaRegenerationCruve percentage
        energy = energy + ((RegenEnergy * getEnergyBoost)); 

        ExtraEnergyDamage = getEnergyBoost;

        //Failsafe
        if (energy <= 0)
        {
            energy = 0;
        }
        if (energy > StartEnergy)
        {
            energy = StartEnergy;
            // The text uses currentEnergyBoost, which is assigned below, so it shows the value
            // from the previous call.
            EnergyText.text = currentEnergyBoost.ToString("0.");
        }
        else
        {
            EnergyText.text = currentEnergyBoost.ToString("0.");
        }



        currentEnergyBoost = energy;
        //Update Energy UI
        EnergyBar_Transform.sizeDelta = new Vector2(currentEnergyBoost * EnergyPointMultiplicator, EnergyBar_Transform.sizeDelta.y);

    }







    float RegenTimer;

    /// <summary>
    /// Counts in FixedUpdate; once more than two seconds pass without PauseRegen it clears
    /// LifeRegenBool so recovery can start.
    /// </summary>
    void WaitWithRegenCounter()
    {

        RegenTimer += Time.deltaTime;
        //If 2 Sencods witout hit Recovery begins to work
        if (RegenTimer > 2)
        {
            LifeRegenBool = false;
            RegenTimer = 0;
        }
    }


    /// <summary>
    /// Called on each hit to restart the two-second wait.
    /// </summary>
    private void PauseRegen()
    {
        RegenTimer = 0;
        LifeRegenBool = true;

    }
    



	#region CoRoutine Critical Body Calc

	/// <summary>
	/// True while the Injured state is on.
	/// </summary>
	bool TiredOnce;
	/// <summary>
	/// Locks attacks for TiredTime while Injured plays. The player instance sets its InputScript
	/// flag, plus Controller_Script when CriticalBool; the AI instance sets AICombat, plus its
	/// InputScript when CriticalBool. After the wait it zeroes layer 3 weight and clears the locks;
	/// the last line clears the InputScript flag in every case.
	/// </summary>
	IEnumerator TiredFunc(float TiredTime,bool CriticalBool)
    {

        if (!AIBool) //Counters as punches again going for example in the Ground KO animations
        {
            this_InpustScript.NoPunchesKnockedOn = true;
        }


        if (AIBool)
        {
            gameObject.GetComponent<AICombat>().NoAttacksAIBool2 = true;
        }

        if (CriticalBool == true)
        { 
            if (!AIBool)
            {
                Controller_Script.NoPunchesKnockedOn = true;
            }
            if (AIBool)
            {
                gameObject.GetComponent<AICombat>().NoAttacksAIBool2 = true;
                this_InpustScript.NoPunchesKnockedOn = true;
            }
        

        }

        TiredOnce = true;
        PlayerAnimator.SetBool("Injured", true);
        yield return new WaitForSeconds(TiredTime);
        PlayerAnimator.SetLayerWeight(3, 0f); 
        PlayerAnimator.SetBool("Injured", false);
        TiredOnce = false;




        if (!AIBool)
        {
            Controller_Script.NoPunchesKnockedOn = false;
            this_InpustScript.NoPunchesKnockedOn = false;
        }

        if (AIBool)
        {
            gameObject.GetComponent<AICombat>().NoAttacksAIBool2 = false;
        }

        if (CriticalBool == true)
        {
            if (AIBool)
            {
                gameObject.GetComponent<AICombat>().NoAttacksAIBool2 = false;
            }
        }

        this_InpustScript.NoPunchesKnockedOn = false;

    }



    #endregion


	bool Update_Once;
	/// <summary>
	/// Each physics step, in order: the AI counterattack check, the recovery delay, recovery when
	/// energy exceeds 20 and the delay has passed, tutorial healing, stamina regen, then the energy
	/// pause timer.
	/// </summary>
	void FixedUpdate()
    {

		// Three hits inside three seconds pick RandomAttack 20 or 19 with equal odds and call
		// CombatAI_Counter; passing three seconds resets only the timer, so MultiHitCounter keeps
		// its hits.
		if (AIBool && MultiHitCounter > 0) 
		{
			HitTimerF += Time.deltaTime;
			if (HitTimerF < 3 && MultiHitCounter >= 3) {
				MultiHitCounter = 0;
				HitTimerF = 0;
				int RandomInt = UnityEngine.Random.Range (0, 100);
				if (RandomInt < 50) {
					gameObject.GetComponent<AICombat> ().RandomAttack = 20;
					gameObject.GetComponent<AICombat> ().CombatAI_Counter();
				} else {
					gameObject.GetComponent<AICombat> ().RandomAttack = 19;
					gameObject.GetComponent<AICombat> ().CombatAI_Counter();
				}
			}
			if (HitTimerF > 3)
			{
				HitTimerF = 0;
			}
		}
		


        // Recovery needs energy above 20 as well as the finished delay.
        WaitWithRegenCounter();
        //Healthbar & Stamina
        if (energy > 20)
        {
            if (!LifeRegenBool)
            {
                RecoveryDamageF(RecovyryRegenHealth);
            }
        }

        if (TutorialBool)
        {
            // Tutorial healing: +300 life every half second through UpdateLife, overwriting the
            // shared LifeFloat.
            TutorialRegenTimer += Time.deltaTime;
            if(TutorialRegenTimer > 0.5f)
            {
                LifeFloat = 300;
                UpdateLife();
                TutorialRegenTimer = 0;
            }
        }
        //Healthbar & Stamina END
        RegenEnergySmooth(energyRegen2);

       
        // Regen has already run above; this part only times IntervalRegen after GetEnergy,
        // measured from the first call since the flag was last cleared, then clears the flag.
        if (StopEnergyRegenBool == false)
        {
            return;
        }
        //Delay for regen
        Timer = Timer + Time.deltaTime;
        if (Timer > IntervalRegen)
        {
            Timer = 0;
            StopEnergyRegenBool = false;
        }



    }

    float TutorialRegenTimer;
    public float ExtraEnergyDamage;

    float currentEnergyBoost;
    int notEveryTimeEnergy;
    /// <summary>
    /// Set by GetEnergy and cleared by the timer in FixedUpdate; RegenEnergySmooth does not read
    /// it.
    /// </summary>
    public bool StopEnergyRegenBool;

    /// <summary>
    /// True while the two-second recovery delay is running.
    /// </summary>
    public bool LifeRegenBool;

    /// <summary>
    /// Set once in Start from the scaled StartLife.
    /// </summary>
    private float RecovyryRegenHealth;

    /// <summary>
    /// Unscaled StartLife kept for Restart.
    /// </summary>
    private float BaseStartLife;

 
}
