/*
 * Keeps the object's Animator idle until StartTime seconds after Start, then enables it.
 */
using UnityEngine;
using System.Collections;

public class DifferentStartAnimator : MonoBehaviour {

	public float StartTime;
	// Use this for initialization
	void Start () {
		StartCoroutine(StartDelay(StartTime));
	}
	IEnumerator StartDelay(float starttime){
		yield return new WaitForSeconds (starttime);
		GetComponent<Animator> ().enabled = true;
	}
}
