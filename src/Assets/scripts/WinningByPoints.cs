/*
 * Ends a round decided on points. WinPoints freezes the fight: it hides the minigame, resets and
 * disables both inputs, turns off AI, Controller, RoundTimer, StartScript and TouchScript, and
 * sets "StopFightBool". It then copies both scores to WinBoard, rings the bell and starts
 * DelayLogo. After 2.5 s DelayLogo plays the logo sound, and 0.5 s later it plays the win sound,
 * picks the winner and calls Ending.StartEndScene(0).
 */
using UnityEngine;
using System.Collections;

public class WinningByPoints : MonoBehaviour {

public Vector3 Player1Pos;
public Vector3 Player2Pos;

public GameObject Player1;
public GameObject Player2;
public GameObject MainCamera;
private bool Playerbool;
public GameObject SoundsGO;
public GameObject MiniGameGO;
public GameObject BigBorderGO;
public GameObject ComboBarGO;
public GameObject GameLogicGO;

public int Player1Points;
public int Player2Points;
public GameObject WinBoardGO;
public GameObject JoyStickGO;

public void WinPoints ()
{
	MiniGameGO.SetActive (false);
	// Inputs are reset while still enabled, before they are switched off below.
	Player1.GetComponent<InputScript> ().ResetInputScript ();
	Player2.GetComponent<InputScript> ().ResetInputScript ();
	// If player 2's AICombat reports GroundBool2, player 1's ground state is ended through Tackle.
	if (Player2.GetComponent<AICombat> ().GroundBool2) {
		Player1.GetComponent<Tackle> ().DeactivateGround ();
	}
	WinBoardGO.GetComponent<WinBoard> ().Player1_WinningByPoints = Player1Points;
	WinBoardGO.GetComponent<WinBoard> ().Player2_WinningByPoints = Player2Points;
	JoyStickGO.SetActive (false);
	gameObject.GetComponent<Controller> ().enabled = false;
	gameObject.GetComponent<RoundTimer> ().enabled = false;
	gameObject.GetComponent<StartScript> ().enabled = false;
	Player1.GetComponent<Animator> ().SetBool ("StopFightBool", true);
	Player2.GetComponent<Animator> ().SetBool ("StopFightBool", true);
	gameObject.GetComponent<TouchScript> ().enabled = false;
	Player1.GetComponent<InputScript> ().enabled = false;
	Player2.GetComponent<InputScript> ().enabled = false;
	Player2.GetComponent<AICombat> ().enabled = false;
	Player2.GetComponent<AIMovement> ().enabled = false;
	StartCoroutine (DelayLogo ());
	SoundsGO.GetComponent<Sounds> ().BoxingBell2 ();
}

IEnumerator DelayLogo()
{
	yield return new WaitForSeconds (2.5f);
	SoundsGO.GetComponent<Sounds> ().BoxLogoSoundPlay ();
	yield return new WaitForSeconds (0.5f);
	gameObject.GetComponent<StartScript> ().DisableAnimations ();
	SoundsGO.GetComponent<Sounds> ().WinSoundFunc ();
	// A tie goes to player 1: 5 points against 5 sets Player1WinsBool to true.
	if (Player1Points >= Player2Points) {
		GetComponent<Ending> ().Player1WinsBool = true;
	} else {
		GetComponent<Ending> ().Player1WinsBool = false;
	}
	WinBoardGO.GetComponent<WinBoard> ().WinningByPointsBool = true;
	GetComponent<Ending> ().WinnerByDecissionBool = true;
	GetComponent<Ending> ().StartEndScene (0);
}







}
