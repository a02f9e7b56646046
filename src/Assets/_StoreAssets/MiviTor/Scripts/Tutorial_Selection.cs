/*
 * Stores the chosen tutorial number under "TutorialChoosen" in ObscuredPrefs.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Tutorial_Selection : MonoBehaviour
{

	public void TutorialSelection (int TutorialInt)
	{
		ObscuredPrefs.SetInt ("TutorialChoosen", TutorialInt);
	}
}
