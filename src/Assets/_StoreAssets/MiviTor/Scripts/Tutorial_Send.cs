/*
 * Forwards movement and punch names from the tutorial to the TutorialScript on TutorialGO while
 * TutorialBool is set. Each method compares the string against fixed names and calls the matching
 * handler. An unknown name, or TutorialBool being false, does nothing.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Tutorial_Send : MonoBehaviour
{

	/// <summary>
	/// Gate for both methods; while it is false every call is ignored.
	/// </summary>
	public bool TutorialBool;
	/// <summary>
	/// Must carry a TutorialScript, which is looked up again on every matching call.
	/// </summary>
	public GameObject TutorialGO;

	public void Tutorial_Send_MoveString (string MoveString)
	{
		if (TutorialBool) {
			if (MoveString == "Forward") {
				TutorialGO.GetComponent<TutorialScript> ().RecieveResult_Moevemnt_Forward_1 ();
			}
			if (MoveString == "Backward") {
				TutorialGO.GetComponent<TutorialScript> ().RecieveResult_Moevemnt_Backward_1 ();
			}
			if (MoveString == "Right") {
				TutorialGO.GetComponent<TutorialScript> ().RecieveResult_Moevemnt_Right_1 ();
			}
			if (MoveString == "Left") {
				TutorialGO.GetComponent<TutorialScript> ().RecieveResult_Moevemnt_Left_1 ();
			}
			// The Big variants are separate names, so "ForwardBig" does not also trigger the
			// "Forward" handler.
			if (MoveString == "ForwardBig") {
				TutorialGO.GetComponent<TutorialScript> ().RecieveResult_Moevemnt_Forward_1_BIG ();
			}
			if (MoveString == "BackwardBig") {
				TutorialGO.GetComponent<TutorialScript> ().RecieveResult_Moevemnt_Backward_1_BIG ();
			}
			if (MoveString == "RightBig") {
				TutorialGO.GetComponent<TutorialScript> ().RecieveResult_Moevemnt_Right_1_BIG ();
			}
			if (MoveString == "LeftBig") {
				TutorialGO.GetComponent<TutorialScript> ().RecieveResult_Moevemnt_Left_1_BIG ();
			}
		}
	}

	public void Tutorial_Send_PunchString (string PunchString)
	{
		if (TutorialBool) {
			// Comparison is exact and case-sensitive.
			if (PunchString == "Jab") {
				TutorialGO.GetComponent<TutorialScript> ().Tutorial_Jab ();
			}
			if (PunchString == "Hook") {
				TutorialGO.GetComponent<TutorialScript> ().TutorialHooks ();
			}
			if (PunchString == "Uppercut") {
				TutorialGO.GetComponent<TutorialScript> ().Tutorial_UpperCut ();
			}
			if (PunchString == "BodyPunch") {
				TutorialGO.GetComponent<TutorialScript> ().TutorialBodyPunches ();
			}
		}
	}
}
