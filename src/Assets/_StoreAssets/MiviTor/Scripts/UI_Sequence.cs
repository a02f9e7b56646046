using UnityEngine;

public class UI_Sequence : MonoBehaviour
{
	//Sequence on start is the easy way to activate the thing!
	public bool SequenceOnStart;


	public Sprite[] Sprite_List;

	//material
	public Material UiMaterial;

	//the sound effect
	public AudioClip LightningBoltSound;

	//private variables
	int CounterInt;
	float Timer;
	//---------- this is for letting us turn off the disactivating after it ends!
	public bool Do_Not_Disable_It;


	//---------- get the folder
	public string SequenceFolder;
	public bool LoopBool;
	public bool DontLoadResources;

	UnityEngine.UI.Image ThisImg;
	Object[] maps;
	int MaxCounter;
	int counterInt;

	//Awake is called when the thing is initiated
	void Awake ()
	{

		//Get the image component
		ThisImg = GetComponent<UnityEngine.UI.Image> ();
	
		// When DontLoadResources is set, Sprite_List must already be filled in the Inspector,
		// because it is not rebuilt here.
		if (!DontLoadResources) {
		
			//Get the maps (for the sequence)
			maps = Resources.LoadAll (SequenceFolder, typeof(Sprite));
		
			//Get the max Counter
			MaxCounter = maps.Length;
		
			//Array
			Sprite_List = new Sprite[MaxCounter];
		
			//To fill the array
			for (int counterInt = 0; counterInt < MaxCounter; counterInt++) {
				//Fill the array with the real textures
				Sprite_List [counterInt] = (Sprite)maps [counterInt];

			}
		}


		//Could be that it is on by default, so put like sounds and this sequence in hierarchy
		if (SequenceOnStart) {
			//Activete by default, in case I want to save time instead of reactivating when I need it!
			GetComponent<UnityEngine.UI.Image> ().enabled = true;
			//Put the blizzard sequence to initiate!
			BlizzardFunc ();
	
		}
	}

	//Update is called once per frame
	void Update ()
	{
	
	
		// Timer counts seconds and is reset to zero on each frame change. Loaded sprites advance
		// after 0.045 s (at most about 22 per second) and Inspector sprites after 0.1 s (10 per
		// second).
		Timer += Time.deltaTime;
		if (!DontLoadResources) {
	
	
			if (CounterInt < Sprite_List.Length) {
			

				if (Timer > 0.045f) {
					ThisImg.sprite = Sprite_List [CounterInt];
					Timer = 0;
					CounterInt++;
				}

			} else {
			
				// A non-looping sequence deactivates its GameObject when it ends. BlizzardFunc
				// reactivates it and starts again from frame zero.
				if (!LoopBool) {
					if (!Do_Not_Disable_It) {
						//and to avoid this with the new optimization function, must disable after the animation is over to avoid Update() being executed if not?
						this.gameObject.SetActive (false);
					}
				} else {
					//Restart the counter
					CounterInt = 0;
					//Restart the timer in order to get the animation well
					Timer = 0;
				}
			}
		} else {
		
			if (CounterInt < Sprite_List.Length) {

				//To repace the second one
				if (Timer > 0.1f) {
					ThisImg.sprite = Sprite_List [CounterInt];
					Timer = 0;
					CounterInt++;
				}
			
			} else {
			
			
				if (!LoopBool) {
					if (!Do_Not_Disable_It) {
						//and to avoid this with the new optimization function, must disable after the animation is over to avoid Update() being executed if not?
						this.gameObject.SetActive (false);
					}
				} else {
					//Restart the counter
					CounterInt = 0;
					//Restart the timer in order to get the animation well
					Timer = 0;
				}
			}
		}
	}

	/// <summary>
	/// This restarts from the first frame. On an object with SequenceOnStart set, the sound never
	/// plays from here.
	/// </summary>
	public void BlizzardFunc ()
	{
		//Activate the game object

		this.gameObject.SetActive (true);


		Timer = 0;
		CounterInt = 0;

		if (!SequenceOnStart) {
			//Play the sound of the sequence, only if it is not activated automatically
			PlayLightingBoltSound ();
		}

		//Activate the script to be on Update
		this.GetComponent<UI_Sequence> ().enabled = true;

	
	}

	//Play Lighting Bolt Sound
	public void PlayLightingBoltSound ()
	{
	
		// Without an AudioSource on this object, the sound is skipped.
		if (gameObject.GetComponent<AudioSource> ()) {

			//Set the sound of the lightinig int he audio soure, custom made
			gameObject.GetComponent<AudioSource> ().clip = LightningBoltSound;
	
			//play the sound lighting bolt sound
			gameObject.GetComponent<AudioSource> ().Play ();
		}
	}
}
