using UnityEngine;

/// <summary>
/// Only holds both fighters' transforms and animators, assigned in the Inspector.
/// </summary>
public class DistanceCheck : MonoBehaviour {

	public Transform Player1Pos;
	public Transform Player2Pos;

	public Animator Player1AnimC;
	public Animator Player2AnimC;

	// Update is called once per frame
	void Update () {
		
	}
}
