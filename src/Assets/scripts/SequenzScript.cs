/*
 * Plays a sprite list once on the attached Image. A self-restarting coroutine shows one frame
 * every 0.05 seconds, so 20 sprites take about one second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SequenzScript : MonoBehaviour {

	public Image SequenceImg;
	int SequenzCounter;
	public List<Sprite> Sequenz = new List<Sprite>();
	// Use this for initialization
	void Start ()
	{
		SequenceImg = GetComponent<Image> ();
		StartCoroutine (StartSequenz());
	}

	private IEnumerator StartSequenz ()
	{
		yield return new WaitForSeconds (0.05f);
		// The first sprite appears only after the first 0.05-second wait. The list needs at least
		// one entry.
		SequenceImg.sprite = Sequenz [SequenzCounter];
		SequenzCounter++;
		if (SequenzCounter < Sequenz.Count) {
			StartCoroutine (StartSequenz());
		}
	}
}
