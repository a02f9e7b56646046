/*
 * Runs the post-fight sequence as a chain of coroutines. StartEndScene freezes both fighters and
 * all input, records the winner and each fighter's pose at the knockout, then takes one of two
 * paths. A knockout plays slow motion (Ending1), a logo cut (Ending2), three replays of the last
 * punch (Ending3 to Ending5), an arena view (Ending6) and a final podium (Ending7). A decision
 * jumps straight to the end through SkipEnding. Each stage starts the next only while SkipBool is
 * false, so SkipEnding stops the chain at the current wait and starts the final stage itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Events;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
/// <summary>
/// Reads Controller, TouchScript, StartScript and an AudioSource from its own GameObject with
/// GetComponent and no null checks, so all of them must sit on the same object.
/// </summary>
public class Ending : MonoBehaviour {
	public  GameObject Player1GO;
	public  GameObject Player2GO;
	public GameObject EndingFlashingUI;
	public GameObject AnnouncerGO;
	public GameObject UnityAdsGO;

	public GameObject LaserLightsGO;

	/// <summary>
	/// When true, CrowdSound keeps the ambient crowd clip looping; otherwise the clip plays once.
	/// </summary>
	public bool GymBool;
	public bool SmalArenaBool;
	public bool MediumArenaBool;
	public bool BigArenaBool;
	public AudioClip KO_Sound;
	/// <summary>
	/// Checked at the end of Ending2: when true, the replays are skipped and SkipEnding jumps to
	/// the final stage.
	/// </summary>
	public bool EndingOnGroundBool;
	public AudioClip KO_Sound2;

	public GameObject AmbientSoundGO;
	public AudioClip LogoTransitionSound;

	/// <summary>
	/// Set only by SkipEnding in this class. Every stage checks it after its wait and starts the
	/// next stage only while it is still false.
	/// </summary>
	public bool SkipBool;
	public GameObject MainCamGO;
	public GameObject KO_Sound_Source;
	/// <summary>
	/// Must be set before StartEndScene. It picks WinnerPlayer and LooserPlayer, picks which
	/// fighter gets the KO pulse in Ending1, and gates every progress check in CheckGameMode.
	/// </summary>
	public bool Player1WinsBool;
	public GameObject WinnerPlayer;
	public GameObject LooserPlayer;
	/// <summary>
	/// Attack value copied from StartEndScene's argument and replayed on the winner's animator in
	/// Ending3, Ending4 and Ending5.
	/// </summary>
	public int LastPunchInt;
	/// <summary>
	/// Poses captured at the moment of the knockout. Each replay stage puts both fighters back here
	/// before replaying the last punch.
	/// </summary>
	public Vector3 KO_Pos_Winner;
	public Vector3 KO_Pos_Looser;
	public Vector3 KO_Angle_Winner;
	public Vector3 KO_Angle_Looser;

	public  GameObject ReplayCamsGOS;
	public  GameObject UI_BtnsGO;
	/// <summary>
	/// Deactivated by StartEndScene; null entries are skipped.
	/// </summary>
	public  GameObject[] ResetGOs;

	/// <summary>
	/// When true, StartEndScene skips the slow motion and replays and goes through SkipEnding to
	/// Ending6, which starts the ending theme at once.
	/// </summary>
	public bool WinnerByDecissionBool;

	private float SaturationF;
	public  GameObject PosLooser;
	public  GameObject PosWinner;

	public  GameObject EndingCam1GO;
	public  GameObject LogoTransitionGO;
	public  GameObject PosWinner1;
	public GameObject JoyStickGO;
	public GameObject ReplayCamGO1;
	public GameObject ReplayCamGO1_SubCam;
	public  GameObject ReplayCamGO2_SubCam;
	public  GameObject ReplayCamGO3_SubCam;
	public GameObject ReplayCamGO2;
	public  GameObject ReplayCamGO3;
	public  GameObject EndingCamArenaView;

	public  GameObject WinnerPlaceEndGO;
	public  GameObject LooserPlaceEndGO;

	public AudioClip EndingThemeSound;

	public GameObject Crowd3D;
	public GameObject Crowd2D;
	public GameObject LastCamGO;
	public GameObject VeryLastCamAngle;
	public GameObject WinboardGO;
	public GameObject SkipGO;

	/// <summary>
	/// Result flags read by Ending7. Each set flag triggers its own announcer call and winboard
	/// flag, so more than one can fire.
	/// </summary>
	public bool KO_Bool;
	public bool TKO_Bool;
	/// <summary>
	/// Widens the range of victory poses Ending7 picks for the winner.
	/// </summary>
	public bool BigCelebrationBool;
	public bool WinnerBySubmission;

	/// <summary>
	/// Scratch value for the challenge and tournament checks in CheckGameMode. It is loaded and
	/// incremented there but never written back.
	/// </summary>
	int YourStageInt;

	//BigCelebration
	public GameObject[] BigCelebrationShow;
	/// <summary>
	/// Together with BigCelebrationShow, toggled in full by StartBigCelebration with no null
	/// checks, so every slot must be assigned.
	/// </summary>
	public GameObject[] BigCelebrationHide;
	public GameObject BigCelebrationPosition;

	/// <summary>
	/// Shown only by the career stage 130 celebration.
	/// </summary>
	public GameObject BigCelebration_130;
	public GameObject WitchHat1;
	public GameObject WitchHat2;

	/// <summary>
	/// Uses this object's own AudioSource, unlike the other sound methods, which share
	/// KO_Sound_Source.
	/// </summary>
	public void PlayKO_Sound()
	{
		gameObject.GetComponent<AudioSource> ().clip = KO_Sound;
		gameObject.GetComponent<AudioSource> ().Play();
	}
	/// <summary>
	/// KO_Sound2, the logo sound and the ending theme all play on KO_Sound_Source, so starting one
	/// replaces whichever clip was playing there.
	/// </summary>
	public void PlayKO_Sound2()
	{
		KO_Sound_Source.GetComponent<AudioSource> ().clip = KO_Sound2;
		KO_Sound_Source.GetComponent<AudioSource> ().Play();
	}
	public void CrowdSound()
	{
		// The loop flag is set before SucessSound, so it applies to the sound that method plays.
		if(!GymBool)
		{
			AmbientSoundGO.GetComponent<AudioSource> ().loop = false;
		}
		else
		{
			AmbientSoundGO.GetComponent<AudioSource> ().loop = true;
		}
		AmbientSoundGO.GetComponent<PlaySingleAudio> ().SucessSound ();
	}
	public void PlayLogoTransitionSound()
	{
		KO_Sound_Source.GetComponent<AudioSource> ().clip = LogoTransitionSound;
		KO_Sound_Source.GetComponent<AudioSource> ().Play();
	}
	///StartEnding 
	public void StartEndScene(int LastPunchInt2){
		// Entry point for the ending. All input and the AI are switched off first so neither
		// fighter can act while the sequence runs.
		ResetAgain ();
		Player1GO.GetComponent<Tackle> ().GameOverBool = true;
		Player2GO.GetComponent<Tackle> ().GameOverBool = true;
		Player1GO.GetComponent<Tackle> ().enabled = false; 
		Player2GO.GetComponent<Tackle> ().enabled = false; 

		// Null slots are allowed here and simply skipped.
		for(int i= 0; i < ResetGOs.Length ; i++)
		{
			if(ResetGOs[i])
			{
				ResetGOs [i].SetActive (false);
			}
		}
		UI_BtnsGO.SetActive (false);
		// Block and dodge chances drop to zero so neither fighter blocks or dodges during the
		// ending. BlockUp is cleared on the animator too, so a raised guard doesn't stay.
		Player2GO.GetComponent<AICombat> ().Blockchance = 0; 
		Player2GO.GetComponent<AICombat> ().BlockingBool = false; 
		Player2GO.GetComponent<Animator> ().SetBool ("BlockUp", false);

		Player1GO.GetComponent<InputScript> ().DodgeChance = 0; 
		Player2GO.GetComponent<InputScript> ().DodgeChance = 0; 
		// Ending1 starts before WinnerPlayer and the KO poses are assigned below. This works
		// because StartCoroutine runs Ending1 only up to its first yield now, and that part reads
		// only Player1WinsBool and the two player objects.
		if (!WinnerByDecissionBool) 
		{
			StartCoroutine (Ending1 ());
		}

		LastPunchInt = LastPunchInt2;

		// Both branches capture the same data, with the roles swapped.
		if (Player1WinsBool) 
		{
			WinnerPlayer = Player1GO;
			LooserPlayer = Player2GO;
			KO_Pos_Winner = WinnerPlayer.transform.position;
			KO_Angle_Winner = WinnerPlayer.transform.eulerAngles;

			KO_Pos_Looser = LooserPlayer.transform.position;
			KO_Angle_Looser = LooserPlayer.transform.eulerAngles;
		} 
		else 
		{
			WinnerPlayer = Player2GO;
			LooserPlayer = Player1GO;
			KO_Pos_Winner = WinnerPlayer.transform.position;
			KO_Angle_Winner = WinnerPlayer.transform.eulerAngles;

			KO_Pos_Looser = LooserPlayer.transform.position;
			KO_Angle_Looser = LooserPlayer.transform.eulerAngles;
		}
		// A decision has no knockout to replay. SkipEnding sets SkipBool and goes to the end;
		// Ending1 was not started on this path.
		if (WinnerByDecissionBool) 
		{
			SkipEnding ();
		}
	}

	//Start Slowmotion
	public IEnumerator Ending1()
	{
		// WaitForSeconds counts scaled time, so at timeScale 0.5 the 0.5, 0.2 and 0.75 second
		// waits last about 1, 0.4 and 1.5 real seconds. The last 1.25 s wait runs at normal speed,
		// about 4.15 s in all.
		Player1GO.GetComponent<Tackle> ().GameOverBool = true;
		Player2GO.GetComponent<Tackle> ().GameOverBool = true;
		MainCamGO.GetComponent<CameraScript> ().RotateCamBool = true;

		PlayKO_Sound ();
		MainCamGO.GetComponent<Animator> ().enabled = true ;
		MainCamGO.GetComponent<Animator> ().Play ("Colorize");
		MainCamGO.GetComponent<ColorCorrectionCurves> ().enabled = true ;
		Time.timeScale = 0.5f;
		EndingFlashingUI.SetActive (true);
		EndingFlashingUI.GetComponent<Animator> ().Play ("FlashingAnimation");

		yield return new WaitForSeconds (0.5f);
		MainCamGO.GetComponent<CameraScript> ().RotateCamBool = false;

		Player1GO.GetComponent<Tackle> ().GameOverBool = true;
		Player2GO.GetComponent<Tackle> ().GameOverBool = true;

		// KO is set to 100 on the winner's animator here and cleared after the 0.2 s wait below,
		// so the value is only briefly raised.
		if (Player1WinsBool){
			Player1GO.GetComponent<Animator> ().SetInteger ("KO", 100);
		} else {
			Player2GO.GetComponent<Animator> ().SetInteger ("KO", 100);
		}

		yield return new WaitForSeconds (0.2f);

		// Only the winner's LookAtScript comes back on; ResetAgain switched the loser's off.
		if (Player1WinsBool){
			Player1GO.GetComponent<Animator> ().SetInteger ("KO", 0);
			Player1GO.gameObject.GetComponent<LookAtScript> ().enabled = true ;


		}

		else{
			Player2GO.gameObject.GetComponent<LookAtScript> ().enabled = true;
			Player2GO.GetComponent<Animator> ().SetInteger ("KO", 0);

			
		}
		yield return new WaitForSeconds (0.75f);
		// Normal speed and colors return before the sequence moves on.
		Time.timeScale = 1f;
		MainCamGO.GetComponent<ColorCorrectionCurves> ().enabled = false ;

		yield return new WaitForSeconds (1.25f);
		// If SkipEnding ran during these waits, the chain stops here.
		if (!SkipBool) {
			StartCoroutine (Ending2 ());
		}
	}
	void  ResetBothPlayers(){
		Player1GO.GetComponent<Animator> ().SetInteger ("KO", 0);
		Player2GO.GetComponent<Animator> ().SetInteger ("KO", 0);
	}
	/// <summary>
	/// Called by StartEndScene, Ending2 and Ending4. Player2GO's AI is always disabled, whoever
	/// won. The loser's LookAtScript is chosen through Player1WinsBool.
	/// </summary>
	void ResetAgain()
	{
		GetComponent<Controller> ().enabled = false; 
		GetComponent<TouchScript> ().enabled = false; 
		JoyStickGO.SetActive (false); 
		GetComponent<StartScript> ().DisableInputScript (); 
		if (Player1WinsBool) {
			Player2GO.gameObject.GetComponent <LookAtScript> ().enabled = false; 
		} else {
			Player1GO.gameObject.GetComponent <LookAtScript> ().enabled = false; 

		}
		Player2GO.gameObject.GetComponent <AIMovement> ().enabled = false; 
		Player2GO.gameObject.GetComponent <AICombat> ().enabled = false; 

	}
	public IEnumerator Ending2()
	{
		// EndGround is called on Player2GO's Tackle whichever fighter lost.
		Player2GO.GetComponent<Tackle> ().EndGround ();

		ResetAgain ();
		CrowdSound();
		LogoTransitionGO.SetActive (true);
		LogoTransitionGO.GetComponent<Animator> ().Play ("BoxingLogoAnim");

		// The main camera is swapped for EndingCam1 behind the logo transition.
		MainCamGO.SetActive (false);
		EndingCam1GO.SetActive (true);


		// Rebind resets both animators to their default state and KO is cleared, so the Play calls
		// below start clean and no KO transition fires again.
		ResetCompleteController ();
		WinnerPlayer.GetComponent<Animator> ().SetInteger ("KO", 0);
		LooserPlayer.GetComponent<Animator> ().SetInteger ("KO", 0);
		LooserPlayer.GetComponent<Animator> ().Play ("SittingDazedKO");




		int rndendingInt = Random.Range (0, 0);
		if (rndendingInt == 0) {
			WinnerPlayer.transform.position = PosWinner.transform.position;
			WinnerPlayer.transform.eulerAngles = PosWinner.transform.eulerAngles;
			WinnerPlayer.GetComponent<Animator> ().Play ("EndingVictory");

		} else {
			EndingCam1GO.GetComponent<Animator> ().Play ("EndingAnimation 2");
			WinnerPlayer.GetComponent<Animator> ().Play ("CageFlip");

			WinnerPlayer.transform.position = PosWinner1.transform.position;
			WinnerPlayer.transform.eulerAngles = PosWinner1.transform.eulerAngles;
		}
		// The loser is placed at PosLooser while playing the dazed sitting pose set above.
		LooserPlayer.transform.position = PosLooser.transform.position;
		LooserPlayer.transform.eulerAngles = PosLooser.transform.eulerAngles;

		// The two waits add up to 7.7 s at normal speed before the fog objects are switched.
		yield return new WaitForSeconds (5.7f);

		yield return new WaitForSeconds (2.0f);
		if (GetComponent<StartScript> ().VolumetricFogGO) {
			GetComponent<StartScript> ().VolumetricFogGO.SetActive (true);
		}
		if (GetComponent<StartScript> ().Normal_Fog) {
			GetComponent<StartScript> ().Normal_Fog.SetActive (false);
		}


		// When the fight ended on the ground, SkipEnding sets SkipBool, so the check below does
		// not start Ending3.
		if(EndingOnGroundBool)
		{
			SkipEnding ();
		}
		if (!SkipBool) {
			StartCoroutine (Ending3 ());
		}
	}
	public IEnumerator Ending3()
	{
		
		// Time runs at 0.65 here, and Ending4 and Ending5 keep it, so each 2.5 s replay wait lasts
		// about 3.85 real seconds. The skip button stays visible until Ending7 hides it.
		SkipGO.SetActive (true);
		Time.timeScale = 0.65f;
		EndingFlashingUI.GetComponent<Animator> ().Rebind();
		EndingFlashingUI.GetComponent<Animator> ().Play ("FlashingAnimation"); 
		ResetCompleteController ();
		EndingCam1GO.SetActive (false);

		ReplayCamGO1.GetComponent<Animator> ().enabled = true;
		ReplayCamGO1.GetComponent<Animator> ().Play ("Colorize");
		ReplayCamGO1_SubCam.GetComponent<Animator> ().Play ("Colorize");
		ReplayCamGO1.GetComponent<ColorCorrectionCurves> ().enabled = true;
		ReplayCamGO1_SubCam.GetComponent<ColorCorrectionCurves> ().enabled = true;
		ReplayCamGO1.GetComponent<ReplayCams> ().enabled = true;
		// All four targets of this camera are the loser, so the first replay follows only the
		// losing fighter.
		ReplayCamGO1.GetComponent<ReplayCams> ().Player1 = LooserPlayer ;
		ReplayCamGO1.GetComponent<ReplayCams> ().Player2 = LooserPlayer ;
		ReplayCamGO1.GetComponent<ReplayCams> ().Player1Head = LooserPlayer ;
		ReplayCamGO1.GetComponent<ReplayCams> ().Player2Head = LooserPlayer ;
		ReplayCamGO1.SetActive (true);
		// Rebinding after activation and playing Colorize again restarts the color effect from its
		// first frame.
		ReplayCamGO1.GetComponent<Animator> ().Rebind();
		ReplayCamGO1.GetComponent<Animator> ().enabled = true;
		ReplayCamGO1.GetComponent<Animator> ().Play ("Colorize");
		ReplayCamGO1.GetComponent<ColorCorrectionCurves> ().enabled = true;
		// Both fighters go back to their knockout poses so the punch replays from where it landed.
		LooserPlayer.transform.position = KO_Pos_Looser;
		LooserPlayer.transform.eulerAngles = KO_Angle_Looser;

		WinnerPlayer.transform.position = KO_Pos_Winner;
		WinnerPlayer.transform.eulerAngles = KO_Angle_Winner;
		// Lerp with t = 0 returns its first argument, so the replay rig sits at the loser's KO
		// position, turned the way the winner faced.
		ReplayCamsGOS.transform.position = Vector3.Lerp (KO_Pos_Looser, KO_Pos_Winner, 0);
		ReplayCamsGOS.transform.eulerAngles = WinnerPlayer.transform.eulerAngles;


		// Setting Attack to the stored value makes the winner's animator play the last punch
		// again.
		WinnerPlayer.GetComponent<Animator> ().SetInteger ("Attack", LastPunchInt);
		yield return new WaitForSeconds (2.5f);
		if (!SkipBool) {
			StartCoroutine (Ending4 ());
		}
	}
	public IEnumerator Ending4()
	{
		// Second replay: the same restore-and-punch steps as Ending3, but through ReplayCamGO2,
		// which tracks both winner and loser.
		ResetAgain ();
		ResetCompleteController ();
		ReplayCamGO1.SetActive (false);

		ReplayCamGO2.GetComponent<ReplayCams> ().enabled = true;
		ReplayCamGO2.GetComponent<ReplayCams> ().Player1 = WinnerPlayer ;
		ReplayCamGO2.GetComponent<ReplayCams> ().Player2 = LooserPlayer ;
		ReplayCamGO2.GetComponent<ReplayCams> ().Player1Head = WinnerPlayer ;
		ReplayCamGO2.GetComponent<ReplayCams> ().Player2Head = LooserPlayer ;
		ReplayCamGO2.SetActive (true);
		ReplayCamGO2.GetComponent<Animator> ().Rebind();
		ReplayCamGO2.GetComponent<Animator> ().enabled = true;
		ReplayCamGO2.GetComponent<Animator> ().Play ("Colorize");
		ReplayCamGO2.GetComponent<ColorCorrectionCurves> ().enabled = true;

		ReplayCamGO2_SubCam.GetComponent<Animator> ().Play ("Colorize");
		ReplayCamGO2_SubCam.GetComponent<ColorCorrectionCurves> ().enabled = true;

		EndingFlashingUI.GetComponent<Animator> ().Rebind();
		EndingFlashingUI.GetComponent<Animator> ().Play ("FlashingAnimation"); 

		LooserPlayer.transform.position = KO_Pos_Looser;
		LooserPlayer.transform.eulerAngles = KO_Angle_Looser;
		WinnerPlayer.transform.position = KO_Pos_Winner;
		WinnerPlayer.transform.eulerAngles = KO_Angle_Winner;
		WinnerPlayer.GetComponent<Animator> ().SetInteger ("Attack", LastPunchInt);
		yield return new WaitForSeconds (2.5f);
		if (!SkipBool) {
			StartCoroutine (Ending5 ());
		}
	}
	public IEnumerator Ending5()
	{
		// Third replay, through ReplayCamGO3. The flashing overlay is rebound so it restarts for
		// each cut.
		EndingFlashingUI.GetComponent<Animator> ().Rebind();
		EndingFlashingUI.GetComponent<Animator> ().Play ("FlashingAnimation"); 

		ResetCompleteController ();
		ReplayCamGO2.SetActive (false);

		ReplayCamGO3_SubCam.GetComponent<Animator> ().Play ("Colorize");
		ReplayCamGO3_SubCam.GetComponent<ColorCorrectionCurves> ().enabled = true;

		ReplayCamGO3.GetComponent<Animator> ().Rebind();
		ReplayCamGO3.GetComponent<Animator> ().enabled = true;
		ReplayCamGO3.GetComponent<Animator> ().Play ("Colorize");
		ReplayCamGO3.GetComponent<ColorCorrectionCurves> ().enabled = true;
		ReplayCamGO3.GetComponent<ReplayCams> ().enabled = true;
		ReplayCamGO3.GetComponent<ReplayCams> ().Player1 = WinnerPlayer;
		ReplayCamGO3.GetComponent<ReplayCams> ().Player2 = LooserPlayer ;
		ReplayCamGO3.GetComponent<ReplayCams> ().Player1Head = WinnerPlayer ;
		ReplayCamGO3.GetComponent<ReplayCams> ().Player2Head = LooserPlayer ;
		ReplayCamGO3.SetActive (true);

		LooserPlayer.transform.position = KO_Pos_Looser;
		LooserPlayer.transform.eulerAngles = KO_Angle_Looser;
		WinnerPlayer.transform.position = KO_Pos_Winner;
		WinnerPlayer.transform.eulerAngles = KO_Angle_Winner;
		WinnerPlayer.GetComponent<Animator> ().SetInteger ("Attack", LastPunchInt);
		yield return new WaitForSeconds (2.5f);
		// The camera is switched off after the wait even when SkipBool is set.
		ReplayCamGO3.SetActive (false);
		if (!SkipBool) {
			StartCoroutine (Ending6 ());
		}
	}
	/// <summary>
	/// Rebind returns both fighters' animators to their default state. The stages from Ending2 to
	/// Ending6 and SkipEnding call it so earlier animation states don't carry into the next
	/// placement.
	/// </summary>
	public void ResetCompleteController(){
		Player1GO.GetComponent<Animator> ().Rebind();
		Player2GO.GetComponent<Animator> ().Rebind();

	}
	public void EndingThemeSoundF()
	{
		KO_Sound_Source.GetComponent<AudioSource> ().clip = EndingThemeSound;
		KO_Sound_Source.GetComponent<AudioSource> ().Play();
	}
	public IEnumerator Ending6()
	{
		// Ring material shininess for the arena view; Ending7 sets a different value.
		GetComponent<StartScript> ().Ring_Mesh.materials[0].SetFloat ("_Shininess" , 0.164f);
		if(LaserLightsGO)
		{
			LaserLightsGO.SetActive(true);
		}
		// On a decision the theme starts at once; otherwise it starts after the 5 s wait below.
		if(WinnerByDecissionBool)
		{
			EndingThemeSoundF ();
		}
		Time.timeScale = 1f;

		EndingCamArenaView.SetActive (true);
		// Crowd2D is touched only when Crowd3D is assigned.
		if(Crowd3D)
		{
		Crowd3D.SetActive (true);
		Crowd2D.SetActive (false);
		}

		ResetCompleteController ();
		// Both LookAtScripts are turned off so the fighters keep the rotations of their end
		// places.
		Player1GO.gameObject.GetComponent <LookAtScript> ().enabled = false; 
		Player2GO.gameObject.GetComponent <LookAtScript> ().enabled = false; 
		LooserPlayer.GetComponent<Animator> ().SetInteger ("KO", 0);
		WinnerPlayer.GetComponent<Animator> ().SetInteger ("KO", 0);
		LooserPlayer.transform.position = LooserPlaceEndGO.transform.position;
		LooserPlayer.transform.eulerAngles = LooserPlaceEndGO.transform.eulerAngles;
		WinnerPlayer.transform.position = WinnerPlaceEndGO.transform.position;
		WinnerPlayer.transform.eulerAngles = WinnerPlaceEndGO.transform.eulerAngles;
		LooserPlayer.GetComponent<Animator> ().Play ("WarmingUpP2");
		WinnerPlayer.GetComponent<Animator> ().Play ("WarmingUpP1");
		yield return new WaitForSeconds (5.0f);
		// On the decision path Ending6 is entered from SkipEnding, which has already set SkipBool.
		// The else branch therefore starts Ending7, and the check below does not start it a second
		// time.
		if(!WinnerByDecissionBool)
		{
			EndingThemeSoundF ();
		}
		else
		{
			StartCoroutine (Ending7 ());

		}



		if (!SkipBool) {
			StartCoroutine (Ending7 ());
		}
	}
	/// <summary>
	/// Jumps to the end from any stage: only LastCamGO stays on and both fighters move to their end
	/// places. Stages still waiting finish their current step after the wait but start nothing new,
	/// since SkipBool is now set. For example, Ending5 still switches ReplayCamGO3 off.
	/// </summary>
	public void SkipEnding(){
		Player1GO.gameObject.GetComponent <LookAtScript> ().enabled = false; 
		Player2GO.gameObject.GetComponent <LookAtScript> ().enabled = false; 
		if (GetComponent<StartScript> ().VolumetricFogGO) {
			GetComponent<StartScript> ().VolumetricFogGO.SetActive (true);
		}
		if (GetComponent<StartScript> ().Normal_Fog) {
			GetComponent<StartScript> ().Normal_Fog.SetActive (false);
		}
		SkipBool = true;
		if(LaserLightsGO)
		{
			LaserLightsGO.SetActive(true);
		}
		EndingCam1GO.SetActive (false);
		MainCamGO.SetActive (false);
		ReplayCamGO1.SetActive (false);
		ReplayCamGO2.SetActive (false);
		ReplayCamGO3.SetActive (false);
		EndingCamArenaView.SetActive (false);
		LastCamGO.SetActive (true);
		ResetCompleteController ();
		// Winner and loser are reassigned from Player1WinsBool so the placement below matches the
		// current result.
		if(Player1WinsBool)
		{
			WinnerPlayer = Player1GO;
			LooserPlayer = Player2GO;
		}
		else
		{
			WinnerPlayer = Player2GO;
			LooserPlayer = Player1GO;
		}
		LooserPlayer.GetComponent<Animator> ().SetInteger ("KO", 0);
		WinnerPlayer.GetComponent<Animator> ().SetInteger ("KO", 0);
		LooserPlayer.transform.position = LooserPlaceEndGO.transform.position;
		LooserPlayer.transform.eulerAngles = LooserPlaceEndGO.transform.eulerAngles;
		WinnerPlayer.transform.position = WinnerPlaceEndGO.transform.position;
		WinnerPlayer.transform.eulerAngles = WinnerPlaceEndGO.transform.eulerAngles;
		// A decision goes through Ending6, which reactivates EndingCamArenaView for the warm-up
		// before Ending7 runs.
		if (!WinnerByDecissionBool) {
			StartCoroutine (Ending7 ());
		} else {
			StartCoroutine (Ending6 ());
		}
	}
	public IEnumerator Ending7()
	{

		// Crowd, lights and the ring material are set again here because SkipEnding can reach this
		// stage without Ending6.
		if(Crowd3D)
		{
		Crowd3D.SetActive (true);
		Crowd2D.SetActive (false);
		}
		if(LaserLightsGO)
		{
			LaserLightsGO.SetActive(true);
		}

		GetComponent<StartScript> ().Ring_Mesh.materials[0].SetFloat ("_Shininess" , 0.03900001f);
		EndingCamArenaView.SetActive (false);
		LastCamGO.SetActive (true);

		// Runs after LastCamGO is activated, because the celebration branches play animations on
		// that camera.
		CheckGameMode ();

		// Nothing is announced and no winboard flag is set when AnnouncerGO is unassigned.
		if (AnnouncerGO) 
		{
			if (TKO_Bool) {
				AnnouncerGO.GetComponent<Announcer> ().TKOSound ();
				WinboardGO.GetComponent<WinBoard> ().YouWonByKOBool = true;
			}
			if (KO_Bool) {
				AnnouncerGO.GetComponent<Announcer> ().KO_Sound ();
				WinboardGO.GetComponent<WinBoard> ().YouWonByKOBool = true;
			}
			if(WinnerByDecissionBool)
			{
				  AnnouncerGO.GetComponent<Announcer> ().Winner_By_DecissionF ();

			}
			if(WinnerBySubmission)
			{
				 AnnouncerGO.GetComponent<Announcer> ().Winner_By_SubmissionF ();
				 WinboardGO.GetComponent<WinBoard> ().YouWonBySubmissionBool = true;
			}
		}

		SkipGO.SetActive (false);
		// Restores normal speed in case the skip came during a replay running at 0.65.
		Time.timeScale = 1;
		LooserPlayer.GetComponent<Animator> ().Play ("FinalIdleEnding_Looser");
		WinnerPlayer.GetComponent<Animator> ().Play ("FinalIdleEnding_Winner");


		if(BigCelebrationBool)
		{
			// Integer Random.Range excludes its upper bound, giving 99 to 103. Clamped to
			// 100..103, so 100 comes from both 99 and 100 (2 in 5), while 101, 102 and 103 come up
			// once each.
			int RandomAnimation = Random.Range (99,104);
			if (RandomAnimation < 100) {
				RandomAnimation = 100;
			}
			if (RandomAnimation > 103) {
				RandomAnimation = 103;
			}
			WinnerPlayer.GetComponent<Animator> ().SetInteger ("EndingInt" , RandomAnimation);

		}
		else
		{
			// Clamped to 102..103: 99 through 102 all become 102 (4 in 5), and 103 stays (1 in 5).
			int RandomAnimation = Random.Range (99,104);

			if (RandomAnimation < 102) {
				RandomAnimation = 102;
			}
			if (RandomAnimation > 103) {
				RandomAnimation = 103;
			}
			WinnerPlayer.GetComponent<Animator> ().SetInteger ("EndingInt" , RandomAnimation);
		}
		// The loser always gets ending pose 201.
		LooserPlayer.GetComponent<Animator> ().SetInteger ("EndingInt" , 201);
		yield return new WaitForSeconds (2.0f);

		// Fight counter kept in ObscuredPrefs. For example, a stored 0 becomes 1 and is saved; the
		// next time, 1 becomes 2, the full-screen video shows and 0 is saved. The video therefore
		// plays on every second ending.
		int getCurrentVideoShow_Counter = ObscuredPrefs.GetInt ("Shown_Ads");
		getCurrentVideoShow_Counter++;
		if (getCurrentVideoShow_Counter >= 2 && getCurrentVideoShow_Counter != 0) {
			UnityAdsGO.GetComponent<MyBannerAds> ().ShowFullScreenVideo ();
			getCurrentVideoShow_Counter = 0;
		}
		ObscuredPrefs.SetInt ("Shown_Ads" , getCurrentVideoShow_Counter);

		// After 4 more seconds the podium camera hands over to VeryLastCamAngle and the winboard
		// appears.
		yield return new WaitForSeconds (4.0f);
		LastCamGO.SetActive (false);
		VeryLastCamAngle.GetComponent<Animator> ().enabled = true;
		VeryLastCamAngle.SetActive (true);
		WinboardGO.SetActive (true);
		}

	/// <summary>
	/// Shared by career milestones and the challenge and tournament finales. It also tells WinBoard
	/// that the final fight of an event was won.
	/// </summary>
	void StartBigCelebration()
	{
		for(int i = 0 ; i < BigCelebrationShow.Length ; i++)
		{
			BigCelebrationShow [i].SetActive (true);
		}
		for(int i = 0 ; i < BigCelebrationHide.Length ; i++)
		{
			BigCelebrationHide [i].SetActive (false);
		}
		WinboardGO.GetComponent<WinBoard> ().WonFinalFight_OF_Event_Bool = true;
	}
	/// <summary>
	/// Only the listed stages start a celebration: 60, 70, 80 and every 5 from 85 to 130; any other
	/// value does nothing. At 130, BigCelebration_130 is shown and BigCelebrationCam2 replaces the
	/// camera clip that StartBigCelebration_Career just played.
	/// </summary>
	void CheckCelebration(int Career_Stage_Counter)
	{
		switch (Career_Stage_Counter) {

		case 60:
			StartBigCelebration_Career ();
			break;
		case 70:
			StartBigCelebration_Career ();
			break;		
		case 80:
			StartBigCelebration_Career ();
			break;		
		case 85:
			StartBigCelebration_Career ();
			break;		
		case 90:
			StartBigCelebration_Career ();
			break;		
		case 95:
			StartBigCelebration_Career ();
			break;		
		case 100:
			StartBigCelebration_Career ();
			break;		
		case 105:
			StartBigCelebration_Career ();
			break;		
		case 110:
			StartBigCelebration_Career ();
			break;		
		case 115:
			StartBigCelebration_Career ();
			break;	
		case 120:
			StartBigCelebration_Career ();
			break;		
		case 125:
			StartBigCelebration_Career ();
			break;		
		case 130:
			StartBigCelebration_Career ();
			BigCelebration_130.SetActive (true);
			LastCamGO.GetComponent<Animator> ().Play ("BigCelebrationCam2");
			break;														

		}
	}
	 /// <summary>
	 /// Always moves Player1GO. That fighter is the winner here, because CheckGameMode acts only
	 /// when Player1WinsBool is true.
	 /// </summary>
	 void StartBigCelebration_Career()
	{
		LastCamGO.GetComponent<Animator> ().Play ("BigCelebrationCam");
		StartBigCelebration ();
		Player1GO.transform.position = BigCelebrationPosition.transform.position;
		Player1GO.transform.eulerAngles = BigCelebrationPosition.transform.eulerAngles;


	}
	void CheckGameMode()
	{
				// Reads the saved mode name and, for a player 1 win, decides whether this fight
				// completes a career milestone, a challenge or a tournament. Stages are loaded and
				// incremented locally only; nothing here saves the new stage. QuickFight and
				// unknown modes do nothing.
				if (Player1WinsBool) 
				{
						string CurrentGameMode = ES2.Load<string> ("Current_GameMode.txt?tag=Name");
						Debug.Log (CurrentGameMode);
						switch (CurrentGameMode) {
				case "Career":
						if (Player1WinsBool) {
								string Current_Career_Fighter = ObscuredPrefs.GetString ("Current_Career_Fighter");
								// Nothing happens if this fighter has no saved career stage.
								if (ES2.Exists (Current_Career_Fighter + "Career.txt?tag=CareerStage")) {
										int Career_Stage_Counter = ES2.Load<int> (Current_Career_Fighter + "Career.txt?tag=CareerStage");
										Career_Stage_Counter++;
										// Example: a saved stage of 59 becomes 60, and
										// CheckCelebration starts a celebration; a saved 55
										// becomes 56, and nothing happens.
										if (Career_Stage_Counter > 50) {
												CheckCelebration (Career_Stage_Counter);
										}
								}
						}

						break;				
				case "QuickFight":

						break;			
				case "LW_Challenge":

						if (Player1WinsBool && ES2.Exists ("Challenge_Stage_LW.txt?tag=Stage")) {

								YourStageInt = ES2.Load<int> ("Challenge_Stage_LW.txt?tag=Stage");
								// A win counts only when the selected opponent's stage equals the
								// saved stage. Example: saved 6 and selected 6 gives 7, which
								// reaches the threshold and starts the celebration.
								if (ObscuredPrefs.GetInt ("My_Slected_Opponent_Stage") == YourStageInt) {
										YourStageInt += 1;
										if (YourStageInt >= 7) {
												LastCamGO.GetComponent<Animator> ().Play ("BigCelebrationCam");
												StartBigCelebration ();

												// The once flag changes only from 0 to 1, so a
												// second completion leaves it at 1. Every challenge
												// sets its flag, but among the tournaments only LW
												// does.
												if (ObscuredPrefs.GetInt ("Challange_LW_Once") == 0) {
														ObscuredPrefs.SetInt ("Challange_LW_Once", 1);

												}

					
												Player1GO.transform.position = BigCelebrationPosition.transform.position;
												Player1GO.transform.eulerAngles = BigCelebrationPosition.transform.eulerAngles;
										}
								}
						}
						break;				
				case "MW_Challenge":
									// Same rule as LW_Challenge, using the MW stage file and once
									// flag.
									if (Player1WinsBool && ES2.Exists ("Challenge_Stage_MW.txt?tag=Stage")) {
											YourStageInt = ES2.Load<int> ("Challenge_Stage_MW.txt?tag=Stage");
											if (ObscuredPrefs.GetInt ("My_Slected_Opponent_Stage") == YourStageInt) {
													YourStageInt += 1;
													if (YourStageInt >= 7) {
															LastCamGO.GetComponent<Animator> ().Play ("BigCelebrationCam");
															StartBigCelebration ();
															if (ObscuredPrefs.GetInt ("Challange_MW_Once") == 0) {
																	ObscuredPrefs.SetInt ("Challange_MW_Once", 1);
											
															}
											
														Player1GO.transform.position = BigCelebrationPosition.transform.position;
															Player1GO.transform.eulerAngles = BigCelebrationPosition.transform.eulerAngles;
													}
											}
									}
						break;				
				case "HW_Challenge":
						// Same rule as LW_Challenge, using the HW stage file and once flag.
						if (Player1WinsBool && ES2.Exists ("Challenge_Stage_HW.txt?tag=Stage")) {
								YourStageInt = ES2.Load<int> ("Challenge_Stage_HW.txt?tag=Stage");
								if (ObscuredPrefs.GetInt ("My_Slected_Opponent_Stage") == YourStageInt) {
										YourStageInt += 1;
										if (YourStageInt >= 7) {
												LastCamGO.GetComponent<Animator> ().Play ("BigCelebrationCam");
												StartBigCelebration ();
												if (ObscuredPrefs.GetInt ("Challange_HW_Once") == 0) {
														ObscuredPrefs.SetInt ("Challange_HW_Once", 1);
										
												}
							
												Player1GO.transform.position = BigCelebrationPosition.transform.position;
												Player1GO.transform.eulerAngles = BigCelebrationPosition.transform.eulerAngles;
										}
								}
						}
						break;				
				case "Rumble_Challenge":
						// Same rule as LW_Challenge, using the Rumble stage file and once flag.
						if (Player1WinsBool && ES2.Exists ("Challenge_Stage_Rumble.txt?tag=Stage")) {
								YourStageInt = ES2.Load<int> ("Challenge_Stage_Rumble.txt?tag=Stage");
								if (ObscuredPrefs.GetInt ("My_Slected_Opponent_Stage") == YourStageInt) {
										YourStageInt += 1;
										if (YourStageInt >= 7) {
												LastCamGO.GetComponent<Animator> ().Play ("BigCelebrationCam");
												StartBigCelebration ();
												if (ObscuredPrefs.GetInt ("Challange_Rumble_Once") == 0) {
														ObscuredPrefs.SetInt ("Challange_Rumble_Once", 1);
														
												}
												Player1GO.transform.position = BigCelebrationPosition.transform.position;
												Player1GO.transform.eulerAngles = BigCelebrationPosition.transform.eulerAngles;
										}
								}
						}
						break;				
				case "LW_Tournament":
						if (Player1WinsBool && ES2.Exists ("Tournament_Stage_LW.txt?tag=Stage")) {
								YourStageInt = ES2.Load<int> ("Tournament_Stage_LW.txt?tag=Stage");
								// Tournaments use their own selected-opponent key and a threshold
								// of 3. Example: saved 2 and selected 2 gives 3, which starts the
								// celebration.
								if (ObscuredPrefs.GetInt ("My_Slected_Opponent_Stage_Tournament") == YourStageInt) {
										YourStageInt += 1;
										if (YourStageInt >= 3) {
												LastCamGO.GetComponent<Animator> ().Play ("BigCelebrationCam");
												StartBigCelebration ();
												if (ObscuredPrefs.GetInt ("Tournament_LW_Once") == 0) {
														ObscuredPrefs.SetInt ("Tournament_LW_Once", 1);
										
												}
							
												Player1GO.transform.position = BigCelebrationPosition.transform.position;
												Player1GO.transform.eulerAngles = BigCelebrationPosition.transform.eulerAngles;
										}
								}
						}
						break;				
				case "MW_Tournament":
						// Same rule as LW_Tournament, but no once flag is written.
						if (Player1WinsBool && ES2.Exists ("Tournament_Stage_MW.txt?tag=Stage")) {
								YourStageInt = ES2.Load<int> ("Tournament_Stage_MW.txt?tag=Stage");
								if (ObscuredPrefs.GetInt ("My_Slected_Opponent_Stage_Tournament") == YourStageInt) {
										YourStageInt += 1;
										if (YourStageInt >= 3) {
												LastCamGO.GetComponent<Animator> ().Play ("BigCelebrationCam");
												StartBigCelebration ();
												Player1GO.transform.position = BigCelebrationPosition.transform.position;
												Player1GO.transform.eulerAngles = BigCelebrationPosition.transform.eulerAngles;
										
										}
								}
						}
						break;				
				case "HW_Tournament":
						// Same rule as LW_Tournament, but no once flag is written.
						if (Player1WinsBool && ES2.Exists ("Tournament_Stage_HW.txt?tag=Stage")) {
								YourStageInt = ES2.Load<int> ("Tournament_Stage_HW.txt?tag=Stage");
								if (ObscuredPrefs.GetInt ("My_Slected_Opponent_Stage_Tournament") == YourStageInt) {
										YourStageInt += 1;
										if (YourStageInt >= 3) {
												LastCamGO.GetComponent<Animator> ().Play ("BigCelebrationCam");
												StartBigCelebration ();
												Player1GO.transform.position = BigCelebrationPosition.transform.position;
												Player1GO.transform.eulerAngles = BigCelebrationPosition.transform.eulerAngles;
										}
								}
						}
						break;				
				case "Rumble_Tournament":
						// Same rule as LW_Tournament, but no once flag is written.
						if (Player1WinsBool && ES2.Exists ("Tournament_Stage_Rumble.txt?tag=Stage")) {
								YourStageInt = ES2.Load<int> ("Tournament_Stage_Rumble.txt?tag=Stage");
								if (ObscuredPrefs.GetInt ("My_Slected_Opponent_Stage_Tournament") == YourStageInt) {
										YourStageInt += 1;
										if (YourStageInt >= 3) {
												LastCamGO.GetComponent<Animator> ().Play ("BigCelebrationCam");
												StartBigCelebration ();
												Player1GO.transform.position = BigCelebrationPosition.transform.position;
												Player1GO.transform.eulerAngles = BigCelebrationPosition.transform.eulerAngles;

										}
								}
						}
						break;				
				default:
						break;

				}
		}
	
	}
}
