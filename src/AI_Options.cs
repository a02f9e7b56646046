/*
 * Builds an options menu that cycles quality, shadow, music and sound settings and saves each one
 * in ObscuredPrefs. Start fills in defaults and applies the saved values, and each button handler
 * advances a counter, saves it, then calls the matching Calc method to update the scene and the
 * label. Quality works by scaling the screen size that was saved the first time the game ran.
 * OpenUI and CloseUI show or hide the panel and pause or resume time.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class AI_Options : MonoBehaviour {

	public GameObject UI_Border;
		public bool Playing_Bool;

	////////GRAPHICS/////
	public Text QualityText;
	int QualityCounter;
	public GameObject AI_PlayerGO;

	////////MUSIC///////
	public Text Music_Text;
	int MusicCounter;
	public GameObject Music_SceneGO;

	////////SOUND//////
	public Text Sound_Text;
	int SoundCounter;
	public GameObject Sound_SceneGO;

	public GameObject Mainlight;
	public GameObject NO_ShadowLight;
	public Text Shadow_Text;
	int ShadowCounter;

	public RoundTimer RoundTimer_S;




	






	void Start() {

		// A stored 0 means the key was never set, so the current screen size is saved only once
		// and becomes the base that later quality scaling works from.
		if (ObscuredPrefs.GetInt ("StartResultionX") == 0) {
			ObscuredPrefs.SetInt("StartResultionX", Screen.width);}
		if (ObscuredPrefs.GetInt ("StartResultionY") == 0) {
			ObscuredPrefs.SetInt("StartResultionY", Screen.height);}

		// If no value is stored, quality defaults to 1, which CalcSettings maps to HIGH.
		if (ObscuredPrefs.GetInt ("QualitySetting") == 0) {
			ObscuredPrefs.SetInt("QualitySetting", 1);}
		QualityCounter = ObscuredPrefs.GetInt ("QualitySetting");
		CalcSettings(QualityCounter);       //ANTICHEAT: VALUE CHANGED SECURLY. OPTIONS CAN TO BE CHANGED.


		if (ObscuredPrefs.GetInt ("ShadowSetting") == 0) {
			ObscuredPrefs.SetInt("ShadowSetting", 1);}
		ShadowCounter = ObscuredPrefs.GetInt ("ShadowSetting");
		CalcShadows(ShadowCounter);        //ANTICHEAT: VALUE CHANGED SECURLY. OPTIONS CAN TO BE CHANGED.

		// Music and sound have no default written, so an unset key reads 0, which means ON.
		CalcMusic(ObscuredPrefs.GetInt("MusicSetting"));
		CalcSound(ObscuredPrefs.GetInt("SoundSetting"));


	


	}






	void CalcSettings(int QualitySettingInt){
		// The mapping is 1 for HIGH, 2 for MEDIUM and 3 for LOW; any other value only prints a
		// message and changes nothing.
		switch (QualitySettingInt){



		case 3:
			Low();
			break;

		case 2:
			Medium();
			break;

		case 1:
			HIGH();
			break;

		default:
			print ("Incorrect intelligence level.");
			break;
		}
	}




	public void SetQuality(){
		// The counter cycles 1, 2, 3 and back to 1; for example, 3 goes to 4 and wraps to 1, which
		// is HIGH.
		QualityCounter ++;
		if(QualityCounter > 3){
			QualityCounter = 1;
		}
		CalcSettings(QualityCounter);




		ObscuredPrefs.SetInt("QualitySetting", QualityCounter);

	}

	public void OpenUI(){
		UI_Border.SetActive(true);
		// A timeScale of 0 pauses time-scaled updates while the panel is open, and CloseUI sets it
		// back to 1.
		Time.timeScale = 0;
		System.GC.Collect();

	}

	public void CloseUI(){
		Time.timeScale = 1;
		UI_Border.SetActive(false);
		
	}


	#region status


	///////RESOLUTION////////
	public void Low() {
		QualityText.text = "LOW";


		



		// The resolution changes only when Mainlight is assigned; otherwise only the label
		// updates.
		if (Mainlight) {


			// Integer halving of the base size, so 1920x1080 becomes 960x540 in fullscreen.
			int bla1 = ObscuredPrefs.GetInt("StartResultionX")/2;
			int bla2 = ObscuredPrefs.GetInt("StartResultionY")/2;
			Screen.SetResolution(bla1,bla2,true);
		}

	}

	public void Medium() {
		QualityText.text = "MEDIUM";




		if (Mainlight) {
			// Multiplying before dividing keeps the integer result close to the true value:
			// 1920*3/4 gives 1440.
			int bla1 = ObscuredPrefs.GetInt("StartResultionX")*3/4;
			int bla2 = ObscuredPrefs.GetInt("StartResultionY")*3/4;
			Screen.SetResolution(
			bla1,
			bla2,true);
		}
	
	}

	public void HIGH() {
		QualityText.text = "HIGH";



		if (Mainlight) {
			int bla1 = ObscuredPrefs.GetInt("StartResultionX");
			int bla2 = ObscuredPrefs.GetInt("StartResultionY");
			Screen.SetResolution(bla1,bla2,true);
		}

	}
	#endregion





	public void MusicBtn(){
		// Reads the saved value instead of the field, then toggles between 0 and 1, saves it and
		// applies it.
		MusicCounter = ObscuredPrefs.GetInt("MusicSetting");
		
		MusicCounter ++;
		if(MusicCounter > 1){
			MusicCounter = 0;
		}
		
		ObscuredPrefs.SetInt("MusicSetting", MusicCounter);

		CalcMusic(MusicCounter);
		
	}
	
	public void CalcMusic(int SoundInt){

		// Looks up the music object by name on each call; if it is not found, only the label
		// changes.
		Music_SceneGO = GameObject.Find("LoopSound(Clone)");
		
		switch (SoundInt){
		case 1:
			if(Music_SceneGO){
				Music_SceneGO.GetComponent<AudioSource>().mute = true;}
			Music_Text.text = "OFF";

			break;
			
		case 0:
			if(Music_SceneGO){
				Music_SceneGO.GetComponent<AudioSource>().mute = false;}
			Music_Text.text = "ON";
			break;
			
		default:
			print ("Incorrect intelligence level.");
			break;
		}
		
	}
		

	
	
	public void Sound_Btn(){
		SoundCounter = ObscuredPrefs.GetInt("SoundSetting");
		
		SoundCounter ++;
		if(SoundCounter > 1){
			SoundCounter = 0;
		}
		
		ObscuredPrefs.SetInt("SoundSetting", SoundCounter);

		CalcSound(SoundCounter);
		
	}
	
	public void CalcSound(int SoundInt){
		
		switch (SoundInt){
		case 1:
			// AudioListener.volume is global, so this mutes or restores all audio.
			AudioListener.volume = 0;
			Sound_Text.text = "OFF";

			break;
			
		case 0:
			AudioListener.volume = 1;
			Sound_Text.text = "ON";
			break;
			
		default:
			print ("Incorrect intelligence level.");
			break;
		}
		
	}
	


	public void ShadowBtn(){
		// Toggles between 1 and 2; 2 turns off Mainlight and turns on NO_ShadowLight.
		ShadowCounter ++;
		if(ShadowCounter > 2){
			ShadowCounter = 1;
		}
		ObscuredPrefs.SetInt("ShadowSetting", ShadowCounter);
		
		CalcShadows(ShadowCounter);
		
	}
	
	public void CalcShadows(int ShadowINT){
		
		switch (ShadowINT){
		case 2:
			if(Mainlight){
				Mainlight.SetActive(false);
				NO_ShadowLight.SetActive(true);}


			Shadow_Text.text = "OFF";

			break;
			
		case 1:
			if(Mainlight){
				Mainlight.SetActive(true);
				NO_ShadowLight.SetActive(false);}
			Shadow_Text.text = "ON";
			break;
			
		default:
			print ("Incorrect intelligence level.");
			break;
		}
		
	}
	
	public void EndRound(){
		// Only sets SpeedTime on the assigned RoundTimer to 300.
		RoundTimer_S.SpeedTime = 300;
	}





}
