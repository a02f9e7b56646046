/*
 * Runs the scripted flow around each boxing fight. It covers the intro that shows the red corner
 * and then the blue corner, the walk-in and bell that start play, scoring and the corner scene
 * between rounds, and the victory at the end. Coroutines chain the intro: StartRedCornerOn,
 * RedCornerOn, StartBlueCornerOn, BlueCornerOn, StartFight, then FirstStartFight. Update polls
 * flag and timer fields for the between-round camera cuts and for the 2.75-second delay before
 * EnableALL hands control to the players. Positions and rotations captured in Start are reused to
 * put both boxers back on their marks each round.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartScript : MonoBehaviour
{
	/// <summary>
	/// Both JoyStickShow references get Playing_Bool cleared when input is switched off, and set
	/// again when EnableALL resumes play.
	/// </summary>
	public JoyStickShow OptionsS;

	public JoyStickShow JoystickShowS;

	public GameObject JoyStickGO;

	public GameObject Commercial_ADMOB_GO;

	public GameObject SoundsGO;

	public GameObject Player1;

	public GameObject Player2;

	public GameObject GameLogicGO;

	public bool MoveBool;

	/// <summary>
	/// Update latches this to true once the boxers come within 3.25 units during the walk-in, so
	/// StartFight is cleared only once per round. NextRound1 sets it back to false.
	/// </summary>
	public bool StopBool;

	public bool nextround;

	/// <summary>
	/// Start captures these marks once. FirstStartFight, NextRound1 and BackToOldCam reapply them,
	/// and the rotations are Euler angles in degrees.
	/// </summary>
	public Vector3 StartPosPlayer1;

	public Vector3 StartPosPlayer2;

	public Vector3 StartRotationPlayer1;

	public Vector3 StartRotationPlayer2;

	public Vector3 StayConerPosPlayer1;

	public Vector3 StayConerPosPlayer2;

	public GameObject SoundGo;

	public GameObject RedCornerCam;

	public GameObject BlueCornerCam;

	public GameObject MainCamera;

	public GameObject NextRoundCamGO;

	public GameObject PowerUpBtnGo;

	public GameObject FirstStartCam;

	public GameObject RedCornerStart;

	public GameObject BlueCornerStart;

	public GameObject GroundLightsGO;

	public GameObject RoundPointsGO;

	/// <summary>
	/// Numeric suffixes for the "WarmingUp" animation states. The red corner draws one at random
	/// and removes it, and the blue corner then reads index 1. With both warm-up strings empty, the
	/// list therefore needs at least three entries per intro. Removed entries are not restored, so
	/// each intro shrinks the list by one.
	/// </summary>
	public List<int> WarmingUpList = new List<int>();

	/// <summary>
	/// Each intro coroutine checks this flag before and after every wait, so setting it mid-intro
	/// stops the chain at its next step.
	/// </summary>
	public bool SkipStartBool;

	/// <summary>
	/// When true, Update runs none of the between-round camera timers, and ShowNextRoundQuipment
	/// does nothing.
	/// </summary>
	public bool SkipCornerBool;

	public GameObject CoachPlayer1;

	public GameObject BigPlayerBorderGO;

	public GameObject SuperPunchBorder;

	public GameObject RingPositionsGO;

	/// <summary>
	/// Per-round counters for each player, passed to RoundPoints.CalcRoundText2 and zeroed by
	/// NextRound.
	/// </summary>
	public int KOPlayer1ThisRound;

	public int KOPlayer2ThisRound;

	/// <summary>
	/// Mirrors the PowerUps preference, which Start and NextFight overwrite with 1.
	/// </summary>
	private int curPowerUps;

	public GameObject Crowd3D;

	public GameObject Crowd2D;

	public GameObject VolumetricFogGO;

	public GameObject Normal_Fog;

	public MeshRenderer Ring_Mesh;

	public Controller Controller_Script;

	private Animator Player1_Animator;

	private Animator Player2_Animator;

	private Rigidbody Player1_rigidbody;

	private Rigidbody Player2_rigidbody;

	private InputScript player1Inputscript;

	private InputScript player2Inputscript;

	private HealthScript Player1_HealthScript;

	private HealthScript Player2_HealthScript;

	public MidPosition PlayerMId_Script;

	/// <summary>
	/// When empty, the warm-up state comes from WarmingUpList instead.
	/// </summary>
	public string Player1AnimationWarmUpString;

	public string Player2AnimationWarmUpString;

	public GameObject LogoTransitionGO;

	public float Player1StanceFloat;

	public float Player1IdleStancesFloat;

	public float Player2StanceFloat;

	public float Player2IdleStancesFloat;

	public float Player1SpeedF;

	public float Player2SpeedF;

	/// <summary>
	/// These idle values, along with the Speed values above, are written back into each animator
	/// after every Rebind, so they carry a boxer's values across controller resets.
	/// </summary>
	public float Player1_IdleFloat;

	public float Player2_IdleFloat;

	public bool TutorialBool;

	public GameObject AttackBtnsGO;

	/// <summary>
	/// Static, so it is shared by every instance. It is true from NextRound until EnableALL resumes
	/// play.
	/// </summary>
	public static bool BetweenTheRoundBool;

	/// <summary>
	/// Life values computed in NextRound1 and handed to each HealthScript through LifeFloat.
	/// </summary>
	private float addlife1;

	private float addlife2;

	public float Player1YScale;

	public float Player2YScale;

	public GameObject MMA_Coach1;

	public GameObject MMA_Coach2;

	public GameObject MMA_Coach3;

	public GameObject MMA_Coach4;

	public GameObject BetweenRoundAllGO;

	public GameObject Player1SittingPos;

	public GameObject Player2SittingPos;

	public GameObject GlasGO;

	public GameObject AttackBtns;

	public GameObject GroundBtns1;

	public GameObject GroundBtns2;

	public GameObject ScoreGO;

	public GameObject AllGround_PassivGO;

	public GameObject LaserLightsGO;

	/// <summary>
	/// Counts seconds while StartGameBool and StartDelaybool are both set. Once it passes 2.75,
	/// Update calls EnableALL.
	/// </summary>
	private float StartDelayTimer;

	private bool StartDelaybool;

	/// <summary>
	/// FirstStartFight and BackToOldCam set this to begin the walk-in. Update clears it when the
	/// 2.75-second delay ends.
	/// </summary>
	public bool StartGameBool;

	/// <summary>
	/// These between-round timers run only in Update. The blue-corner view comes after 6 seconds
	/// and the red-corner view after 8, then 3 more seconds pass before the return to the ring
	/// camera.
	/// </summary>
	private bool StartOutViewTimerBool;

	private bool RedViewTimerBool;

	private bool StartNewRoundTimerBool;

	private float OutViewTimer;

	private float RedViewTimer;

	private float StartNewRoundTimer;

	public GameObject SkipBtn;

	/// <summary>
	/// Caches the boxers' health, animator, rigidbody and input components, which the public
	/// methods below use directly. It then starts the intro.
	/// </summary>
	private void Start()
	{
		Player1_HealthScript = Player1.GetComponent<HealthScript>();
		Player2_HealthScript = Player2.GetComponent<HealthScript>();
		Player1_Animator = Player1.GetComponent<Animator>();
		Player2_Animator = Player2.GetComponent<Animator>();
		Player1_rigidbody = Player1.GetComponent<Rigidbody>();
		Player2_rigidbody = Player2.GetComponent<Rigidbody>();
		player1Inputscript = Player1.GetComponent<InputScript>();
		player2Inputscript = Player2.GetComponent<InputScript>();
		if (VolumetricFogGO)
		{
			// Deactivating and reactivating the fog object right after the colour change restarts
			// it with the new colour set.
			VolumetricFogGO.GetComponent<VolumetricFog>().FogColor = new Color(1f, 1f, 1f, 0.09803922f);
			VolumetricFogGO.SetActive(value: false);
			VolumetricFogGO.SetActive(value: true);
		}
		Ring_Mesh.materials[0].SetFloat("_Shininess", 0.164f);
		// The saved value is read and then replaced, so the PowerUps preference is 1 after every
		// fight start.
		curPowerUps = PlayerPrefs.GetInt("PowerUps");
		curPowerUps = 1;
		PlayerPrefs.SetInt("PowerUps", curPowerUps);
		Player1_Animator.Play("StartAnimation");
		Player2_Animator.Play("WarmingUp2");
		SoundsGO.GetComponent<Sounds>().StartingSoundFunc();
		// Captured before any movement, and every later reset returns the boxers here.
		StartPosPlayer1 = Player1.transform.position;
		StartPosPlayer2 = Player2.transform.position;
		StartRotationPlayer1 = Player1.transform.eulerAngles;
		StartRotationPlayer2 = Player2.transform.eulerAngles;
		StayConerPosPlayer1 = Player1.transform.position;
		StayConerPosPlayer2 = Player2.transform.position;
		BigPlayerBorderGO.SetActive(value: false);
		// Starts a loop that re-empties the ring-occupancy count every second for as long as this
		// component lives.
		StartCoroutine(ResetMiddle());
		FirstStartCam.SetActive(value: true);
		// The intro chain begins here, and the red corner appears five seconds in.
		StartCoroutine(StartRedCornerOn(5f));
		if ((bool)Crowd3D)
		{
			Crowd3D.SetActive(value: true);
			Crowd2D.SetActive(value: false);
		}
	}

	/// <summary>
	/// Each run waits one second, resets the counter, then starts a fresh copy of itself, giving an
	/// endless one-second cycle.
	/// </summary>
	private IEnumerator ResetMiddle()
	{
		yield return new WaitForSeconds(1f);
		ResetIt();
		StartCoroutine(ResetMiddle());
	}

	private void ResetIt()
	{
		// Cycling the object's active state around the zeroing restarts it with PlayersInTheRing
		// at 0.
		PlayerMId_Script.gameObject.SetActive(value: false);
		PlayerMId_Script.PlayersInTheRing = 0;
		PlayerMId_Script.gameObject.SetActive(value: true);
	}

	/// <summary>
	/// Replays the intro for a following fight with a four-second wait instead of five. Unlike
	/// Start, it does not recapture start marks or start another ResetMiddle loop.
	/// </summary>
	public void NextFight()
	{
		if ((bool)Crowd3D)
		{
			Crowd3D.SetActive(value: true);
			Crowd2D.SetActive(value: false);
		}
		curPowerUps = PlayerPrefs.GetInt("PowerUps");
		curPowerUps = 1;
		PlayerPrefs.SetInt("PowerUps", curPowerUps);
		Player1_Animator.Play("WarmingUpP1");
		Player2_Animator.Play("WarmingUpP2");
		SoundsGO.GetComponent<Sounds>().StartingSoundFunc();
		BigPlayerBorderGO.SetActive(value: false);
		FirstStartCam.SetActive(value: true);
		StartCoroutine(StartRedCornerOn(4f));
	}

	/// <summary>
	/// Activates the red-corner start object 0.25 seconds before switching to its camera. For
	/// example, a waitTime of 5 gives 4.75 seconds and then 0.25 seconds.
	/// </summary>
	private IEnumerator StartRedCornerOn(float waitTime)
	{
		if (!SkipStartBool)
		{
			yield return new WaitForSeconds(waitTime - 0.25f);
			if (!SkipStartBool)
			{
				RedCornerStart.SetActive(value: true);
			}
			yield return new WaitForSeconds(0.25f);
			if (!SkipStartBool)
			{
				RedCornerOn();
			}
		}
	}

	public void RedCornerOn()
	{
		// This runs before the skip check, so in multiplayer SkipIntro is called whatever
		// SkipStartBool holds.
		if (GetComponent<SpawnScript>().MultiplayerBool)
		{
			GetComponent<SkipScript>().SkipIntro();
		}
		if (!SkipStartBool)
		{
			Ring_Mesh.materials[0].SetFloat("_Shininess", 0.03900001f);
			if ((bool)GroundLightsGO)
			{
				GroundLightsGO.SetActive(value: false);
			}
			RedCornerStart.GetComponent<Camera>().enabled = true;
			FirstStartCam.SetActive(value: false);
			// Integer Random.Range excludes its maximum, so with four entries this picks index 0,
			// 1 or 2, and the last entry is never chosen.
			int index = UnityEngine.Random.Range(0, WarmingUpList.Count - 1);
			Player1_Animator.SetBool("ExitBool", value: true);
			if (Player1AnimationWarmUpString == string.Empty)
			{
				Player1_Animator.Play("WarmingUp" + WarmingUpList[index].ToString(string.Empty));
				// Removing the used entry means it cannot be read again by index, including by the
				// blue corner's pick.
				WarmingUpList.RemoveAt(index);
			}
			else
			{
				Player1_Animator.Play(Player1AnimationWarmUpString);
			}
			StartCoroutine(StartBlueCornerOn(4f));
		}
	}

	private IEnumerator StartBlueCornerOn(float waitTime)
	{
		if (!SkipStartBool)
		{
			yield return new WaitForSeconds(waitTime - 0.25f);
			if (!SkipStartBool)
			{
				BlueCornerStart.SetActive(value: true);
			}
			yield return new WaitForSeconds(0.25f);
			if (!SkipStartBool)
			{
				BlueCornerOn();
			}
		}
	}

	/// <summary>
	/// Switches to the blue-corner camera, starts player 2's warm-up and schedules FirstStartFight
	/// four seconds later.
	/// </summary>
	public void BlueCornerOn()
	{
		if (!SkipStartBool)
		{
			SkipBtn.SetActive(value: false);
			BlueCornerStart.GetComponent<Camera>().enabled = true;
			RedCornerStart.SetActive(value: false);
			StartCoroutine(StartFight(4f));
			Player2_Animator.SetBool("ExitBool", value: true);
			// Integer Random.Range(1, 2) can only return 1, so player 2 always takes the second
			// remaining entry.
			int index = UnityEngine.Random.Range(1, 2);
			if (Player2AnimationWarmUpString == string.Empty)
			{
				Player2_Animator.Play("WarmingUp" + WarmingUpList[index].ToString(string.Empty));
			}
			else
			{
				Player2_Animator.Play(Player2AnimationWarmUpString);
			}
		}
	}

	private IEnumerator StartFight(float waitTime)
	{
		if (!SkipStartBool)
		{
			yield return new WaitForSeconds(waitTime);
			FirstStartFight();
		}
	}

	/// <summary>
	/// Puts both boxers back on their marks with fresh animator controllers and physics on. It then
	/// sets StartGameBool and StartDelaybool so Update runs the walk-in and the 2.75-second delay
	/// before EnableALL.
	/// </summary>
	public void FirstStartFight()
	{
		if ((bool)VolumetricFogGO)
		{
			VolumetricFogGO.SetActive(value: false);
			Normal_Fog.SetActive(value: true);
		}
		// Any RippedShirt object under either boxer is destroyed before the fight starts.
		Transform transform = Player1.transform.FindDeepChild("RippedShirt");
		if ((bool)transform)
		{
			UnityEngine.Object.Destroy(transform.gameObject);
		}
		Transform transform2 = Player2.transform.FindDeepChild("RippedShirt");
		if ((bool)transform2)
		{
			UnityEngine.Object.Destroy(transform2.gameObject);
		}
		LogoTransitionGO.SetActive(value: true);
		LogoTransitionGO.GetComponent<Animator>().Play("BoxingLogoAnim");
		if ((bool)Crowd3D)
		{
			Crowd2D.SetActive(value: true);
			Crowd3D.SetActive(value: false);
		}
		StartGameBool = true;
		StartDelaybool = true;
		Ring_Mesh.materials[0].SetFloat("_Shininess", 0.03900001f);
		// Each call swaps in a fresh controller and rebinds, so the flags set between the two
		// calls are applied to a reset animator.
		DisableAnimations();
		Player1_Animator.SetBool("StartFight", value: false);
		Player2_Animator.SetBool("StartFight", value: false);
		Player1_Animator.SetBool("PlayerAhead", value: false);
		Player2_Animator.SetBool("PlayerAhead", value: false);
		DisableAnimations();
		MainCamera.SetActive(value: true);
		BlueCornerStart.SetActive(value: false);
		Player1.transform.position = StartPosPlayer1;
		Player1.transform.eulerAngles = StartRotationPlayer1;
		Player2.transform.position = StartPosPlayer2;
		Player2.transform.eulerAngles = StartRotationPlayer2;
		// Physics is switched back on only after the positions are set.
		Player1_rigidbody.isKinematic = false;
		Player2_rigidbody.isKinematic = false;
		Player1_Animator.SetBool("StartFight", value: true);
		Player2_Animator.SetBool("StartFight", value: true);
		SkipBtn.SetActive(value: false);
		ScoreGO.SetActive(value: false);
		Player1.GetComponent<LookAtScript>().enabled = true;
		Player2.GetComponent<LookAtScript>().enabled = true;
		Resources.UnloadUnusedAssets();
		MoveBool = true;
	}

	/// <summary>
	/// Assigns both animators the "NewBoxerAC 1" controller loaded through Resources and rebinds
	/// them. It then reapplies IdleFloat and Speed and sets Time.timeScale back to 1.
	/// </summary>
	public void DisableAnimations()
	{
		DisableAnimatorValues(Player1);
		DisableAnimatorValues(Player2);
		Player1_Animator.runtimeAnimatorController = (Resources.Load("NewBoxerAC 1", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController);
		Player2_Animator.runtimeAnimatorController = (Resources.Load("NewBoxerAC 1", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController);
		Player1_Animator.Rebind();
		Player2_Animator.Rebind();
		Player1_Animator.SetFloat("IdleFloat", Player1_IdleFloat);
		Player2_Animator.SetFloat("IdleFloat", Player2_IdleFloat);
		Player1_Animator.SetFloat("Speed", Player1SpeedF);
		Player2_Animator.SetFloat("Speed", Player2SpeedF);
		Time.timeScale = 1f;
	}

	/// <summary>
	/// Rebinds only the given boxer's animator but writes the float parameters to both cached
	/// animators.
	/// </summary>
	private void DisableAnimatorValues(GameObject PlayerGOs)
	{
		PlayerGOs.GetComponent<Animator>().Rebind();
		Player1_Animator.SetFloat("IdleFloat", Player1_IdleFloat);
		Player2_Animator.SetFloat("IdleFloat", Player2_IdleFloat);
		Player1_Animator.SetFloat("Speed", Player1SpeedF);
		Player2_Animator.SetFloat("Speed", Player2SpeedF);
	}

	/// <summary>
	/// Reassigns only the controller, with no rebind or parameter restore.
	/// </summary>
	public void DisableAnimationPlayer1()
	{
		Debug.Log("NO ANIMATOR PLAYER 1");
		Player1_Animator.runtimeAnimatorController = (Resources.Load("NewBoxerAC 1") as RuntimeAnimatorController);
	}

	public void DisableAnimationPlayer2()
	{
		Debug.Log("NO ANIMATOR PLAYER 2");
		Player2_Animator.runtimeAnimatorController = (Resources.Load("NewBoxerAC 1") as RuntimeAnimatorController);
	}

	/// <summary>
	/// Does nothing in tutorial mode. Otherwise it stops touch and joystick input, the round timer
	/// and both InputScripts, then resets each InputScript.
	/// </summary>
	public void DisableInputScript()
	{
		if (!TutorialBool)
		{
			base.gameObject.GetComponent<TouchScript>().enabled = false;
			JoyStickGO.SetActive(value: false);
			OptionsS.Playing_Bool = false;
			JoystickShowS.Playing_Bool = false;
			GetComponent<RoundTimer>().enabled = false;
			player1Inputscript.enabled = false;
			player2Inputscript.enabled = false;
			player1Inputscript.ResetInputScript();
			player2Inputscript.ResetInputScript();
		}
	}

	/// <summary>
	/// Arms the two Update timers that drive the corner camera cuts.
	/// </summary>
	public void ShowNextRoundQuipment()
	{
		if (!SkipCornerBool)
		{
			StartOutViewTimerBool = true;
			RedViewTimerBool = true;
			StartCoroutine(ShowCommercial());
		}
	}

	/// <summary>
	/// Forces a garbage collection one second after it is started.
	/// </summary>
	private IEnumerator ShowCommercial()
	{
		yield return new WaitForSeconds(1f);
		GC.Collect();
		StopCoroutine(ShowCommercial());
	}

	/// <summary>
	/// With waitTime 2.5, it waits one second, plays the between-rounds music, then waits 2.0 more
	/// seconds (2.5 − 0.5). NextRound1 therefore runs 3 seconds after NextRound.
	/// </summary>
	private IEnumerator StopFight(float waitTime)
	{
		yield return new WaitForSeconds(1f);
		SoundsGO.GetComponent<Sounds>().MusicBetweenRounds2();
		yield return new WaitForSeconds(waitTime - 0.5f);
		NextRound1();
	}

	/// <summary>
	/// Rings the bell, stops input and AI, and plays the victory animation for the boxer with more
	/// life.
	/// </summary>
	public void EndFight()
	{
		SoundsGO.GetComponent<Sounds>().BoxingBell2();
		Controller_Script.enabled = false;
		// Equal life goes to the else branch, so player 2 wins a tie.
		if (Player1_HealthScript.life > Player2_HealthScript.life)
		{
			Player1_Animator.SetBool("StopFightBool", value: true);
			Player1_Animator.Play("VictoryJump");
		}
		else
		{
			Player2_Animator.SetBool("StopFightBool", value: true);
			Player2_Animator.Play("VictoryJump");
		}
		// Layer 3 gets full weight here, and EnableALL sets it back to 0.
		Player1_Animator.SetLayerWeight(3, 1f);
		Player2_Animator.SetLayerWeight(3, 1f);
		DisableInputScript();
		Player2.GetComponent<AIMovement>().enabled = false;
		Player2.GetComponent<AICombat>().enabled = false;
	}

	private void ResetBetweenRound()
	{
		Controller_Script.ColliderOff();
		Player1_Animator.SetInteger("Attack", 0);
		Player2_Animator.SetInteger("Attack", 0);
		Player1_Animator.SetBool("BlockUp", value: false);
		Player2_Animator.SetBool("BlockUp", value: false);
		Player1_Animator.SetBool("Injured", value: false);
		Player2_Animator.SetBool("Injured", value: false);
	}

	/// <summary>
	/// Stops play at the bell. It sets the static between-round flag, disables AI and player input,
	/// scores the round, and queues NextRound1 through StopFight.
	/// </summary>
	public void NextRound()
	{
		BetweenTheRoundBool = true;
		ResetBetweenRound();
		// When GroundBool2 is set, the ground state is ended and both bodies are made kinematic.
		if (Player2.GetComponent<AICombat>().GroundBool2)
		{
			Player1.GetComponent<Tackle>().DeactivateGround();
			Debug.Log("NEXT ROUND!");
			Player1_rigidbody.isKinematic = true;
			Player2_rigidbody.isKinematic = true;
		}
		Player1.GetComponent<InputScript>().NotBetweenTheRounds = true;
		Player2.GetComponent<InputScript>().NotBetweenTheRounds = true;
		base.gameObject.GetComponent<Controller>().ColliderOff();
		// The AI's per-round counters are zeroed here.
		Player2.GetComponent<AICombat>().NoTMoreThenOneClinchEvent2 = 0;
		Player2.GetComponent<AICombat>().NO_Clinch_Counter2 = 0;
		Player2.GetComponent<AICombat>().NotMoreThenTwoGround = 0;
		Player2.GetComponent<AICombat>().notmorenow = 0;
		base.gameObject.GetComponent<TouchScript>().enabled = false;
		JoyStickGO.SetActive(value: false);
		OptionsS.Playing_Bool = false;
		JoystickShowS.Playing_Bool = false;
		AttackBtnsGO.SetActive(value: false);
		SoundsGO.GetComponent<Sounds>().BoxingBell2();
		Controller_Script.enabled = false;
		Player2.GetComponent<AICombat>().enabled = false;
		Player2.GetComponent<AIMovement>().enabled = false;
		player1Inputscript.enabled = false;
		player2Inputscript.enabled = false;
		Player1_Animator.SetBool("StopFightBool", value: true);
		Player2_Animator.SetBool("StopFightBool", value: true);
		// Equal hit counts take the first branch, so 12 hits each calls CalcRoundText2 with blue:
		// true.
		if (player1Inputscript.RoundHits >= player2Inputscript.RoundHits)
		{
			base.gameObject.GetComponent<RoundPoints>().CalcRoundText2(blue: true, KOPlayer1ThisRound, KOPlayer2ThisRound);
			player1Inputscript.RoundHits = 0;
			player2Inputscript.RoundHits = 0;
		}
		else
		{
			base.gameObject.GetComponent<RoundPoints>().CalcRoundText2(blue: false, KOPlayer1ThisRound, KOPlayer2ThisRound);
			player1Inputscript.RoundHits = 0;
			player2Inputscript.RoundHits = 0;
		}
		KOPlayer1ThisRound = 0;
		KOPlayer2ThisRound = 0;
		DisableInputScript();
		Player1_Animator.SetInteger("Attack", 0);
		Player2_Animator.SetInteger("Attack", 0);
		StartCoroutine(StopFight(2.5f));
		// These regen flags stay on until CoachBetweenRoundReset clears them.
		Player1_HealthScript.BetweenTheRoundsRegen = true;
		Player2_HealthScript.BetweenTheRoundsRegen = true;
		AttackBtnsGO.SetActive(value: false);
		Commercial_ADMOB_GO.GetComponent<MyBannerAds>().ShowBanner();
	}

	/// <summary>
	/// Builds the corner scene. The coaches are animated, the boxers are seated and frozen at the
	/// sitting marks (kinematic with FreezeAll), and both corner cameras are enabled.
	/// </summary>
	private void CoachBetweenRound()
	{
		AttackBtns.SetActive(value: false);
		BetweenRoundAllGO.SetActive(value: true);
		LogoTransitionGO.SetActive(value: true);
		LogoTransitionGO.GetComponent<Animator>().Play("BoxingLogoAnim");
		MMA_Coach1.GetComponent<Animator>().Play("Yelling");
		MMA_Coach2.GetComponent<Animator>().Play("Kneeling");
		MMA_Coach3.GetComponent<Animator>().Play("Yelling");
		MMA_Coach4.GetComponent<Animator>().Play("Kneeling");
		Player1_Animator.Play("PlayerSitting");
		Player2_Animator.Play("PlayerSitting");
		Player1_rigidbody.isKinematic = true;
		Player2_rigidbody.isKinematic = true;
		Player2_rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		Player1_rigidbody.constraints = RigidbodyConstraints.FreezeAll;
		Player1.transform.position = Player1SittingPos.transform.position;
		Player1.transform.eulerAngles = Player1SittingPos.transform.eulerAngles;
		Player2.transform.position = Player2SittingPos.transform.position;
		Player2.transform.eulerAngles = Player2SittingPos.transform.eulerAngles;
		BlueCornerCam.GetComponent<Camera>().enabled = true;
		BlueCornerCam.GetComponent<Animator>().enabled = true;
		RedCornerCam.GetComponent<Camera>().enabled = true;
		RedCornerCam.GetComponent<Animator>().enabled = true;
		GlasGO.SetActive(value: true);
	}

	private void CoachBetweenRoundReset()
	{
		Player1.GetComponent<LookAtScript>().enabled = true;
		Player2.GetComponent<LookAtScript>().enabled = true;
		BetweenRoundAllGO.SetActive(value: false);
		GlasGO.SetActive(value: false);
		Player1_HealthScript.BetweenTheRoundsRegen = false;
		Player2_HealthScript.BetweenTheRoundsRegen = false;
	}

	/// <summary>
	/// StartDelaybool is set here but StartGameBool is cleared. The 2.75-second countdown therefore
	/// waits until BackToOldCam sets StartGameBool, about 11 seconds later if the corner timers
	/// run.
	/// </summary>
	public void NextRound1()
	{
		Debug.Log("NEXT ROUND 1");
		MainCamera.GetComponent<CameraScript>().GroundBool = false;
		MainCamera.GetComponent<CameraScript>().CamShakingBool = false;
		Player2.GetComponent<AICombat>().NoEventBool = false;
		Player1.GetComponent<InputScript>().NoEventBool = false;
		Player2.GetComponent<AIMovement>().enabled = false;
		Player2.GetComponent<AICombat>().enabled = false;
		StartGameBool = false;
		StartDelaybool = true;
		ShowNextRoundQuipment();
		DisableAnimations();
		Player1_Animator.SetBool("BlockUp", value: false);
		Player2_Animator.SetBool("BlockUp", value: false);
		Player1_Animator.SetBool("StopFightBool", value: false);
		Player2_Animator.SetBool("StopFightBool", value: false);
		Player1_Animator.SetBool("PlayerAhead", value: false);
		Player2_Animator.SetBool("PlayerAhead", value: false);
		Player1.transform.position = StartPosPlayer1;
		Player1.transform.eulerAngles = StartRotationPlayer1;
		Player2.transform.position = StartPosPlayer2;
		Player2.transform.eulerAngles = StartRotationPlayer2;
		NextRoundCamGO.SetActive(value: true);
		MainCamera.SetActive(value: false);
		CoachBetweenRound();
		// For example, life 40 and StartLife 100 give 40×0.15 + 100×0.1 = 16, which is passed
		// through LifeFloat to UpdateLife.
		addlife1 = Player1_HealthScript.life * 0.15f + Player1_HealthScript.StartLife * 0.1f;
		addlife2 = Player2_HealthScript.life * 0.15f + Player2_HealthScript.StartLife * 0.1f;
		Player1_HealthScript.LifeFloat = addlife1;
		Player2_HealthScript.LifeFloat = addlife2;
		Player1_HealthScript.UpdateLife();
		Player2_HealthScript.UpdateLife();
		Player1_HealthScript.GetEnergy(200f);
		Player2_HealthScript.GetEnergy(200f);
		// The test multiplies by 1.05 once more, so the cap applies as soon as the raised value is
		// within one more 5% step of the pool. For example, 100 becomes 105, and 105×1.05 = 110.25
		// exceeds a pool of 110, so StartEnergy is set to 110.
		Player1_HealthScript.StartEnergy *= 1.05f;
		if (Player1_HealthScript.StartEnergy * 1.05f > Player1_HealthScript.MaxEnergyPool)
		{
			Player1_HealthScript.StartEnergy = Player1_HealthScript.MaxEnergyPool;
		}
		Player2_HealthScript.StartEnergy *= 1.05f;
		if (Player2_HealthScript.StartEnergy * 1.05f > Player2_HealthScript.MaxEnergyPool)
		{
			Player2_HealthScript.StartEnergy = Player2_HealthScript.MaxEnergyPool;
		}
		base.gameObject.GetComponent<RoundTimer>().ResetTimer();
		StopBool = false;
		MoveBool = true;
	}

	/// <summary>
	/// Hands control back to the players. It clears the static flag, re-enables health, tackle, AI,
	/// input, touch and joystick, shows the attack controls and hides the banner.
	/// </summary>
	public void EnableALL()
	{
		BetweenTheRoundBool = false;
		if ((bool)LaserLightsGO)
		{
			LaserLightsGO.SetActive(value: false);
		}
		Player2.GetComponent<AICombat>().NoEventBool = false;
		Player1.GetComponent<InputScript>().NoEventBool = false;
		Player1.GetComponent<InputScript>().NotBetweenTheRounds = false;
		Player2.GetComponent<InputScript>().NotBetweenTheRounds = false;
		Player1_HealthScript.enabled = true;
		Player2_HealthScript.enabled = true;
		Player1.GetComponent<Tackle>().enabled = true;
		Player2.GetComponent<Tackle>().enabled = true;
		GroundBtns1.SetActive(value: false);
		GroundBtns2.SetActive(value: false);
		AllGround_PassivGO.SetActive(value: false);
		AttackBtns.SetActive(value: true);
		Player1_Animator.SetLayerWeight(3, 0f);
		Player2_Animator.SetLayerWeight(3, 0f);
		Player1_Animator.SetBool("StartFight", value: false);
		Player2_Animator.SetBool("StartFight", value: false);
		// The round timer stays off when the LastScene preference equals 50.
		if (PlayerPrefs.GetInt("LastScene") != 50)
		{
			base.gameObject.GetComponent<RoundTimer>().enabled = true;
		}
		Controller_Script.enabled = true;
		Player2.GetComponent<AICombat>().enabled = true;
		Player2.GetComponent<AIMovement>().enabled = true;
		player1Inputscript.enabled = true;
		player2Inputscript.enabled = true;
		SkipBtn.SetActive(value: false);
		ScoreGO.SetActive(value: false);
		base.gameObject.GetComponent<TouchScript>().enabled = true;
		JoyStickGO.SetActive(value: true);
		OptionsS.Playing_Bool = true;
		JoystickShowS.Playing_Bool = true;
		UltimateJoystick.UpdatePositioning("Movement");
		base.gameObject.GetComponent<ComboBarsScript>().ShowComboBtns();
		BigPlayerBorderGO.SetActive(value: true);
		Commercial_ADMOB_GO.gameObject.GetComponent<MyBannerAds>().HideBanner();
	}

	/// <summary>
	/// Switches to the blue-corner view, with player 1 drinking, six seconds after
	/// ShowNextRoundQuipment.
	/// </summary>
	private void OutsideViewNextRound(bool DoItOnce)
	{
		if (!SkipCornerBool && !DoItOnce)
		{
			DoItOnce = true;
			BlueCornerCam.SetActive(value: true);
			Player1_Animator.Play("Drinking");
			NextRoundCamGO.SetActive(value: false);
		}
	}

	/// <summary>
	/// Switches to the red-corner view and arms the three-second timer that ends in BackToOldCam.
	/// </summary>
	public void RedConerView(bool DoItOnce)
	{
		if (!DoItOnce)
		{
			RedCornerCam.SetActive(value: true);
			BlueCornerCam.SetActive(value: false);
			Player2_Animator.Play("Sitting2");
			DoItOnce = true;
			StartNewRoundTimerBool = true;
		}
	}

	/// <summary>
	/// Returns from the corner scene. Colliders become solid, and physics and gravity come back
	/// with only rotation frozen. The boxers go back to their start marks with rebound animators,
	/// and StartGameBool is set so Update resumes the walk-in and the delayed EnableALL.
	/// </summary>
	public void BackToOldCam(bool DoItOnce)
	{
		if (!DoItOnce)
		{
			Player1.GetComponent<CapsuleCollider>().isTrigger = false;
			Player2.GetComponent<CapsuleCollider>().isTrigger = false;
			Player1_rigidbody.isKinematic = false;
			Player1_rigidbody.useGravity = true;
			Player2_rigidbody.isKinematic = false;
			Player2_rigidbody.useGravity = true;
			Player1_rigidbody.constraints = RigidbodyConstraints.None;
			Player1_rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
			Player2_rigidbody.constraints = RigidbodyConstraints.None;
			Player2_rigidbody.constraints = RigidbodyConstraints.FreezeRotation;
			Player1.transform.position = new Vector3(Player1.transform.position.x, 1.01f, Player1.transform.position.z);
			Player2.transform.position = new Vector3(Player2.transform.position.x, 1.01f, Player2.transform.position.z);
			CoachBetweenRoundReset();
			MainCamera.SetActive(value: true);
			RedCornerCam.SetActive(value: false);
			DoItOnce = true;
			Player1.transform.position = StartPosPlayer1;
			Player2.transform.position = StartPosPlayer2;
			Player1_Animator.Rebind();
			Player2_Animator.Rebind();
			Player1_Animator.SetFloat("IdleFloat", Player1_IdleFloat);
			Player2_Animator.SetFloat("IdleFloat", Player2_IdleFloat);
			Player1_Animator.SetFloat("Speed", Player1SpeedF);
			Player2_Animator.SetFloat("Speed", Player2SpeedF);
			Player1_rigidbody.isKinematic = false;
			Player2_rigidbody.isKinematic = false;
			Player1_Animator.SetBool("StartFight", value: true);
			Player2_Animator.SetBool("StartFight", value: true);
			StartGameBool = true;
			SkipBtn.SetActive(value: false);
		}
	}

	/// <summary>
	/// Every timer here adds Time.deltaTime, so all of them follow Time.timeScale.
	/// </summary>
	private void Update()
	{
		if (!SkipCornerBool)
		{
			if (StartOutViewTimerBool)
			{
				OutViewTimer += Time.deltaTime;
				if (OutViewTimer > 6f)
				{
					OutsideViewNextRound(DoItOnce: false);
					OutViewTimer = 0f;
					StartOutViewTimerBool = false;
				}
			}
			if (RedViewTimerBool)
			{
				RedViewTimer += Time.deltaTime;
				if (RedViewTimer > 8f)
				{
					RedConerView(DoItOnce: false);
					RedViewTimer = 0f;
					RedViewTimerBool = false;
				}
			}
			if (StartNewRoundTimerBool)
			{
				StartNewRoundTimer += Time.deltaTime;
				if (StartNewRoundTimer > 3f)
				{
					BackToOldCam(DoItOnce: false);
					StartNewRoundTimer = 0f;
					StartNewRoundTimerBool = false;
				}
			}
		}
		// The start delay and the walk-in distance check run only while StartGameBool is set.
		if (StartGameBool)
		{
			if (StartDelaybool)
			{
				StartDelayTimer += Time.deltaTime;
				if (StartDelayTimer > 2.75f)
				{
					EnableALL();
					StartDelaybool = false;
					StartDelayTimer = 0f;
					SoundGo.GetComponent<Sounds>().BoxingBell2();
					AttackBtnsGO.SetActive(value: true);
					StartGameBool = false;
				}
			}
			if (!StopBool)
			{
				// Once the boxers are under 3.25 units apart, StartFight is cleared on both
				// animators, and StopBool keeps this to once per round.
				float num = Vector3.Distance(Player1.transform.position, Player2.transform.position);
				if (num < 3.25f)
				{
					StopBool = true;
					Player1_Animator.SetBool("StartFight", value: false);
					Player2_Animator.SetBool("StartFight", value: false);
				}
			}
		}
	}
}
