/*
 * Show deactivates every object in HideGameObjectsGO, then activates every object in
 * ShowGameObjectGO, but that second step runs only while Playing_Bool is true.
 */
using UnityEngine;

public class JoyStickShow : MonoBehaviour 
{
		
		
		public GameObject[] ShowGameObjectGO;
		
		
		public GameObject[] HideGameObjectsGO;
		
		public bool Playing_Bool;
		
		
		
		public void Show()
		{
				
				
				for(int i=0;i<HideGameObjectsGO.Length;i++)
				{
						
						
						HideGameObjectsGO[i].SetActive(false);
						
						
				}
				
				
				
				
				if(Playing_Bool==true)
				{
						
						for(int i=0;i<ShowGameObjectGO.Length;i++)
						{
								
								
								ShowGameObjectGO[i].SetActive(true);
								
						}
						
				}
				
				
				
				
				
				
		}
		
		
}
