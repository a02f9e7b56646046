/*
 * In scenes with MusicLoopSceneBool set, creates the music object from InstantiateGO unless one
 * named LoopSound(Clone) already exists; other scenes destroy it. A stored MusicSetting of 1 then
 * mutes its AudioSource.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class MusicBetweenScenes : MonoBehaviour 
{
		
		
		public bool MusicLoopSceneBool;
		
		
		public GameObject InstantiateGO;

		void Awake()
		{

				if(MusicLoopSceneBool==true)
				{
						
						
						GameObject Looper =GameObject.Find("LoopSound(Clone)");
						
						
						if(!Looper)
						{
								
								
								
								GameObject ClonePrefab = Instantiate(InstantiateGO, transform.position, transform.rotation) as GameObject;
								
								
								// The clone survives scene loads, so later scenes find it by name
								// instead of creating a second one.
								DontDestroyOnLoad(ClonePrefab.gameObject);
								
								
						}
						
						
						
				}
				
				
				else
				{
						
						GameObject Looper =GameObject.Find("LoopSound(Clone)");

						Destroy(Looper);
						
				}
				
				
				
				
				if(ObscuredPrefs.GetInt("MusicSetting")==1)
				{
						
						GameObject Looper =GameObject.Find("LoopSound(Clone)");
						
						if(Looper)
								Looper.GetComponent<AudioSource>().mute=true;
						
						
				}
				
				
		}

}
