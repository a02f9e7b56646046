/*
 * Builds the player's roster on Awake. Every prefab under Resources/Fighters is loaded, and those
 * that have an ALL_MY_FIGHTERS save entry and are not multiplayer-customize fighters are
 * instantiated at this transform. Most copies then get their saved appearance and stats from ES2.
 * The copies are sorted by weight class into the lists of any SelectionScene or CareerSelection on
 * the same object, which is enabled only afterwards, or handed to ChallengeSelection before its
 * challenge starts.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoadCustomPlayers : MonoBehaviour
{

	//Master List:
	public List<GameObject> All_MY_Fighters = new List<GameObject> ();

	/// <summary>
	/// Prefab assets, not instances, that the save marks as owned; index i matches
	/// All_MY_Avaible_CustomFighters[i].
	/// </summary>
	public List<GameObject> All_MY_Avaible_Fighters = new List<GameObject> ();
	/// <summary>
	/// Scene instances spawned from All_MY_Avaible_Fighters, in the same order.
	/// </summary>
	public List<GameObject> All_MY_Avaible_CustomFighters = new List<GameObject> ();

	void Awake ()
	{
		// Every asset in Resources/Fighters must be a GameObject with FighterStats, because
		// anything else becomes null through the as cast and the next loop reads FighterStats from
		// it.
		Object[] loadedObjects = Resources.LoadAll ("Fighters");
		for (int i = 0; i < loadedObjects.Length; i++) {
			All_MY_Fighters.Add (loadedObjects [i] as GameObject);
		}

		//Check Inventory and add new Fighters
		for (int i = 0; i < All_MY_Fighters.Count; i++) {
			// A fighter counts as owned when the key ALL_MY_FIGHTERS.txt?tag=<Name> exists; only
			// the key's presence is checked, not its value.
			if (ES2.Exists ("ALL_MY_FIGHTERS.txt?tag=" + All_MY_Fighters [i].GetComponent<FighterStats> ().Name) && !All_MY_Fighters [i].GetComponent<FighterStats> ().Your_Customize_Fighter_Multiplayer) {
				All_MY_Avaible_Fighters.Add (All_MY_Fighters [i]);
			}
		}

		//Spawn Custom Fighters
		for (int i = 0; i < All_MY_Avaible_Fighters.Count; i++) {
			// The prefab is loaded again by its FighterStats.Name, so that name must match its
			// file name under Fighters.
			GameObject Player = Instantiate (Resources.Load ("Fighters/" + All_MY_Avaible_Fighters [i].GetComponent<FighterStats> ().Name, typeof(GameObject)), transform.position, transform.rotation) as GameObject;
			// My_Multiplayer_Fighter keeps its prefab values; every other fighter is overwritten
			// from its own save file, named after the fighter.
			if (All_MY_Avaible_Fighters [i].GetComponent<FighterStats> ().Name != "My_Multiplayer_Fighter") {
				Load_Saved_PlayerStats_To_GO (Player, All_MY_Avaible_Fighters [i].GetComponent<FighterStats> ().Name);
			}
			All_MY_Avaible_CustomFighters.Add (Player);
			// Weight_Classes runs before WeightClassString is read, so the bucket follows the
			// value it leaves; a string outside the three names goes into no list.
			if (gameObject.GetComponent<SelectionScene> ()) {
				Player.GetComponent<FighterStats> ().Weight_Classes ();
				if (Player.GetComponent<FighterStats> ().WeightClassString == "Lightweight") {
					GetComponent<SelectionScene> ().Light_Weight_list.Add (Player);
				}
				if (Player.GetComponent<FighterStats> ().WeightClassString == "Middleweight") {
					GetComponent<SelectionScene> ().Middle_Weight_list.Add (Player);
				}
				if (Player.GetComponent<FighterStats> ().WeightClassString == "Heavyweight") {
					GetComponent<SelectionScene> ().Heavy_Weight_list.Add (Player);
				}
			}
			if (gameObject.GetComponent<CareerSelection> ()) {
				Player.GetComponent<FighterStats> ().Weight_Classes ();
				if (Player.GetComponent<FighterStats> ().WeightClassString == "Lightweight") {
					GetComponent<CareerSelection> ().Light_Weight_list.Add (Player);
				}
				if (Player.GetComponent<FighterStats> ().WeightClassString == "Middleweight") {
					GetComponent<CareerSelection> ().Middle_Weight_list.Add (Player);
				}
				if (Player.GetComponent<FighterStats> ().WeightClassString == "Heavyweight") {
					GetComponent<CareerSelection> ().Heavy_Weight_list.Add (Player);
				}
			}

		}

		// The selection scripts are enabled only now, once their weight lists hold every spawned
		// fighter.
		if (gameObject.GetComponent<SelectionScene> ()) {
			GetComponent<SelectionScene> ().enabled = true;
		}
		if (gameObject.GetComponent<CareerSelection> ()) {
			GetComponent<CareerSelection> ().enabled = true;
		}
		if (gameObject.GetComponent<ChallengeSelection> ()) {
			for (int i = 0; i < All_MY_Avaible_CustomFighters.Count; i++) {
				// Reads the prefab list at the same index because both lists were filled in step;
				// My_Multiplayer_Fighter is left out of the challenge pool.
				if (All_MY_Avaible_Fighters [i].GetComponent<FighterStats> ().Name != "My_Multiplayer_Fighter") {
					GetComponent<ChallengeSelection> ().YourFighters.Add (All_MY_Avaible_CustomFighters [i]);
				}
			}
			// Called last so the challenge sees the full YourFighters list.
			GetComponent<ChallengeSelection> ().StartChallange ();
		}
	}

	/// <summary>
	/// Copies one fighter's saved customization into the instance's FighterStats, reading keys of
	/// the form &lt;Player_SaveFileName&gt;.txt?tag=&lt;Field&gt;; Afro and Chinese are the only
	/// keys checked for existence first.
	/// </summary>
	private void Load_Saved_PlayerStats_To_GO (GameObject PrefabGO, string Player_SaveFileName)
	{
		FighterStats PrefabGO_FigtherStats = PrefabGO.GetComponent<FighterStats> ();
		PrefabGO_FigtherStats.Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=Name");
		PrefabGO_FigtherStats.ShownName = ES2.Load<string> (Player_SaveFileName + ".txt?tag=ShownName");
		PrefabGO_FigtherStats.Skin_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=Skin_Name");
		PrefabGO_FigtherStats.Surname = ES2.Load<string> (Player_SaveFileName + ".txt?tag=Surname");
		PrefabGO_FigtherStats.CountryName = ES2.Load<string> (Player_SaveFileName + ".txt?tag=CountryName");
		PrefabGO_FigtherStats.Prefab_MeshName = ES2.Load<string> (Player_SaveFileName + ".txt?tag=Prefab_MeshName");
		PrefabGO_FigtherStats.PantsBool = ES2.Load<bool> (Player_SaveFileName + ".txt?tag=PantsBool");
		PrefabGO_FigtherStats.Shorts_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=Shorts_Name");

		// If Afro or Chinese was never saved, the prefab's own value stays.
		if (ES2.Exists (Player_SaveFileName + ".txt?tag=Afro")) {
			PrefabGO_FigtherStats.Afrof = ES2.Load<float> (Player_SaveFileName + ".txt?tag=Afro");
		}
		if (ES2.Exists (Player_SaveFileName + ".txt?tag=Chinese")) {
			PrefabGO_FigtherStats.Chinesef = ES2.Load<float> (Player_SaveFileName + ".txt?tag=Chinese");
		}

		// The loaded PantsBool is replaced by a value derived from Shorts_Name: an empty name
		// gives true, NoShorts gives true, and any other name gives false.
		if (PrefabGO_FigtherStats.Shorts_Name == string.Empty) {
			PrefabGO_FigtherStats.PantsBool = true;
		} else {
			PrefabGO_FigtherStats.PantsBool = false;
		}
		if (PrefabGO_FigtherStats.Shorts_Name == "NoShorts") {
			PrefabGO_FigtherStats.PantsBool = true;
		}
		PrefabGO_FigtherStats.Gloves_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=Gloves_Name");
		// Enums are stored as ints and cast back, so each saved number must match the enum's
		// underlying value.
		int EnumColor = ES2.Load<int> (Player_SaveFileName + ".txt?tag=ColorEnum");
		PrefabGO_FigtherStats.haircolor = (FighterStats.HairColor)EnumColor;
		PrefabGO_FigtherStats.NormalMap_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=NormalMap_Name");
		PrefabGO_FigtherStats.SpecularMap_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=SpecularMap_Name");
		PrefabGO_FigtherStats.Tattoo_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=Tattoo_Name");
		PrefabGO_FigtherStats.Hair_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=Hair_Name");
		PrefabGO_FigtherStats.Beard_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=Beard_Name");
		PrefabGO_FigtherStats.Height = ES2.Load<int> (Player_SaveFileName + ".txt?tag=Height");
		PrefabGO_FigtherStats.Fat = ES2.Load<float> (Player_SaveFileName + ".txt?tag=Fat");
		PrefabGO_FigtherStats.Muscle = ES2.Load<float> (Player_SaveFileName + ".txt?tag=Muscle");
		PrefabGO_FigtherStats.Health = ES2.Load<float> (Player_SaveFileName + ".txt?tag=Health");
		PrefabGO_FigtherStats.Power = ES2.Load<float> (Player_SaveFileName + ".txt?tag=Power");
		PrefabGO_FigtherStats.Speed = ES2.Load<float> (Player_SaveFileName + ".txt?tag=Speed");
		PrefabGO_FigtherStats.Stamina = ES2.Load<float> (Player_SaveFileName + ".txt?tag=Stamina");
		PrefabGO_FigtherStats.Defense = ES2.Load<float> (Player_SaveFileName + ".txt?tag=Defense");
		PrefabGO_FigtherStats.IdleFloat = ES2.Load<float> (Player_SaveFileName + ".txt?tag=IdleFloat");
		PrefabGO_FigtherStats.WeightClassString = ES2.Load<string> (Player_SaveFileName + ".txt?tag=weightclass");
		PrefabGO_FigtherStats.FightinStyle_String = ES2.Load<string> (Player_SaveFileName + ".txt?tag=fightingStyle");
		int EnumFighting = ES2.Load<int> (Player_SaveFileName + ".txt?tag=fightingStyleInt");
		PrefabGO_FigtherStats.fightingStyle = (FighterStats.FightingStyle)EnumFighting;

		// Both multiplayer save names are excluded; every other loaded fighter is marked
		// QuickFight and YourFighter.
		if (Player_SaveFileName != "My_Multiplayer_Fighter" && Player_SaveFileName != "MultiplayerOpponent") {
			PrefabGO_FigtherStats.QuickFight = true;
			PrefabGO_FigtherStats.YourFighter = true;
	}

	}

}
