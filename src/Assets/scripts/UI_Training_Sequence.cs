/*
 * Plays a frame animation, either by swapping textures on a shared UI material or by swapping
 * sprites on an Image. The frames are loaded from a Resources folder. Update advances one frame
 * every 0.05 seconds. A finished one-shot sequence deactivates itself. A looping sequence replays
 * five times and reports each pass to TrainingPoints through its stat flags. BlizzardFunc restarts
 * the playback and also restarts any chained SeqX.
 */
using UnityEngine;
using System.Collections.Generic;

public class UI_Training_Sequence : MonoBehaviour {
	public bool SequenceOnStart;
	public List<Texture> BlizzardTexture = new List<Texture>();
	public List<Sprite> Sprite_List = new List<Sprite>();
	public Material UiMaterial;

	public AudioClip LightningBoltSound;
	int CounterInt;
	public bool Used_Sprite_Bool;
	float Timer;
	public bool Do_Not_Disable_It;

	public string SequenceFolder;

	public bool LoopBool;
	public int LoopCounter;

	public bool PowerBool;
	public bool HealthBool;
	public bool DefenceBool;
	public bool StaminaBool;
	public bool SpeedBool;
	public TrainingPoints TrainingP_Script;

	public bool DoneBool;
	public GameObject SeqX;
	// Use this for initialization
	void Start ()
	{
		// Texture mode keeps every loaded asset. Sprite mode keeps only the assets at odd indices.
		Object[] Images = Resources.LoadAll (SequenceFolder);
		if (!Used_Sprite_Bool) {
						for (int i = 0; i < Images.Length; i++) {
								BlizzardTexture.Add (Images [i] as Texture);
						}
				} else {
						for (int i = 0; i < Images.Length; i++) {
								if (i % 2 != 0) {
										Sprite_List.Add (Images [i] as Sprite);
								}
						}
				}

		if (SequenceOnStart) {
			GetComponent<UnityEngine.UI.Image> ().enabled = true;
			BlizzardFunc();
				}
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (!DoneBool) {
			// The frame limit is the size of whichever list the current mode uses.
			if (CounterInt < (Used_Sprite_Bool ? Sprite_List.Count : BlizzardTexture.Count)) {
					Timer += Time.deltaTime;

					if (Timer > 0.05f) {
						if (!Used_Sprite_Bool) {
								UiMaterial.mainTexture = (Texture)BlizzardTexture [CounterInt];
							} else {
								GetComponent<UnityEngine.UI.Image> ().sprite = Sprite_List [CounterInt];
							}
							Timer = 0.0f;
							CounterInt++;
					}

			} else if (!LoopBool) {
					if (!Do_Not_Disable_It) {
						gameObject.SetActive (false);
					}
			} else {
				// Each finished pass calls the TrainingPoints method for every flag that is set.
				// After five passes DoneBool stops playback, which ends the StepCounter countdown
				// in TrainingPoints.
				LoopCounter++;
				
				if(PowerBool){
				TrainingP_Script.CalcPower ();
				}
				if (HealthBool) {
					TrainingP_Script.CalcHealth ();
				}
				
				if (StaminaBool) {
					TrainingP_Script.ClacStamina ();
				}
				
				if (SpeedBool) {
					TrainingP_Script.ClacSpeed ();
				}
				
				if (DefenceBool) {
					TrainingP_Script.CalcDefence ();
				}

					
				if(LoopCounter < 5){
				CounterInt = 0;
				Timer = 0.0f;	
				PlayLightingBoltSound();
				}
				
				if (LoopCounter == 5) {
					DoneBool = true;
				}
			}
		}
	}

	/// <summary>
	/// Reactivates the object and rewinds every counter, so playback starts from the first frame.
	/// Sequences that begin on Start skip the lightning sound here.
	/// </summary>
	public void BlizzardFunc ()
	{

		gameObject.SetActive (true);
		
		Timer = 0.0f;
		CounterInt = 0;
		LoopCounter = 0;
		DoneBool = false;
		if(!SequenceOnStart){
		PlayLightingBoltSound();
		}

		if (SeqX) {
			SeqX.GetComponent<UI_Training_Sequence> ().BlizzardFunc ();
				}
	}

	public void PlayLightingBoltSound ()
	{
		gameObject.GetComponent<AudioSource> ().clip = LightningBoltSound;
		gameObject.GetComponent<AudioSource> ().Play ();
	}
}
