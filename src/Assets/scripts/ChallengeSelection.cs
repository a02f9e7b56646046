/*
 * Builds the list of the player's fighters that fit the game mode saved through ES2, then lets the
 * player flip through them while a stat panel and a freshly spawned, dressed 3D model show the
 * current pick. StartChallange reads the mode, and CheckGameMode fills
 * All_Avaible_In_This_Category from YourFighters and shows a first pick. Player1SwipeL and
 * Player1SwipeR move Player1Counter around that list with wraparound and call CreatePlayer1, which
 * fills the texts, replaces the previous model and applies textures through ChangeTextures.
 * Save_Player_When_Click_On_Start stores the chosen fighter's name under a per-mode key and, for
 * tournaments, also stores seven shuffled opponents.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class ChallengeSelection : MonoBehaviour {
	public GameObject Player1GO;
	public Text Player1Name, Player1SurName, Player1Power, Player1Health, Player1Speed, Player1Stamina, Player1Defence, Player1TotalStrength, Player1Country, Player1Style;
	public Image Player1WeightClassImage, Player1FlagImage;
	public FighterStats Script_Prefab_Player1; 
	/// <summary>
	/// Index into All_Avaible_In_This_Category of the fighter on display; the swipe methods keep it
	/// within 0..Count-1.
	/// </summary>
	public int Player1Counter;
	/// <summary>
	/// Model spawned by the last CreatePlayer1 call, destroyed there before the next one is spawned
	/// so only one preview exists.
	/// </summary>
	public GameObject PreviousPlayer1GO;
	/// <summary>
	/// CheckGameMode only appends to this list, taking fighters from YourFighters; the swipe
	/// methods cycle over it.
	/// </summary>
	public List<GameObject> All_Avaible_In_This_Category = new List<GameObject>();
	public List<GameObject> YourFighters = new List<GameObject>();
	/// <summary>
	/// Opponent pools per weight class; when a tournament starts, the pool is shuffled in place and
	/// its first seven entries are saved.
	/// </summary>
	public List<GameObject> TournamentFighters_LW = new List<GameObject>();
	public List<GameObject> TournamentFighters_MW = new List<GameObject>();
	public List<GameObject> TournamentFighters_HW = new List<GameObject>();
	public List<GameObject> TournamentFighters_Rumble = new List<GameObject>();

	/// <summary>
	/// Entry point: the mode name saved under Current_GameMode.txt with tag Name decides which
	/// fighters become selectable.
	/// </summary>
	public void StartChallange() {
		CheckGameMode(ES2.Load<string>("Current_GameMode.txt?tag=Name"));
	}

	/// <summary>
	/// Shuffles the list in place and returns the same instance, so callers may ignore the return
	/// value. Each step swaps position i with a random r in i..n-1. NextDouble is below 1, so for
	/// n=5 and i=2 the product is below 3 and r is 2, 3 or 4. An empty list comes back unchanged.
	/// </summary>
	public static List<GameObject> Fisher_Yates_CardDeck_Shuffle(List<GameObject> aList) {
		System.Random rng = new System.Random();

		int n = aList.Count;
		for (int i = 0; i < n; i++) {
			int r = i + (int)(rng.NextDouble() * (n - i));
			GameObject t = aList[r];
			aList[r] = aList[i];
			aList[i] = t;
		}
		return aList;
	}

	/// <summary>
	/// Saves the displayed fighter's Name to a key chosen by the current mode, so
	/// Script_Prefab_Player1 must already be set by CreatePlayer1. The checks are separate ifs, but
	/// at most one can match because s holds one value.
	/// </summary>
	public void Save_Player_When_Click_On_Start() {
		string s = ES2.Load<string>("Current_GameMode.txt?tag=Name");
                if(s == "LW_Challenge") {
			ES2.Save (Script_Prefab_Player1.Name, "MY_Challange_Lightweight.txt?tag=Name");

		}
                if(s == "MW_Challenge") {
			ES2.Save (Script_Prefab_Player1.Name, "MY_Challange_Middleweight.txt?tag=Name");

		}
                if(s == "HW_Challenge") {
			ES2.Save (Script_Prefab_Player1.Name, "MY_Challange_Heavyweight.txt?tag=Name");

		}
                if(s == "Rumble_Challenge") {
			ES2.Save (Script_Prefab_Player1.Name, "MY_Challange_Rumble.txt?tag=Name");

		}
                if(s == "LW_Tournament") {
			ES2.Save (Script_Prefab_Player1.Name, "MY_Tournament_Lightweight.txt?tag=Name");
			Fisher_Yates_CardDeck_Shuffle(TournamentFighters_LW);
			for(int i = 0; i < TournamentFighters_LW.Count; i++) {
				// Opponent keys append a 1-based index to the tag, e.g. tag=Name3. Every index up
				// to the pool size is deleted first, clearing values left from an earlier run.
				if(ES2.Exists("MY_Tournament_Lightweight_Opponents.txt?tag=Name" + (i+1))) {
					ES2.Delete("MY_Tournament_Lightweight_Opponents.txt?tag=Name" + (i+1));
				}
			}
			// Writes the first seven shuffled fighters as opponents 1..7, so the pool needs at
			// least seven entries or the list indexer throws. The Debug.Log reads each value back.
			for(int i = 0; i < 7; i++) {
				ES2.Save (TournamentFighters_LW[i].GetComponent<FighterStats>().Name, "MY_Tournament_Lightweight_Opponents.txt?tag=Name" + (i+1));
				Debug.Log(ES2.Load<string>("MY_Tournament_Lightweight_Opponents.txt?tag=Name" + (i+1)));
			}
		}
                // Same sequence as the lightweight tournament, using the middleweight pool and
                // keys; the heavyweight and rumble blocks below follow it too.
                if(s == "MW_Tournament") {
			ES2.Save (Script_Prefab_Player1.Name, "MY_Tournament_Middleweight.txt?tag=Name");
			Fisher_Yates_CardDeck_Shuffle(TournamentFighters_MW);
			for(int i = 0; i < TournamentFighters_MW.Count; i++) { 
				if(ES2.Exists("MY_Tournament_Middleweight_Opponents.txt?tag=Name" + (i+1))) {
					ES2.Delete("MY_Tournament_Middleweight_Opponents.txt?tag=Name" + (i+1));
				}
			}
			for(int i = 0; i < 7; i++) {
				ES2.Save (TournamentFighters_MW[i].GetComponent<FighterStats>().Name, "MY_Tournament_Middleweight_Opponents.txt?tag=Name" + (i+1));
				Debug.Log(ES2.Load<string>("MY_Tournament_Middleweight_Opponents.txt?tag=Name" + (i+1)));
			}
		}
                if(s == "HW_Tournament") {
			ES2.Save (Script_Prefab_Player1.Name, "MY_Tournament_Heavyweight.txt?tag=Name");
			Fisher_Yates_CardDeck_Shuffle(TournamentFighters_HW);
			for(int i = 0; i < TournamentFighters_HW.Count; i++) {
				if(ES2.Exists("MY_Tournament_Heavyweight_Opponents.txt?tag=Name" + (i+1))) {
					ES2.Delete("MY_Tournament_Heavyweight_Opponents.txt?tag=Name" + (i+1));
				}
			}
			for(int i = 0; i < 7; i++) {
				ES2.Save (TournamentFighters_HW[i].GetComponent<FighterStats>().Name, "MY_Tournament_Heavyweight_Opponents.txt?tag=Name" + (i+1));
				Debug.Log(ES2.Load<string>("MY_Tournament_Heavyweight_Opponents.txt?tag=Name" + (i+1)));
			}
		}
                if(s == "Rumble_Tournament") {
			ES2.Save (Script_Prefab_Player1.Name, "MY_Tournament_Rumble.txt?tag=Name");
			Fisher_Yates_CardDeck_Shuffle(TournamentFighters_Rumble);
			for(int i = 0; i < TournamentFighters_Rumble.Count; i++) {
				if(ES2.Exists("MY_Tournament_Rumble_Opponents.txt?tag=Name" + (i+1))) {
					ES2.Delete("MY_Tournament_Rumble_Opponents.txt?tag=Name" + (i+1));
				}
			}
			for(int i = 0; i < 7; i++) {
				ES2.Save (TournamentFighters_Rumble[i].GetComponent<FighterStats>().Name, "MY_Tournament_Rumble_Opponents.txt?tag=Name" + (i+1));
				Debug.Log(ES2.Load<string>("MY_Tournament_Rumble_Opponents.txt?tag=Name" + (i+1)));
			}
		}
		

	}

	/// <summary>
	/// Appends without clearing, so a second call adds the same fighters again. Weight-class modes
	/// call Weight_Classes() on each fighter before comparing its WeightClassString to Lightweight,
	/// Middleweight or Heavyweight. The challenge and tournament variants of a class filter the
	/// same way.
	/// </summary>
	private void CheckGameMode(string GameModeString) {
		switch (GameModeString) {

		case "LW_Challenge":
			for (int i = 0; i < YourFighters.Count; i++) {
				YourFighters [i].GetComponent<FighterStats> ().Weight_Classes ();
				if (YourFighters [i].GetComponent<FighterStats> ().WeightClassString == "Lightweight") {
					All_Avaible_In_This_Category.Add (YourFighters [i]);
				}
			}

			break;

		case "MW_Challenge":
			for (int i = 0; i < YourFighters.Count; i++) {
				YourFighters [i].GetComponent<FighterStats> ().Weight_Classes ();
				if (YourFighters [i].GetComponent<FighterStats> ().WeightClassString == "Middleweight") {
					All_Avaible_In_This_Category.Add (YourFighters [i]);

				}
			}  
		
			break;

		case "HW_Challenge":
			for (int i = 0; i < YourFighters.Count; i++) {
				YourFighters [i].GetComponent<FighterStats> ().Weight_Classes ();
				if (YourFighters [i].GetComponent<FighterStats> ().WeightClassString == "Heavyweight") {
					All_Avaible_In_This_Category.Add (YourFighters [i]);

				}
			}  
		
			break;




		// Rumble takes every fighter regardless of weight class.
		case "Rumble_Challenge":
			for (int i = 0; i < YourFighters.Count; i++) {
				All_Avaible_In_This_Category.Add (YourFighters [i]);
			}  
		
			break;




		case "LW_Tournament":
			for (int i = 0; i < YourFighters.Count; i++) {
				YourFighters [i].GetComponent<FighterStats> ().Weight_Classes ();

				if (YourFighters [i].GetComponent<FighterStats> ().WeightClassString == "Lightweight") {
					All_Avaible_In_This_Category.Add (YourFighters [i]);
				}
			}  
			

			break;

		case "MW_Tournament":
			for (int i = 0; i < YourFighters.Count; i++) {
				YourFighters [i].GetComponent<FighterStats> ().Weight_Classes ();
				if (YourFighters [i].GetComponent<FighterStats> ().WeightClassString == "Middleweight") {
					All_Avaible_In_This_Category.Add (YourFighters [i]);
				}
			}  

			break;

		case "HW_Tournament":
			for (int i = 0; i < YourFighters.Count; i++) {
				YourFighters [i].GetComponent<FighterStats> ().Weight_Classes ();
				if (YourFighters [i].GetComponent<FighterStats> ().WeightClassString == "Heavyweight") {
					All_Avaible_In_This_Category.Add (YourFighters [i]);
				}
			}  

			break;
		case "Rumble_Tournament":
			for (int i = 0; i < YourFighters.Count; i++) {
				All_Avaible_In_This_Category.Add (YourFighters [i]);
			}  
			
			break;


		// An unknown mode adds nothing; the swipe below then returns at once if the list is still
		// empty.
		default:
			break;
		}

		// Shows a first pick. With Player1Counter at 0 the decrement wraps to Count-1, so the last
		// fighter in the list appears first; with 4 fighters, index 3 is shown.
		Player1SwipeL ();


	}

	/// <summary>
	/// Dresses a spawned model from its FighterStats. Material 0 gets skin, normal and specular
	/// maps from Resources folders named by the stats, plus a tattoo overlay only when Tattoo_Name
	/// is non-empty. Gloves, hair, beard and shorts are applied only for the Base and BasePants
	/// meshes or an empty mesh name.
	/// </summary>
	void ChangeTextures(SkinnedMeshRenderer PlayerMesh, FighterStats Playerer_Script, GameObject PlayerGO) {
		PlayerMesh.materials[0].SetTexture("_DiffuseBase",Resources.Load("Skins/"+ Playerer_Script.Skin_Name) as Texture); // Skin
		PlayerMesh.materials[0].SetTexture("_NormalMap",Resources.Load("Normalmap/"+ Playerer_Script.NormalMap_Name) as Texture); // NormalMap
		PlayerMesh.materials[0].SetTexture("_Spec",Resources.Load("SpecularMap/" + Playerer_Script.SpecularMap_Name) as Texture); // SpecularMap
		if(Playerer_Script.Tattoo_Name != string.Empty) {
			PlayerMesh.materials[0].SetTexture("_Overlay_copy",Resources.Load("Tattoos/"+ Playerer_Script.Tattoo_Name) as Texture);
		}

		// Blend shape indices 2, 3, 5 and 6 take Fat, Muscle, Afrof and Chinesef, and are set only
		// for the two base meshes.
		if(Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants") {
			PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight (2, Playerer_Script.Fat);
			PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight (3, Playerer_Script.Muscle);
			PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight (5, Playerer_Script.Afrof);
			PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight (6, Playerer_Script.Chinesef);
		}

		if(Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == string.Empty || Playerer_Script.Prefab_MeshName == "BasePants") {
			PlayerMesh.materials[1].mainTexture = Resources.Load("Gloves/" + Playerer_Script.Gloves_Name) as Texture;
			// Hair and beard are looked up among the direct children of the head bone; each child
			// whose name matches is activated and tinted. HairColorSwitch and ColorSwitchFunc run
			// before HairColorSetup is read for the tint.
			Transform bone = PlayerGO.transform.FindDeepChild("Bip001 Head");
			foreach(Transform child in bone) {
				if(child.name == Playerer_Script.Hair_Name) {
					child.gameObject.SetActive(true);
					Playerer_Script.HairColorSwitch();
					Playerer_Script.ColorSwitchFunc();
					
					child.gameObject.GetComponent<MeshRenderer>().material.color = Playerer_Script.HairColorSetup;
				}
			}
			
			foreach(Transform child in bone) {
				if(child.name == Playerer_Script.Beard_Name) {
					child.gameObject.SetActive(true);
					Playerer_Script.HairColorSwitch();
					Playerer_Script.ColorSwitchFunc();
					// A beard may carry either renderer type, so both are checked; only the Beard
					// Wood model also gets Fat on blend shape 2.
					if(child.gameObject.GetComponent<MeshRenderer>()) {
						child.gameObject.GetComponent<MeshRenderer>().material.color = Playerer_Script.HairColorSetup;
					}
					if(child.gameObject.GetComponent<SkinnedMeshRenderer>()) {
						child.gameObject.GetComponent<SkinnedMeshRenderer>().material.color = Playerer_Script.HairColorSetup;
						if(child.gameObject.name == "Beard Wood") {
							child.gameObject.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight (2, Playerer_Script.Fat);
						}
					}
				}
			}

			// Shorts and Pants
			
			if(Playerer_Script.PantsBool == true ) {
				// With PantsBool true the Shorts child is destroyed outright. Otherwise it is
				// textured from Shorts/ for a skinned renderer or from Clothes/ for a plain one.
				Transform Pants = PlayerGO.transform.FindDeepChild("Shorts");
				Destroy (Pants.gameObject);
			}
			
			if(Playerer_Script.PantsBool == false) {
			{
					Transform Pants = PlayerGO.transform.FindDeepChild("Shorts");
					if(Pants.GetComponent<SkinnedMeshRenderer>()) {
						Pants.GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture = Resources.Load("Shorts/" + Playerer_Script.Shorts_Name) as Texture;
					}
					if(Pants.GetComponent<MeshRenderer>()) {
						Pants.GetComponent<MeshRenderer>().materials[0].mainTexture = Resources.Load("Clothes/" + Playerer_Script.Shorts_Name) as Texture;
					}
					// On the base meshes, shorts blend shapes 0 and 1 follow Fat and Muscle,
					// matching the body shape set above.
					if(Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants") {
						Pants.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight (0, Playerer_Script.Fat);
						Pants.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight (1, Playerer_Script.Muscle);
					}
				}
			}
			// As the last step, material 0's main texture is set to the gloves texture that
			// material 1 was given above.
			PlayerMesh.materials[0].mainTexture = Resources.Load("Gloves/" + Playerer_Script.Gloves_Name) as Texture;
		}
		
	}

	/// <summary>
	/// Fills the stat panel for List_Player and rebuilds the preview model under Player_GO. Each
	/// shown stat adds a permanent percent boost read from ObscuredPrefs: Health 80 with boost 25
	/// gives 80 + 80*25/100 = 100, shown without decimals. Total strength sums the five raw stats,
	/// then applies the same boost to the sum.
	/// </summary>
	void CreatePlayer1(GameObject List_Player, GameObject Player_GO) {
		Script_Prefab_Player1 = List_Player.GetComponent<FighterStats> ();
		// Player_GO gets a uniform scale proportional to the fighter's Height.
		float new_scale_float = 0.16438356f * Script_Prefab_Player1.Height;
		Player_GO.transform.localScale = new Vector3 (new_scale_float, new_scale_float, new_scale_float);
		int percent = ObscuredPrefs.GetInt ("PermanentBoost" + Script_Prefab_Player1.Name);
		Player1Health.text = ((Script_Prefab_Player1.Health + (Script_Prefab_Player1.Health * percent) / 100f)).ToString ("0");
		
		Player1Stamina.text = ((Script_Prefab_Player1.Stamina + (Script_Prefab_Player1.Stamina * percent) / 100f)).ToString ("0");
		Player1Power.text = ((Script_Prefab_Player1.Power + (Script_Prefab_Player1.Power * percent) / 100f)).ToString ("0");
		Player1Defence.text = ((Script_Prefab_Player1.Defense + (Script_Prefab_Player1.Defense * percent) / 100f)).ToString ("0");
		Player1Speed.text = ((Script_Prefab_Player1.Speed + (Script_Prefab_Player1.Speed * percent) / 100f)).ToString ("0");

		float TotalSTR = ((Script_Prefab_Player1.Health) + (Script_Prefab_Player1.Stamina) + (Script_Prefab_Player1.Power) + (Script_Prefab_Player1.Defense) + (Script_Prefab_Player1.Speed));
		

		TotalSTR = (TotalSTR + ((TotalSTR * percent) / 100f));
		Player1TotalStrength.text = (TotalSTR).ToString("0");
		Player1Country.text = Script_Prefab_Player1.CountryName;
		
		Script_Prefab_Player1.Fighting_Style();
		Player1Style.text = Script_Prefab_Player1.FightinStyle_String;
		
		// The name and surname texts are optional and are written only when assigned.
		if (Player1Name) {
			Player1Name.text = Script_Prefab_Player1.ShownName;
		}
		if (Player1SurName) {
			Player1SurName.text = Script_Prefab_Player1.Surname;
		}
		
		Player1FlagImage.sprite = Resources.Load<Sprite>("Flags/" + Script_Prefab_Player1.CountryName);

		// Weight_Classes() is called before WeightClassString picks the weight-class sprite.
		Script_Prefab_Player1.Weight_Classes();
		Player1WeightClassImage.sprite = Resources.Load<Sprite>("Weights/" + Script_Prefab_Player1.WeightClassString);
		
		
		// The old preview is destroyed before the new one is spawned, so only one model stays in
		// the scene.
		if (PreviousPlayer1GO) {
			Destroy (PreviousPlayer1GO);
		}

		var PlayerType = Resources.Load ("PrefabMeshes/" + Script_Prefab_Player1.Prefab_MeshName, typeof(GameObject));
		GameObject GO_PlayerMesh = Instantiate (PlayerType, Player_GO.transform.position, Player_GO.transform.rotation) as GameObject;
		
	

		PreviousPlayer1GO = GO_PlayerMesh;
		Transform transform_Mesh = GO_PlayerMesh.transform.FindDeepChild("Mesh");
		// The scale is 30 times the screen aspect divided by a1. It is exactly 30 when the aspect
		// equals a1 and grows on wider screens; an aspect twice a1 gives 60.
		float a1 = 1.77777779f;
		float f1 = (float)Screen.width / (float)Screen.height;
		GO_PlayerMesh.transform.localScale = new Vector3 (30f, 30f, 30f) / a1 * f1;



		ChangeTextures(transform_Mesh.GetComponent<SkinnedMeshRenderer>(), Script_Prefab_Player1, GO_PlayerMesh);

		
		GO_PlayerMesh.GetComponent<Animator> ().runtimeAnimatorController = Resources.Load ("SelectionAnimP1", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;

		GO_PlayerMesh.GetComponent<Animator> ().applyRootMotion = true;
		GO_PlayerMesh.GetComponent<Animator> ().enabled = true;
				// After parenting, Rebind makes the parent Animator bind to the hierarchy that now
				// holds the new mesh, and the object is then deactivated and reactivated.
				GO_PlayerMesh.transform.SetParent (Player_GO.transform);
		Player_GO.GetComponent<Animator> ().Rebind ();
		Player_GO.SetActive (false);
		Player_GO.SetActive (true);
		
		// The shown fighter's Name is stored under Player1 on every display change, not only when
		// the game starts.
		ObscuredPrefs.SetString ("Player1", Script_Prefab_Player1.Name);
		

	}

	/// <summary>
	/// Steps to the previous fighter, wrapping from 0 to the last index. It does nothing on an
	/// empty list, where Count-1 would be -1.
	/// </summary>
	public void Player1SwipeL() {
		if (All_Avaible_In_This_Category.Count == 0) {
			return;
		}
		Player1Counter--;
		if (Player1Counter < 0) {
			Player1Counter = All_Avaible_In_This_Category.Count - 1;
		}
		CreatePlayer1 (All_Avaible_In_This_Category [Player1Counter], Player1GO);
	}
	
	/// <summary>
	/// Steps to the next fighter, wrapping from the last index back to 0; with 3 fighters, index 1
	/// goes to 2, then 0.
	/// </summary>
	public void Player1SwipeR() {
		if (All_Avaible_In_This_Category.Count == 0) {
			return;
		}
		Player1Counter++;
		if (Player1Counter > All_Avaible_In_This_Category.Count - 1) {
			Player1Counter = 0;
		}
		CreatePlayer1 (All_Avaible_In_This_Category [Player1Counter], Player1GO);
	}
}
