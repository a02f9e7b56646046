using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerInfoScript : MonoBehaviour {
	public bool MultiplayerBool = false;

	public Text NameText;
	public Text CountryText;
	public Text StyleText;
	public Text WeightClassText;
	public Image FlagImage;

	public Text HealthText;
	public Text PowerText;
	public Text SpeedText;
	public Text StaminaText;
	public Text DefenseText;

	private string Fighter_File_Name;

	void Start(){
		RefreshAll ();
	}

	public void RefreshAll(){
		int FighterIndex = ObscuredPrefs.GetInt ("Current_Custom_Fighter");

		if (!MultiplayerBool) {
			if (FighterIndex == 0) {
				Fighter_File_Name = "My_LW_Fighter";
				LoadMySavedPlayer ("My_LW_Fighter");
			}

			if (FighterIndex == 1) {
				Fighter_File_Name = "My_MW_Fighter";
				LoadMySavedPlayer ("My_MW_Fighter");
			}

			if (FighterIndex == 2) {
				Fighter_File_Name = "My_HW_Fighter";
				LoadMySavedPlayer ("My_HW_Fighter");
			}
		} else {
			Fighter_File_Name = "My_Multiplayer_Fighter";
			LoadMySavedPlayer ("My_Multiplayer_Fighter");
		}
	}

	void LoadMySavedPlayer(string SaveFileName){
		if (ES2.Exists (SaveFileName + ".txt")) {
			string Name = ES2.Load<string> (SaveFileName + ".txt?tag=Name");
			string Surname = ES2.Load<string> (SaveFileName + ".txt?tag=Surname");
			string CountryName = ES2.Load<string> (SaveFileName + ".txt?tag=CountryName");

			if (NameText) {
				NameText.text = Name + " " + Surname;
			}
			if (CountryText) {
				CountryText.text = CountryName;
			}
			if (FlagImage) {
				FlagImage.sprite = Resources.Load<Sprite> ("Flags/" + CountryName);
			}
			if (StyleText) {
				StyleText.text = ES2.Load<string> (SaveFileName + ".txt?tag=fightingStyle");
			}
			if (WeightClassText) {
				WeightClassText.text = ES2.Load<string> (SaveFileName + ".txt?tag=weightclass");
			}

			if (HealthText) {
				HealthText.text = ES2.Load<float> (SaveFileName + ".txt?tag=Health").ToString ("0");
			}
			if (PowerText) {
				PowerText.text = ES2.Load<float> (SaveFileName + ".txt?tag=Power").ToString ("0");
			}
			if (SpeedText) {
				SpeedText.text = ES2.Load<float> (SaveFileName + ".txt?tag=Speed").ToString ("0");
			}
			if (StaminaText) {
				StaminaText.text = ES2.Load<float> (SaveFileName + ".txt?tag=Stamina").ToString ("0");
			}
			if (DefenseText) {
				DefenseText.text = ES2.Load<float> (SaveFileName + ".txt?tag=Defense").ToString ("0");
			}
		}
	}
}
