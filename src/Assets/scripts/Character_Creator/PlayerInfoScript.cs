/*
 * Fills the fighter info panel from the save file that Customize_Body.Current_SaveFileName picks,
 * the same one Customize_Body loads. It shows the name, country and flag, style, weight class and
 * five stats, and each UI field is optional.
 */
using UnityEngine;
using UnityEngine.UI;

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

	void Start(){
		RefreshAll ();
	}

	public void RefreshAll(){
		string SaveFileName = Customize_Body.Current_SaveFileName (MultiplayerBool);
		if (SaveFileName != null) {
			LoadMySavedPlayer (SaveFileName);
		}
	}

	void LoadMySavedPlayer(string SaveFileName){
		// If the save file does not exist, every field keeps the text it had.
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
				// The sprite is looked up in Resources/Flags by the saved country name; with no
				// match, the image gets a null sprite.
				FlagImage.sprite = Resources.Load<Sprite> ("Flags/" + CountryName);
			}
			if (StyleText) {
				// A field that is not assigned skips its load, so each of these tags is read only
				// for a field that will show it.
				StyleText.text = ES2.Load<string> (SaveFileName + ".txt?tag=fightingStyle");
			}
			if (WeightClassText) {
				WeightClassText.text = ES2.Load<string> (SaveFileName + ".txt?tag=weightclass");
			}

			if (HealthText) {
				// The "0" format rounds to a whole number, so a saved 72.6 shows as "73".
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
