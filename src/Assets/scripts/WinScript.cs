/*
 * Ends a fight on a knockout and can later restore the HUD. Win disables input, Controller,
 * RoundTimer and StartScript on this object, passes the knocked-out side to
 * ReplayScript.FirsCamStart, and hides the HUD borders and buttons. ActivaceWinAgain re-enables
 * StartScript and the HUD but switches off AI and input on both players. Once StartWinBoardBool is
 * true, Update waits 2.5 s and switches to WinCamera1; a coroutine moves to WinCamera2 2.5 s after
 * that.
 */
using UnityEngine;
using System.Collections;

public class WinScript : MonoBehaviour {

public GameObject HidePlayerBorder;
public GameObject Player1;
public GameObject Player2;
public GameObject OldCarema;
public GameObject WinCamera1;
public GameObject WinCamera2;
public GameObject WinCamera1LightGO;
public GameObject WinCameraGym;
public GameObject SoundGO;
public GameObject BigBorderGO;
public GameObject ButtonsGO;
public GameObject ButtonsGO1;
public GameObject ButtonsGO2;
public GameObject ButtonsGO3;
public GameObject KOBarBorder1;
public GameObject KOBarBorder2;
public GameObject SuperPunchBorder;
public bool StartWinBoardBool;
private float timer;
public bool Player1KOs;
private bool CallCommercialOnceBool;


public void Win(bool Player1KO)
{
			
	// DisableInputScript runs before StartScript itself is disabled on the next lines.
	gameObject.GetComponent<StartScript> ().DisableInputScript ();
	gameObject.GetComponent<Controller> ().enabled = false;
	gameObject.GetComponent<RoundTimer> ().enabled = false;
	gameObject.GetComponent<StartScript> ().enabled = false;
	Player1KOs = Player1KO;
	GetComponent<ReplayScript> ().FirsCamStart (Player1KOs);
	BigBorderGO.SetActive (false);
	ButtonsGO.SetActive (false);
	ButtonsGO1.SetActive (false);
	ButtonsGO2.SetActive (false);
	ButtonsGO3.SetActive (false);
	KOBarBorder1.SetActive (false);
	KOBarBorder2.SetActive (false);
	SuperPunchBorder.SetActive (false);
}

public void ActivaceWinAgain()
{
	gameObject.GetComponent<StartScript> ().enabled = true;

	BigBorderGO.SetActive (true);
	ButtonsGO.SetActive (true);
	ButtonsGO1.SetActive (true);
	ButtonsGO2.SetActive (true);
	ButtonsGO3.SetActive (true);
	KOBarBorder1.SetActive (true);
	KOBarBorder2.SetActive (true);
	SuperPunchBorder.SetActive (true);
	Player2.GetComponent<AIMovement> ().enabled = false;
	Player2.GetComponent<AICombat> ().enabled = false;
	Player2.GetComponent<InputScript> ().enabled = false;
	Player1.GetComponent<InputScript> ().enabled = false;
}
		
		
public void WinAnimation (bool DoItOnce)
{
}


IEnumerator StartWinCam2(float waitTime)
{
	yield return new WaitForSeconds(waitTime);
	WinCamera2.SetActive(true);
	WinCamera1.SetActive (false);
}

void Update ()
{
	if(StartWinBoardBool)
	{
		timer += Time.deltaTime;
		if(timer > 2.5f)
		{
			Debug.Log ("LastCAM!!!!");
			OldCarema.SetActive (false);
			WinCamera1.SetActive (true);
			StartCoroutine (StartWinCam2 (2.5f));
			// Resetting the timer and clearing the flag make the camera swap run once each time
			// StartWinBoardBool is set.
			timer = 0.0f;
			HidePlayerBorder.SetActive (false);
			StartWinBoardBool = false;
		}
	}
}
}
