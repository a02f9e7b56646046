/*
 * Every half second hides all LoadingArrows, then shows the first CounterInt of them, with the
 * count rising by one each pass and wrapping back to one after the last arrow.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;



public class LoadingScreen : MonoBehaviour 
{
		
		
		
		public Image[] LoadingArrows;

		int CounterInt;

		// Use this for initialization
		private void Start () 
		{
				
				StartCoroutine(StartArrows());
				
		}

		IEnumerator StartArrows()
		{
				yield return new WaitForSeconds(0.5f);
				
				for(int i=0;i<LoadingArrows.Length;i++)
				{
						
						
						LoadingArrows[i].gameObject.SetActive(false);
								
						
						
				}
				
				
				
				
				CounterInt++;
				
				
				// With three arrows the shown counts run 1, 2, 3, 1, 2 and so on.
				if(CounterInt>LoadingArrows.Length)
				{
						
						CounterInt=1;
				}
				
				
				
				
				for(int i=0;i<CounterInt;i++)
				{
						
						
						LoadingArrows[i].gameObject.SetActive(true);
						
				}
				
				
				
				
				
				
				
				
				StartCoroutine(StartArrows());
		}
		
}
