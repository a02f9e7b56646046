/*
 * Every two seconds sets the Animator's IdleInt to a random 0–4 when LookAtScript's Distance
 * exceeds 2, otherwise to 0, then starts itself again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Idle_Generator : MonoBehaviour
{

	void Start ()
	{
		StartCoroutine (IdleGenerator ());
	}

	//Random Idle Animation:

	IEnumerator IdleGenerator()
	{
		yield return new WaitForSeconds (2f);
		if (gameObject.GetComponent<LookAtScript>().Distance > 2f) {
			// The int overload yields 0–4999; for example 3742 / 1000 = 3.742, which the cast
			// truncates to 3.
			float RandomIdle = Random.Range (0, 5000);
			RandomIdle /= 1000;
			GetComponent<Animator> ().SetInteger ("IdleInt", (int)RandomIdle);
		} else {
			GetComponent<Animator> ().SetInteger ("IdleInt", 0);
		}
		StartCoroutine (IdleGenerator ());
	}

}
