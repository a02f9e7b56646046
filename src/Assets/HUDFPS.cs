using System;
using System.Collections;

using UnityEngine;
using UnityEngine.UI;

public class HUDFPS : MonoBehaviour {

		// Attach this to a UI Text to make a frames/second indicator.
		//
		// It calculates frames/second over each updateInterval,
		// so the display does not keep changing wildly.
		//
		// It is also fairly accurate at very low FPS counts (<10).
		// We do this not by simply counting frames per interval, but
		// by accumulating FPS for each frame. This way we end up with
		// correct overall FPS even if the interval renders something like
		// 5.5 frames.

		public float updateInterval = 0.5f;

		float accum; // FPS accumulated over the interval
		int frames; // Frames drawn over the interval
		float timeleft; // Left time for current interval
		Text TextCopmponent;

		bool TestB;

		void  Start (){
			TextCopmponent = GetComponent<Text>();
			timeleft = updateInterval;
			StartCoroutine(UpdateEverySec());
		}

		/// <summary>
		/// This restarts itself every second and raises TestB, so the text changes at most once per
		/// second while the colour still follows each interval.
		/// </summary>
		IEnumerator UpdateEverySec(){
			yield return new WaitForSeconds(1);
			TestB = true;
			StartCoroutine(UpdateEverySec());
		}

		void  Update (){
			// Interval ended - update GUI text and start new interval
			timeleft -= Time.deltaTime;
			// Each frame adds its own FPS, scaled by timeScale. With timeScale 0 the reading falls
			// to 0.
			accum += Time.timeScale/Time.deltaTime;
			++frames;

			if( timeleft <=0.0 ){
				// display two fractional digits (f2 format)
				float fps = accum/frames;
				if (TestB) {
					string format = System.String.Format ("{0:F2} FPS", fps);
					TextCopmponent.text=format;
					TestB = false;
				}

				// The colour bands are red below 10, yellow below 30 and green otherwise.
				if (fps < 10){
					TextCopmponent.color = Color.red;
				}else{
					if (fps < 30){
						TextCopmponent.color = Color.yellow;
					}else{
						TextCopmponent.color = Color.green;
					}
				}
				timeleft = updateInterval;
				accum = 0.0f;
				frames = 0;
			}
		}
}
