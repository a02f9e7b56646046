using UnityEngine;
using System.Collections;

//Shows the KO again through the replay cameras, one after the other, then lets WinScript show the win board
public class ReplayScript : MonoBehaviour {

	public GameObject MainCamGO;
	public GameObject[] ReplayCamGOs;
	public float CamTime = 2.5f;

	public bool Player1KOs; //true: Player1 is the one knocked out
	public GameObject WinnerPlayer;
	public GameObject LooserPlayer;

	public void FirsCamStart(bool player1KOs){
		Player1KOs = player1KOs;
		WinScript Win_Script = GetComponent<WinScript> ();

		if (Player1KOs) {
			LooserPlayer = Win_Script.Player1;
			WinnerPlayer = Win_Script.Player2;
		} else {
			LooserPlayer = Win_Script.Player2;
			WinnerPlayer = Win_Script.Player1;
		}

		if (MainCamGO) {
			MainCamGO.SetActive (false);
		}
		StartCoroutine (ReplayCamsSequence ());
	}

	IEnumerator ReplayCamsSequence(){
		for (int i = 0; i < ReplayCamGOs.Length; i++) {
			ShowReplayCam (i);
			yield return new WaitForSeconds (CamTime);
			ReplayCamGOs [i].SetActive (false);
		}

		if (MainCamGO) {
			MainCamGO.SetActive (true);
		}
		GetComponent<WinScript> ().StartWinBoardBool = true;
	}

	void ShowReplayCam(int CamInt){
		ReplayCams Cam = ReplayCamGOs [CamInt].GetComponent<ReplayCams> ();
		if (Cam) {
			//the first camera shows the one knocked out, the others both fighters
			if (CamInt == 0) {
				Cam.Player1 = LooserPlayer;
				Cam.Player2 = LooserPlayer;
				Cam.Player1Head = HeadOf (LooserPlayer);
				Cam.Player2Head = HeadOf (LooserPlayer);
			} else {
				Cam.Player1 = WinnerPlayer;
				Cam.Player2 = LooserPlayer;
				Cam.Player1Head = HeadOf (WinnerPlayer);
				Cam.Player2Head = HeadOf (LooserPlayer);
			}
			Cam.enabled = true;
		}
		ReplayCamGOs [CamInt].SetActive (true);
	}

	GameObject HeadOf(GameObject PlayerGO){
		Transform Head = PlayerGO.transform.FindDeepChild ("Bip001 Head");
		if (Head) {
			return Head.gameObject;
		}
		return PlayerGO;
	}
}
