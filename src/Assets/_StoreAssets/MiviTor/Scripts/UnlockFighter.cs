/*
 * Buys the fighter currently shown on the selection scene with saved coins. UnlockFighterFunc
 * reads the coin balance. Only when the balance covers the shown prefab's Price does it subtract
 * the price, update the text and ObscuredPrefs, play the sequence and unlock sound, record the
 * fighter's name in the roster file, and write its full save file through Save_Custom_SaveFile.
 * Otherwise it only plays a sound, and nothing is stored.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class UnlockFighter : MonoBehaviour
{

	public Text			Coins_Text;
	public GameObject	Selection_GO;
	public GameObject	SequenceGO;
	public GameObject	Player1GO;

	public AudioClip	Unlock_Sound;


	public void Player_UnlockSound ()
	{
		//custom sound sent
		this.gameObject.GetComponent<AudioSource> ().clip = Unlock_Sound;
		// Needs an AudioSource on this object; the clip is swapped to Unlock_Sound before playing,
		// replacing whatever it held.
		this.gameObject.GetComponent<AudioSource> ().Play ();
	}


	//the fighter's own save file, as buying one for Gold writes it (the stats a tenth of the prefab's)
	private void Save_Custom_SaveFile (FighterStats Fighter_stats)
	{
		// Every field goes into one file named after the fighter, so a Name of "Rex" gives keys
		// like "Rex.txt?tag=Height".
		string Fighter_File_Name = Fighter_stats.Name + ".txt?tag=";
		ES2.Save (Fighter_stats.Name, Fighter_File_Name + "Name");
		ES2.Save (Fighter_stats.ShownName, Fighter_File_Name + "ShownName");
		ES2.Save (Fighter_stats.Skin_Name, Fighter_File_Name + "Skin_Name");
		ES2.Save (Fighter_stats.Surname, Fighter_File_Name + "Surname");
		ES2.Save (Fighter_stats.CountryName, Fighter_File_Name + "CountryName");
		ES2.Save (Fighter_stats.Prefab_MeshName, Fighter_File_Name + "Prefab_MeshName");
		ES2.Save (Fighter_stats.PantsBool, Fighter_File_Name + "PantsBool");
		ES2.Save (Fighter_stats.Shorts_Name, Fighter_File_Name + "Shorts_Name");
		ES2.Save (Fighter_stats.Gloves_Name, Fighter_File_Name + "Gloves_Name");
		// Called before ColorSwitchInt is read; that same value is then saved under both the hair
		// and the beard colour tags.
		Fighter_stats.HairColorSwitch ();
		ES2.Save (Fighter_stats.ColorSwitchInt, Fighter_File_Name + "ColorEnum");
		ES2.Save (Fighter_stats.ColorSwitchInt, Fighter_File_Name + "ColorEnum_Beard");
		ES2.Save (Fighter_stats.NormalMap_Name, Fighter_File_Name + "NormalMap_Name");
		ES2.Save (Fighter_stats.SpecularMap_Name, Fighter_File_Name + "SpecularMap_Name");
		ES2.Save (Fighter_stats.Tattoo_Name, Fighter_File_Name + "Tattoo_Name");
		ES2.Save (Fighter_stats.Hair_Name, Fighter_File_Name + "Hair_Name");
		ES2.Save (Fighter_stats.Beard_Name, Fighter_File_Name + "Beard_Name");
		ES2.Save (Fighter_stats.Height, Fighter_File_Name + "Height");
		ES2.Save (Fighter_stats.Fat, Fighter_File_Name + "Fat");
		ES2.Save (Fighter_stats.Muscle, Fighter_File_Name + "Muscle");
		ES2.Save (Fighter_stats.Afrof, Fighter_File_Name + "Afro");
		ES2.Save (Fighter_stats.Chinesef, Fighter_File_Name + "Chinese");
		// Stats are scaled down, so a Health of 80 is stored as 8.
		ES2.Save (Fighter_stats.Health / 10f, Fighter_File_Name + "Health");
		ES2.Save (Fighter_stats.Power / 10f, Fighter_File_Name + "Power");
		ES2.Save (Fighter_stats.Speed / 10f, Fighter_File_Name + "Speed");
		ES2.Save (Fighter_stats.Stamina / 10f, Fighter_File_Name + "Stamina");
		ES2.Save (Fighter_stats.Defense / 10f, Fighter_File_Name + "Defense");
		ES2.Save (Fighter_stats.IdleFloat, Fighter_File_Name + "IdleFloat");
		// Weight_Classes and Fighting_Style are each called just before the field saved after them
		// is read.
		Fighter_stats.Weight_Classes ();
		ES2.Save (Fighter_stats.WeightClassString, Fighter_File_Name + "weightclass");
		Fighter_stats.Fighting_Style ();
		ES2.Save ((int)Fighter_stats.fightingStyle, Fighter_File_Name + "fightingStyleInt");
		ES2.Save (Fighter_stats.FightinStyle_String, Fighter_File_Name + "fightingStyle");
		ES2.Save (Fighter_stats.haircolor, Fighter_File_Name + "haircolor");
	}


	public void UnlockFighterFunc ()
	{
		//texti coins, all better
		int NumberInt = ObscuredPrefs.GetInt ("Coins");

		// A balance equal to the Price still buys the fighter, leaving zero coins.
		if (NumberInt >= Selection_GO.GetComponent<SelectionScene> ().Script_Prefab_Player1.Price) {

			//Take out the number
			NumberInt -= Selection_GO.GetComponent<SelectionScene> ().Script_Prefab_Player1.Price;

			//put into text
			Coins_Text.text = NumberInt.ToString (string.Empty);

			//and save
			ObscuredPrefs.SetInt ("Coins", NumberInt);




			//make sound
			SequenceGO.GetComponent<UI_Sequence> ().BlizzardFunc ();
			// BlizzardFunc reactivates and restarts the sequence object, and also plays its own
			// sound unless SequenceOnStart is set.
			Player_UnlockSound ();

		
		
			//Save it to file system
		
		
			//saves the fighter name into the file, under a tag named after the fighter so no two repeat
			ES2.Save (Selection_GO.GetComponent<SelectionScene> ().Script_Prefab_Player1.Name, "ALL_MY_FIGHTERS.txt?tag=" + Selection_GO.GetComponent<SelectionScene> ().Script_Prefab_Player1.Name);
			// The roster entry and the fighter file both key on Name, so buying a fighter with the
			// same Name overwrites its earlier entries.
			Save_Custom_SaveFile (Selection_GO.GetComponent<SelectionScene> ().Script_Prefab_Player1);

			//Div frame the other face
			GetComponent<ShowGameObject> ().Show ();
		

		} else {

			//sitch sound
			GetComponent<PlaySingleAudio> ().SucessSound ();
		
		}
	
	
	}

}
