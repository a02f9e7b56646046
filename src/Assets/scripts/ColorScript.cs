/*
 * Cycles LightMaterial's _TintColor through red, blue and white, starting at once and then
 * changing every 2.5 seconds. Each run of StartChangeColorDelay bumps ColorCounter, waits, applies
 * the matching color, resets the counter after white and then starts itself again.
 */
using UnityEngine;
using System.Collections;

public class ColorScript : MonoBehaviour {
	public int ColorCounter;
	public float DelayTimeF;
	public Material LightMaterial;

	// Use this for initialization
	void Start () {

		ColorFunc();
		StartCoroutine(StartChangeColorDelay(0f));
	
	}

	public void ColorFunc() {

	}

	IEnumerator StartChangeColorDelay(float delayF) {
		ColorCounter ++;
		yield return new WaitForSeconds(delayF);
		if(ColorCounter ==1) {
			LightMaterial.SetColor ("_TintColor", Color.red);
		}
		if(ColorCounter ==2) {
			LightMaterial.SetColor ("_TintColor", Color.blue);
		}
		if(ColorCounter ==3) {
			LightMaterial.SetColor ("_TintColor", Color.white);
			ColorCounter = 0;
		}

		StartCoroutine(StartChangeColorDelay(2.5f));
	}

}
