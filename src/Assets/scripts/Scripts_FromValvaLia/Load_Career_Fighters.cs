/*
 * Builds the career-mode matchup screen: it shows the player's current career fighter on one side
 * and the opponent for the current career stage on the other. Start loads the player's prefab,
 * overwrites its FighterStats from ES2 saves, and passes it to CreatePlayer1. It then runs the
 * Boosts recalculation, reads the opponent's prefab name from the career save, and passes that
 * prefab to CreatePlayer2. Both create methods fill the stat texts, flag and weight-class images,
 * spawn a display mesh from PrefabMeshes, and dress it through ChangeTextures. Each create method
 * ends by writing the chosen fighter's Name to ObscuredPrefs under "Player1" or "Player2".
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using CodeStage.AntiCheat.ObscuredTypes;




public class Load_Career_Fighters : MonoBehaviour
{

	/// <summary>
	/// Anchor objects for the two fighters. Each is scaled by fighter height, receives the spawned
	/// display mesh as a child, and must carry an Animator, because the create methods call Rebind
	/// on it.
	/// </summary>
	public GameObject Player1GO;
	public GameObject Player2GO;

	/// <summary>
	/// Player 1 UI targets filled by CreatePlayer1. Player1Name and Player1SurName are null-checked
	/// there and may be left unassigned; the rest are written without checks.
	/// </summary>
	public Text Player1Name, Player1SurName;
	public Text Player1Power;
	public Text Player1Health;
	public Text Player1Speed;
	public Text Player1Stamina;
	public Text Player1Defence;
	public Text Player1TotalStrength;
	public Text Player1Country;
	public Text Player1Style;
	public Image Player1WeightClassImage;
	public Image Player1FlagImage;
	/// <summary>
	/// FighterStats of the instantiated player 1 prefab, assigned at the start of CreatePlayer1.
	/// </summary>
	public FighterStats Script_Prefab_Player1;
	public int Player1Counter;
	/// <summary>
	/// Display mesh from the last CreatePlayer1 call. It is destroyed before a new one is spawned,
	/// so at most one stays under the anchor.
	/// </summary>
	public GameObject PreviousPlayer1GO;


	/// <summary>
	/// Player 2 UI targets. CreatePlayer2 writes every one of them without null checks, so all must
	/// be assigned.
	/// </summary>
	public Text Player2Name,Player2SurName;
	public Text Player2Power;
	public Text Player2Health;
	public Text Player2Speed;
	public Text Player2Stamina;
	public Text Player2Defence;
	public Text Player2TotalStrength;
	public Text Player2Country;
	public Text Player2Style;
	public Image Player2WeightClassImage;
	public Image Player2FlagImage;
	public int Player2Counter;
	/// <summary>
	/// Set by CreatePlayer2. Its five stats are overwritten in place with career-scaled values.
	/// </summary>
	FighterStats Script_Prefab_Player2;
	public GameObject PreviousPlayer2GO;
	/// <summary>
	/// Optional challenge badge. When shown, CreatePlayer1 indexes Unlock_Challange_Sprites from 0
	/// to 3, so the array needs four entries.
	/// </summary>
	public GameObject UnlockBorder_Challenge;
	public Sprite[] Unlock_Challange_Sprites;


	/// <summary>
	/// Must carry a Boosts component, which Start calls after player 1 is built.
	/// </summary>
	public GameObject RecalcBoosts;

	public List<GameObject> Light_Weight_list = new List<GameObject>();
	public List<GameObject> Middle_Weight_list = new List<GameObject>();
	public List<GameObject> Heavy_Weight_list = new List<GameObject>();
	int WeightClass_Counter;
	/// <summary>
	/// Receives the same sprite as Player1WeightClassImage, so two UI images show the weight class.
	/// </summary>
	public Image Player1_WeightClassImage;

	public List<GameObject> Light_Weight_list_Player2 = new List<GameObject>();
	public List<GameObject> Middle_Weight_list_Player2 = new List<GameObject>();
	public List<GameObject> Heavy_Weight_list_Player2 = new List<GameObject>();
	int WeightClass_Counter_Player2;
	public Image Player2_WeightClassImage;

	void Start ()
	{
		// The saved string serves as the prefab name under Resources/Fighters and as the prefix of
		// the career save file.
		string Player_SaveFileName = ObscuredPrefs.GetString ("Current_Career_Fighter");

		GameObject List_Player1 = Instantiate (Resources.Load ("Fighters/" + Player_SaveFileName)) as GameObject;
		// Stats are read using the prefab's FighterStats.Name as the ES2 file prefix, not the save
		// string. This must run before CreatePlayer1, which reads the overwritten fields.
		Load_Saved_PlayerStats_To_GO (List_Player1, List_Player1.GetComponent<FighterStats> ().Name);

		CreatePlayer1 (List_Player1, Player1GO);

		RecalcBoosts.GetComponent<Boosts> ().CalcAndShow_Boosts ();

		int Current_Opponent_Int = ObscuredPrefs.GetInt ("Current_Career_Opponent_Int");
		// For example, save name "F" and opponent 3 give "FCareer.txt?tag=Career_Opponent_Stage3".
		// The stored value names the opponent prefab.
		string SaveFileName = Player_SaveFileName + "Career.txt?tag=Career_Opponent_Stage" + Current_Opponent_Int;
		string Opponent = ES2.Load<string> (SaveFileName);

		// The opponent skips Load_Saved_PlayerStats_To_GO, so it starts from prefab values that
		// CreatePlayer2 then rescales.
		GameObject List_Player2 = Instantiate (Resources.Load ("Fighters/" + Opponent)) as GameObject;
		CreatePlayer2 (List_Player2, Player2GO);
	}

	/// <summary>
	/// Each field is read from the tag "&lt;name&gt;.txt?tag=&lt;field&gt;". Only Afro and Chinese
	/// are checked with ES2.Exists; when those tags are missing, the prefab's own values stay.
	/// </summary>
	void Load_Saved_PlayerStats_To_GO (GameObject PrefabGO, string Player_SaveFileName)
	{
		FighterStats Script_Prefab_Player = PrefabGO.GetComponent<FighterStats> ();

		Script_Prefab_Player.Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=" + "Name");
		Script_Prefab_Player.ShownName = ES2.Load<string> (Player_SaveFileName + ".txt?tag=" + "ShownName");
		Script_Prefab_Player.Skin_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=" + "Skin_Name");
		Script_Prefab_Player.Surname = ES2.Load<string> (Player_SaveFileName + ".txt?tag=" + "Surname");
		Script_Prefab_Player.CountryName = ES2.Load<string> (Player_SaveFileName + ".txt?tag=" + "CountryName");
		Script_Prefab_Player.Prefab_MeshName = ES2.Load<string> (Player_SaveFileName + ".txt?tag=" + "Prefab_MeshName");
		Script_Prefab_Player.PantsBool = ES2.Load<bool> (Player_SaveFileName + ".txt?tag=" + "PantsBool");
		Script_Prefab_Player.Shorts_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=" + "Shorts_Name");

		// This overrides the PantsBool loaded just above: an empty Shorts_Name means pants, and
		// any other name means shorts.
		if (Script_Prefab_Player.Shorts_Name == string.Empty) {
			Script_Prefab_Player.PantsBool = true;
		} else {
			Script_Prefab_Player.PantsBool = false;
		}


		if (ES2.Exists (Player_SaveFileName + ".txt?tag=" +"Afro"))
		{
			Script_Prefab_Player.Afrof = ES2.Load<float> (Player_SaveFileName + ".txt?tag=" + "Afro");
		}
		if (ES2.Exists (Player_SaveFileName + ".txt?tag=" + "Chinese"))
		{
			Script_Prefab_Player.Chinesef = ES2.Load<float> (Player_SaveFileName + ".txt?tag=" + "Chinese");
		}
		Script_Prefab_Player.Gloves_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=" + "Gloves_Name");
		// Hair colour and fighting style are stored as ints and cast back to the FighterStats
		// enums.
		int Colorint = ES2.Load<int> (Player_SaveFileName + ".txt?tag=" + "ColorEnum");
		Script_Prefab_Player.haircolor = (FighterStats.HairColor)Colorint;
		Script_Prefab_Player.NormalMap_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=" + "NormalMap_Name");
		Script_Prefab_Player.SpecularMap_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=" + "SpecularMap_Name");
		Script_Prefab_Player.Tattoo_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=" + "Tattoo_Name");
		Script_Prefab_Player.Hair_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=" + "Hair_Name");
		Script_Prefab_Player.Beard_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=" + "Beard_Name");
		Script_Prefab_Player.Height = ES2.Load<int> (Player_SaveFileName + ".txt?tag=" + "Height");
		Script_Prefab_Player.Fat = ES2.Load<float> (Player_SaveFileName + ".txt?tag=" + "Fat");
		Script_Prefab_Player.Muscle = ES2.Load<float> (Player_SaveFileName + ".txt?tag=" + "Muscle");
		Script_Prefab_Player.Health = ES2.Load<float> (Player_SaveFileName + ".txt?tag=" + "Health");
		Script_Prefab_Player.Power = ES2.Load<float> (Player_SaveFileName + ".txt?tag=" + "Power");
		Script_Prefab_Player.Speed = ES2.Load<float> (Player_SaveFileName + ".txt?tag=" + "Speed");
		Script_Prefab_Player.Stamina = ES2.Load<float> (Player_SaveFileName + ".txt?tag=" + "Stamina");
		Script_Prefab_Player.Defense = ES2.Load<float> (Player_SaveFileName + ".txt?tag=" + "Defense");
		Script_Prefab_Player.IdleFloat = ES2.Load<float> (Player_SaveFileName + ".txt?tag=" + "IdleFloat");
		Script_Prefab_Player.WeightClassString = ES2.Load<string> (Player_SaveFileName + ".txt?tag=" + "weightclass");
		Script_Prefab_Player.FightinStyle_String = ES2.Load<string> (Player_SaveFileName + ".txt?tag=" + "fightingStyle");

		int FightingStyleInt = ES2.Load<int> (Player_SaveFileName + ".txt?tag=" + "fightingStyleInt");
		Script_Prefab_Player.fightingStyle = (FighterStats.FightingStyle)FightingStyleInt;

		// Both flags are forced on for the loaded fighter, whatever the prefab held.
		Script_Prefab_Player.QuickFight = true;
		Script_Prefab_Player.YourFighter = true;
	}


	/// <summary>
	/// Applies skin, normal and specular maps to material slot 0 of the body mesh. Tattoos are
	/// applied only when Tattoo_Name is non-empty.
	/// </summary>
	void ChangeTextures (SkinnedMeshRenderer PlayerMesh, FighterStats Playerer_Script, GameObject PlayerGO)
	{
		PlayerMesh.materials [0].SetTexture ("_DiffuseBase", Resources.Load ("Skins/" + Playerer_Script.Skin_Name) as Texture);
		PlayerMesh.materials [0].SetTexture ("_NormalMap", Resources.Load ("Normalmap/" + Playerer_Script.NormalMap_Name) as Texture);
		PlayerMesh.materials [0].SetTexture ("_Spec", Resources.Load ("SpecularMap/" + Playerer_Script.SpecularMap_Name) as Texture);


		if (Playerer_Script.Tattoo_Name != string.Empty) {
			PlayerMesh.materials [0].SetTexture ("_Overlay_copy", Resources.Load ("Tattoos/" + Playerer_Script.Tattoo_Name) as Texture);
		}

		// Body blend shapes 2, 3, 5 and 6 take fat, muscle, Afro and Chinese weights, but only on
		// the Base and BasePants meshes.
		if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants") {
			PlayerMesh.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (2, Playerer_Script.Fat);
			PlayerMesh.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (3, Playerer_Script.Muscle);
			PlayerMesh.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (5, Playerer_Script.Afrof);
			PlayerMesh.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (6, Playerer_Script.Chinesef);
		}



		// Everything below runs only for the base meshes or an empty mesh name. Material slot 1
		// gets the gloves texture.
		if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == string.Empty || Playerer_Script.Prefab_MeshName == "BasePants") {


			PlayerMesh.materials [1].mainTexture = Resources.Load ("Gloves/" + Playerer_Script.Gloves_Name) as Texture;

			// Only direct children of the head bone are matched against Hair_Name and Beard_Name.
			// HairColorSwitch and ColorSwitchFunc run before HairColorSetup is read, so that the
			// tint is current.
			Transform Head = PlayerGO.transform.FindDeepChild ("Bip001 Head");
			foreach (Transform child in Head) {
				if (child.name == Playerer_Script.Hair_Name) {
					child.gameObject.SetActive (true);

					Playerer_Script.HairColorSwitch ();
					Playerer_Script.ColorSwitchFunc ();

					child.gameObject.GetComponent<MeshRenderer> ().material.color = 
						Playerer_Script.HairColorSetup;
				}
			}

			// A beard may use either a MeshRenderer or a SkinnedMeshRenderer, so both are checked.
			// Only "Beard Wood" follows the fat weight, on its blend shape 1.
			foreach (Transform child in Head) {
				if (child.name == Playerer_Script.Beard_Name) {
					child.gameObject.SetActive (true);

					Playerer_Script.HairColorSwitch ();
					Playerer_Script.ColorSwitchFunc ();

					if (child.gameObject.GetComponent<MeshRenderer> ()) {
						child.gameObject.GetComponent<MeshRenderer> ().material.color = 
						Playerer_Script.HairColorSetup;
					}

					if (child.gameObject.GetComponent<SkinnedMeshRenderer> ()) {
						child.gameObject.GetComponent<SkinnedMeshRenderer> ().material.color = 
							Playerer_Script.HairColorSetup;
						if (child.gameObject.name == "Beard Wood") {
							child.gameObject.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (1, Playerer_Script.Fat);
						}
					}
				}
			}

			// With pants on a mesh other than BasePants, the Shorts child is destroyed. This
			// assumes a "Shorts" child exists somewhere under the mesh.
			if (Playerer_Script.PantsBool == true && Playerer_Script.Prefab_MeshName != "BasePants") {
				Transform Shorts = PlayerGO.transform.FindDeepChild ("Shorts");
				Destroy (Shorts.gameObject);
			}

			// A skinned Shorts mesh takes its texture from Resources/Shorts, and a static one from
			// Resources/Clothes. On base meshes, a SkinnedMeshRenderer is assumed for the fat and
			// muscle blend shapes.
			if (Playerer_Script.PantsBool == false && Playerer_Script.Shorts_Name != string.Empty) {
				Transform Shorts = PlayerGO.transform.FindDeepChild ("Shorts");
				if (Shorts.GetComponent<SkinnedMeshRenderer> ()) {
					Shorts.GetComponent<SkinnedMeshRenderer> ().materials [0].mainTexture = Resources.Load ("Shorts/" + Playerer_Script.Shorts_Name) as Texture;
				}
				if (Shorts.GetComponent<MeshRenderer> ()) {
					Shorts.GetComponent<MeshRenderer> ().materials [0].mainTexture = Resources.Load ("Clothes/" + Playerer_Script.Shorts_Name) as Texture;
				}
				if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants") {
					Shorts.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (0, Playerer_Script.Fat);
					Shorts.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (1, Playerer_Script.Muscle);
				}
			}


			PlayerMesh.materials [0].mainTexture = Resources.Load ("Gloves/" + Playerer_Script.Gloves_Name) as Texture;
		}
	}

	void CreatePlayer1 (GameObject List_Player, GameObject Player_GO)
	{
		Script_Prefab_Player1 = List_Player.GetComponent<FighterStats> ();
		// Uniform scale from height: for example, Height 6 gives 0.16438356 × 6 ≈ 0.986.
		float HeightFloat = 0.16438356f * Script_Prefab_Player1.Height;
		Player_GO.transform.localScale = new Vector3 (HeightFloat, HeightFloat, HeightFloat);
		// A percentage boost applied to every stat. With Health 100 and a modifier of 15: 100 +
		// 100 × 15 / 100 = 115. The stats are floats, so the division is not truncated.
		int PermanentHPModifier = ObscuredPrefs.GetInt ("PermanentBoost" + Script_Prefab_Player1.Name);


		Player1Health.text = (Script_Prefab_Player1.Health + Script_Prefab_Player1.Health * PermanentHPModifier / 100).ToString ("0");
		Player1Stamina.text = (Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Stamina * PermanentHPModifier / 100).ToString ("0");
		Player1Power.text = (Script_Prefab_Player1.Power + Script_Prefab_Player1.Power * PermanentHPModifier / 100).ToString ("0");
		Player1Defence.text = (Script_Prefab_Player1.Defense + Script_Prefab_Player1.Defense * PermanentHPModifier / 100).ToString ("0");
		Player1Speed.text = (Script_Prefab_Player1.Speed + Script_Prefab_Player1.Speed * PermanentHPModifier / 100).ToString ("0");


		float TotalStrenght;
		TotalStrenght = Script_Prefab_Player1.Health + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Power + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Speed;
		// The boost is applied once to the base-stat sum, which equals the sum of the boosted
		// stats before display rounding.
		TotalStrenght = TotalStrenght + TotalStrenght * PermanentHPModifier / 100;
		Player1TotalStrength.text = TotalStrenght.ToString ("0");
		Player1Country.text = Script_Prefab_Player1.CountryName;


		// The badge is hidden first and shown again only for a fighter absent from ALL_MY_FIGHTERS
		// that has ChallengeUnlock. If several challenge flags are set, the last true check wins,
		// with Rumble over Heavy over Middle over Light.
		if (UnlockBorder_Challenge) {
			UnlockBorder_Challenge.SetActive (false);
		}
		if (!ES2.Exists ("ALL_MY_FIGHTERS.txt?tag=" + Script_Prefab_Player1.Name)) {
			if (UnlockBorder_Challenge && Script_Prefab_Player1.ChallengeUnlock == true) {


				UnlockBorder_Challenge.SetActive (true);
				if (Script_Prefab_Player1.Lightweight_Challange == true) {
					UnlockBorder_Challenge.GetComponent<Image> ().sprite = Unlock_Challange_Sprites [0];
				}
				if (Script_Prefab_Player1.Middleweight_Challange == true) {
					UnlockBorder_Challenge.GetComponent<Image> ().sprite = Unlock_Challange_Sprites [1];
				}
				if (Script_Prefab_Player1.Heavyweight_Challange == true) {
					UnlockBorder_Challenge.GetComponent<Image> ().sprite = Unlock_Challange_Sprites [2];
				}
				if (Script_Prefab_Player1.Rumble_Challange == true) {
					UnlockBorder_Challenge.GetComponent<Image> ().sprite = Unlock_Challange_Sprites [3];
				}
			}
		}
			// Fighting_Style and Weight_Classes are called before FightinStyle_String and
			// WeightClassString are read.
			Script_Prefab_Player1.Fighting_Style ();
			Player1Style.text = Script_Prefab_Player1.FightinStyle_String;
	
			if (Player1Name) {
				Player1Name.text = Script_Prefab_Player1.ShownName;
			}
			if (Player1SurName) {
				Player1SurName.text = Script_Prefab_Player1.Surname;
			}
			Player1FlagImage.sprite = Resources.Load<Sprite> ("Flags/" + Script_Prefab_Player1.CountryName);
			Script_Prefab_Player1.Weight_Classes ();

			Player1WeightClassImage.sprite = Resources.Load<Sprite> ("Weights/" + Script_Prefab_Player1.WeightClassString);
			Player1_WeightClassImage.sprite = Player1WeightClassImage.sprite;

			if (PreviousPlayer1GO) {
				Destroy (PreviousPlayer1GO);
			}
			GameObject Player_GO_Mesh = Instantiate (
				                            Resources.Load ("PrefabMeshes/" + Script_Prefab_Player1.Prefab_MeshName, typeof(GameObject)),
				                            Player_GO.transform.position, Player_GO.transform.rotation) as GameObject;
			PreviousPlayer1GO = Player_GO_Mesh;


			Transform Player = Player_GO_Mesh.transform.FindDeepChild ("Mesh");
			// The mesh scale follows the screen aspect ratio relative to 1.7777778. That ratio
			// gives 30, and a 4:3 screen gives 30 / 1.7777778 × 1.3333 = 22.5.
			float AspectRatioDeclared = 1.7777778f;
			float AspectRatioThis = (float)Screen.width / (float)Screen.height;
			Player_GO_Mesh.transform.localScale = (new Vector3 (30, 30, 30)) / AspectRatioDeclared * AspectRatioThis;

			ChangeTextures (Player.GetComponent<SkinnedMeshRenderer> (), Script_Prefab_Player1, Player_GO_Mesh);

			// Player 1 uses the SelectionAnimP1 controller, and player 2 uses SelectionAnimP2.
			Player_GO_Mesh.GetComponent<Animator> ().runtimeAnimatorController =
				(RuntimeAnimatorController)Resources.Load ("SelectionAnimP1", typeof(RuntimeAnimatorController));
			Player_GO_Mesh.GetComponent<Animator> ().enabled = true;



			// SetParent keeps the world position, rotation and scale computed above while placing
			// the mesh under the anchor.
			Player_GO_Mesh.transform.SetParent (Player_GO.transform);


			// Rebind, plus the disable and enable toggle, makes the anchor's Animator rebuild its
			// bindings with the new child mesh in place.
			Player_GO.GetComponent<Animator> ().Rebind ();
			Player_GO.SetActive (false);
			Player_GO.SetActive (true);

			ObscuredPrefs.SetString ("Player1", Script_Prefab_Player1.Name);
		

	}

	void CreatePlayer2 (GameObject List_Player, GameObject Player_GO)
	{
		Script_Prefab_Player2 = List_Player.GetComponent<FighterStats> ();
		float HeightFloat = 0.16438356f * Script_Prefab_Player2.Height;
		Player_GO.transform.localScale = new Vector3 (HeightFloat, HeightFloat, HeightFloat);


		#region Career_Staminaregeneration
		// Rescales the opponent so its five stats sum to a stage target. Multiplying each stat by
		// target / sum makes the new sum equal the target.
		float TotalStr = Script_Prefab_Player2.Health + Script_Prefab_Player2.Power + Script_Prefab_Player2.Stamina + Script_Prefab_Player2.Speed + Script_Prefab_Player2.Defense;
		string Player_SaveFileName = ObscuredPrefs.GetString ("Current_Career_Fighter");
		int Player_Stage = ES2.Load<int> (Player_SaveFileName + "Career.txt?tag=" + "CareerStage");
		// Integer division makes the bonus step every five stages: stages 0 to 3 give 0, 4 to 8
		// give 1, and 9 to 13 give 2.
		int Player_SavesBeforeTime = (Player_Stage+1) / 5; // 6/5 =1 
		// For example, stage 0 gives 420, and stage 4 gives 420 + 96 × (0.8 + 4 × 1) = 880.8.
		float CareerModifier = 420 + 96 * (Player_Stage * 0.2f + 4 * Player_SavesBeforeTime);
		float Multiplier = CareerModifier / TotalStr;
		TotalStr = TotalStr * Multiplier;
		TotalStr = Mathf.Round (TotalStr / 10)*10;
		Script_Prefab_Player2.Health = Script_Prefab_Player2.Health * Multiplier;
		Script_Prefab_Player2.Stamina = Script_Prefab_Player2.Stamina * Multiplier;
		Script_Prefab_Player2.Power = Script_Prefab_Player2.Power * Multiplier;
		Script_Prefab_Player2.Defense = Script_Prefab_Player2.Defense * Multiplier;
		Script_Prefab_Player2.Speed = Script_Prefab_Player2.Speed * Multiplier;

		// The opponent gets no permanent boost; the scaled stats are shown as they are.
		Player2Health.text = Script_Prefab_Player2.Health.ToString ("0");
		Player2Stamina.text =  Script_Prefab_Player2.Stamina.ToString ("0");
		Player2Power.text =  Script_Prefab_Player2.Power.ToString ("0");
		Player2Defence.text= Script_Prefab_Player2.Defense.ToString ("0");
		Player2Speed.text = Script_Prefab_Player2.Speed.ToString ("0");

		#endregion

		float TotalStrenght;
		// Recomputed from the scaled stats, so it matches CareerModifier up to float rounding.
		TotalStrenght = Script_Prefab_Player2.Health + Script_Prefab_Player2.Stamina + Script_Prefab_Player2.Power + Script_Prefab_Player2.Defense + Script_Prefab_Player2.Speed;
		Player2TotalStrength.text = TotalStrenght.ToString ("0");
		Player2Country.text = Script_Prefab_Player2.CountryName;


		Script_Prefab_Player2.Fighting_Style ();
		Player2Style.text = Script_Prefab_Player2.FightinStyle_String;

		Player2Name.text = Script_Prefab_Player2.ShownName;
		Player2SurName.text = Script_Prefab_Player2.Surname;
		Player2FlagImage.sprite = Resources.Load<Sprite> ("Flags/" + Script_Prefab_Player2.CountryName);


		Script_Prefab_Player2.Weight_Classes ();
		Player2WeightClassImage.sprite = Resources.Load<Sprite> ("Weights/" + Script_Prefab_Player2.WeightClassString);
		Player2_WeightClassImage.sprite = Player2WeightClassImage.sprite;

		if (PreviousPlayer2GO) {
			Destroy (PreviousPlayer2GO);
		}
		GameObject Player_GO_Mesh = Instantiate (
			                            Resources.Load ("PrefabMeshes/" + Script_Prefab_Player2.Prefab_MeshName, typeof(GameObject)),
			                            Player_GO.transform.position, Player_GO.transform.rotation) as GameObject;
		PreviousPlayer2GO = Player_GO_Mesh;


		Transform Player = Player_GO_Mesh.transform.FindDeepChild ("Mesh");
		float AspectRatioDeclared = 1.7777778f;
		float AspectRatioThis = (float)Screen.width / (float)Screen.height;
		Player_GO_Mesh.transform.localScale = (new Vector3 (30, 30, 30)) / AspectRatioDeclared * AspectRatioThis;

		ChangeTextures (Player.GetComponent<SkinnedMeshRenderer> (), Script_Prefab_Player2, Player_GO_Mesh);
		Player_GO_Mesh.GetComponent<Animator> ().runtimeAnimatorController =
			(RuntimeAnimatorController)Resources.Load ("SelectionAnimP2", typeof(RuntimeAnimatorController));
		Player_GO_Mesh.GetComponent<Animator> ().enabled = true;

		Player_GO_Mesh.transform.SetParent (Player_GO.transform);

		Player_GO.GetComponent<Animator> ().Rebind ();
		Player_GO.SetActive (false);
		Player_GO.SetActive (true);

		ObscuredPrefs.SetString ("Player2", Script_Prefab_Player2.Name);

	}

}
