/*
 * Builds and runs a ground-move upgrade screen for the fighter saved as the current career
 * fighter. Start makes three lists that share an index: instantiated move prefabs, their sprites,
 * and each move's saved level, which defaults to 1. The swipe methods pick a fighting style from
 * AllStyles, rebuild the level list from ES2, fill the slot buttons for that style's Ground_List,
 * and then select slot 0. Move_StandUp_Btn_Pressed records the selected slot and shows its price,
 * damage and level. UpgradeMove then uses StyleCounterInt and Selected_StandupBtn to charge gold
 * and raise that move's level. ChangeTextures separately dresses a fighter model from its
 * FighterStats fields.
 */
using CodeStage.AntiCheat.ObscuredTypes;

using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GroundMoves : MonoBehaviour {

	/// <summary>
	/// Holds instantiated copies of every prefab in GroundPrefabs. Its index lines up with
	/// All_Move_Images and All_Moves_Level_int.
	/// </summary>
	public List<GameObject> All_Moves = new List<GameObject>();
	public List<Sprite> All_Move_Images = new List<Sprite>();
	public List<GameObject> AllStyles = new List<GameObject>();
	/// <summary>
	/// Slot buttons, indexed by position in the current style's Ground_List. All_Moves_LevelText
	/// and AllBtns_Sequences use the same slot index.
	/// </summary>
	public List<Image> All_Ground_Btns = new List<Image>();
	public List<int> All_Moves_Level_int = new List<int>();
	public GameObject SequenceGO;
	public FighterStats Script_Prefab_Player1;
	public int Player1Counter;
	public GameObject BeepSoundGO;
	/// <summary>
	/// Index into AllStyles. Every lookup of the selected move goes through
	/// AllStyles[StyleCounterInt].Ground_List.
	/// </summary>
	public int StyleCounterInt;
	public Text Fighting_Style_Text;
	public GameObject GlobalGold_GO;
	public GameObject UpgradeBtnGO;
	public GameObject Max_Upgrade_GO;
	public int CounterInt;
	public List<GameObject> AllBtns_Sequences = new List<GameObject>();
	public Text Base_Damage_Text;
	public Text Move_Name_Text;
	public List<Text> All_Moves_LevelText = new List<Text>();
	/// <summary>
	/// Slot chosen by Move_StandUp_Btn_Pressed and read by UpgradeMove. It starts at 0, so an
	/// upgrade before any click targets the first slot.
	/// </summary>
	int Selected_StandupBtn;
	/// <summary>
	/// Shared scratch value holding the level last loaded for the selected slot. Both UpgradeMove
	/// and Move_StandUp_Btn_Pressed reload it from ES2 before using it.
	/// </summary>
	int load_Level_Move_Int;
	public Text GoldPrice_Move;
	public bool MY_OwnFighters_Bool;
	public List<GameObject> All_CustomStyles = new List<GameObject> ();

	// Use this for initialization
	void Start () {
		//Find all Move objects in prefabs rsources. - Make a copy of those moves under All_Moves
		Object[] Ground_prefabs = Resources.LoadAll("GroundPrefabs");
		for (int i = 0; i < Ground_prefabs.Length; i++) {
			//Below makes a copy of the prefab(that is why i name it again). Otherwise Sprite Moves_Script.BaseDamage will always point to prefab base damage Float
			All_Moves.Add(Instantiate(Ground_prefabs[i] as GameObject));
			// Unity appends "(Clone)" to instantiated objects. Removing it gives each copy the
			// same name as its prefab.
			All_Moves[i].name = All_Moves[i].name.Replace("(Clone)", string.Empty);
		}
		//Find all Move Sprites from resources folder so that the Selected Style sprites can be assigne to ground buttons
		Object[] styles = Resources.LoadAll<Sprite>("GroundSprites");
		// The swipe methods use All_Move_Images[u] as the sprite for All_Moves[u]. For that to
		// work, this folder must yield sprites in the same count and order as GroundPrefabs yields
		// moves.
		for (int i = 0; i < styles.Length; i++) {
			All_Move_Images.Add(styles[i] as Sprite);
		}
		//Load the Fighter that is Current Career Fighter. So that you can set the right slidden value to the right fighter.
		string SelectedCareerFighter = ObscuredPrefs.GetString ("Current_Career_Fighter");
		// If no prefab exists under that name, Resources.Load returns null. The GetComponent call
		// on the next line would then throw, and every later method needs Script_Prefab_Player1.
		GameObject tmp_Player = Resources.Load("Fighters/" + SelectedCareerFighter) as GameObject;
		Script_Prefab_Player1 = tmp_Player.GetComponent<FighterStats>();
		//This is for setting up what moves the current character can play, and what level they are.
		for (int i = 0; i < All_Moves.Count; i++) {
			// The Easy Save key combines the file "ALL_MY_MOVES" + fighter Name + ".txt" with a
			// tag per move Name. Each fighter therefore keeps its own set of move levels.
			if (ES2.Exists ("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_Moves [i].GetComponent<Moves> ().Name)) {
				int GroundMoves_int = ES2.Load<int> ("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_Moves [i].GetComponent<Moves> ().Name);
				All_Moves_Level_int.Add (GroundMoves_int);
			} else {
				// A move with no saved level counts as level 1. This keeps the list the same
				// length as All_Moves so the indexes stay aligned.
				All_Moves_Level_int.Add (1);
			}
		}
	}//Start

	/// <summary>
	/// Charges gold to raise the selected slot's move by one level, capped at 10. It saves the new
	/// level and refreshes the price, damage, level text and the cached All_Moves_Level_int entry.
	/// </summary>
	public void UpgradeMove(){
		int Gold = ObscuredPrefs.GetInt ("Gold");
		if (ES2.Exists ("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().Ground_List [Selected_StandupBtn].GetComponent<Moves> ().Name)) {
			load_Level_Move_Int = ES2.Load<int> ("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().Ground_List [Selected_StandupBtn].GetComponent<Moves> ().Name);
		} else {
			load_Level_Move_Int = 1;
		}
		// The price depends on the current level. For example, level 3 costs 50 + 3*25 = 125 gold.
		if (Gold >= 50 + load_Level_Move_Int*25) {
			if (load_Level_Move_Int < 10){
				// A stored level of 0 is raised to 1 before charging. The gold check above used 50
				// for that case, but the charge below uses 75.
				if (load_Level_Move_Int == 0) {
					load_Level_Move_Int = 1;
				}
				SequenceGO.GetComponent<UI_Sequence> ().BlizzardFunc ();
				Gold -= 50 + load_Level_Move_Int * 25;
				ObscuredPrefs.SetInt ("Gold", Gold);
				GlobalGold_GO.GetComponent<GlobalGoldScript> ().CalcGold (0);
				// The level is raised after charging, so the player pays the old level's price.
				// For example, level 3 pays 125, becomes 4, and the price shown next is 150.
				load_Level_Move_Int ++;
				// Level 10 is the cap. Reaching it swaps the upgrade button for the max marker.
				if (load_Level_Move_Int < 10) {
					UpgradeBtnGO.SetActive (true);
					Max_Upgrade_GO.SetActive (false);
				} else {
					UpgradeBtnGO.SetActive (false);
					Max_Upgrade_GO.SetActive (true);
				}
				GoldPrice_Move.text = (50 + load_Level_Move_Int * 25).ToString(string.Empty);
				ES2.Save<int> (load_Level_Move_Int, "ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().Ground_List [Selected_StandupBtn].GetComponent<Moves> ().Name);
				float Damage_To_Display = AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().Ground_List [Selected_StandupBtn].GetComponent<Moves> ().BaseDamage;
				// The power and speed factor works in float because of the 1f multiplier. For
				// example, with Power 1000 and Speed 1000: 0.1 + 0.5 + 0.5*0.5*0.5 = 0.725, so a
				// BaseDamage of 20 becomes 14.5.
				Damage_To_Display =Damage_To_Display*(0.1f+(1f*Script_Prefab_Player1.Power/2000)+(1f*Script_Prefab_Player1.Power/2000*0.5f*Script_Prefab_Player1.Speed/2000));
				// Each level adds about 15% of the scaled damage. At level 4 the factor is 1 +
				// 4/6.666 ≈ 1.6, so 14.5 becomes about 23.2 and is shown as "23".
				Damage_To_Display = Damage_To_Display*(1+(load_Level_Move_Int/6.666f));
				Base_Damage_Text.text = Damage_To_Display.ToString ("0");
				Move_Name_Text.text = AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().Ground_List [Selected_StandupBtn].GetComponent<Moves> ().Name;
				AllBtns_Sequences [Selected_StandupBtn].SetActive (true);
				AllBtns_Sequences [Selected_StandupBtn].GetComponent<UI_Sequence> ().BlizzardFunc ();
				for (int i = 0; i < All_Moves.Count; i++) {
					// This compares object references, unlike the name comparison in the swipe
					// methods. The cached level updates only if Ground_List holds the same
					// instance that Start put in All_Moves.
					if (All_Moves [i] == AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().Ground_List [Selected_StandupBtn]) {
						All_Moves_Level_int [i] = load_Level_Move_Int;
					}
				}
				All_Moves_LevelText [Selected_StandupBtn].text = load_Level_Move_Int.ToString(string.Empty);
				GetComponent<PlaySingleAudio> ().SucessSound ();
			} else {
				// Reached when the saved level is already 10 or more. No gold is taken.
				UpgradeBtnGO.SetActive (false);
				Max_Upgrade_GO.SetActive (true);
				BeepSoundGO.GetComponent<PlaySingleAudio> ().SucessSound ();
			}
		} else {
			// Not enough gold for the current price. Only the beep plays, and no state changes.
			BeepSoundGO.GetComponent<PlaySingleAudio> ().SucessSound ();
		}
	}//UpgradeMove

	/// <summary>
	/// Redraws the move slots for a style. Neither branch moves the style index by a step: it is
	/// either copied from Moves_Custom or found by matching the fighter's style string.
	/// </summary>
	public void SwipeStyleL(){
		if (GetComponent<Moves_Custom> ().MY_OwnFighters_Bool == true) {
			StyleCounterInt = GetComponent<Moves_Custom> ().StyleCounterInt;
			for (int i = 0; i < All_Ground_Btns.Count; i++) {
				All_Ground_Btns [i].gameObject.SetActive (false);
			}
			// The level list is rebuilt from ES2 so it reflects upgrades saved since Start, while
			// keeping the same indexes as All_Moves.
			All_Moves_Level_int.Clear ();
			for (int i = 0; i < All_Moves.Count; i++) {
				if (ES2.Exists ("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_Moves [i].GetComponent<Moves> ().Name)) {
					int GroundMoves_int = ES2.Load<int> ("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_Moves [i].GetComponent<Moves> ().Name);
					All_Moves_Level_int.Add (GroundMoves_int);
				} else {
					All_Moves_Level_int.Add (1);
				}
			}
			// The selected style's Ground_List must not be longer than All_Ground_Btns or
			// All_Moves_LevelText, or indexing slot i throws. Slots beyond its length stay hidden
			// from the loop above.
			for (int i = 0; i < AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().Ground_List.Count; i++) {
				All_Ground_Btns [i].gameObject.SetActive (true);
				for (int u = 0; u < All_Moves.Count; u++) {
					// Moves are matched to All_Moves by their Moves.Name. If two entries share a
					// name, the last one found sets the text and sprite.
					if (All_Moves [u].GetComponent<Moves> ().Name == AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().Ground_List [i].GetComponent<Moves> ().Name) {
						All_Moves_LevelText [i].text = All_Moves_Level_int [u].ToString(string.Empty);
						All_Ground_Btns [i].GetComponent<Image> ().sprite = All_Move_Images [u];
					}
				}
			}
			//I also save the fighting Style into ES2 so that when in fight that fighting style is taken and asigned to function that sets up buttons and collliders
			if (AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().Unlocked == true)
			ES2.Save<string> (AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().FightingStyle, Script_Prefab_Player1.Name + ".txt?tag=fightingStyle");
			// Selecting slot 0 refreshes the price, damage, highlight and upgrade button for the
			// new style.
			Move_StandUp_Btn_Pressed (0);
		} else {
			for (int i = 0; i < AllStyles.Count; i++) {
				// If several styles match, the last index wins. If none match, StyleCounterInt
				// keeps its previous value.
				if (AllStyles [i].GetComponent<Fighting_Styles> ().FightingStyle == Script_Prefab_Player1.FightinStyle_String) {
					StyleCounterInt = i;
				}
			}
			for (int i = 0; i < All_Ground_Btns.Count; i++) {
				All_Ground_Btns [i].gameObject.SetActive (false);
			}
			All_Moves_Level_int.Clear ();
			for (int i = 0; i < All_Moves.Count; i++) {
				if (ES2.Exists ("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_Moves [i].GetComponent<Moves> ().Name)) {
					int GroundMoves_int = ES2.Load<int> ("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_Moves [i].GetComponent<Moves> ().Name);
					All_Moves_Level_int.Add (GroundMoves_int);
				} else {
					All_Moves_Level_int.Add (1);
				}
			}
			for (int i = 0; i < AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().Ground_List.Count; i++) {
				All_Ground_Btns [i].gameObject.SetActive (true);
				for (int u = 0; u < All_Moves.Count; u++) {
					if (All_Moves [u].GetComponent<Moves> ().Name == AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().Ground_List [i].GetComponent<Moves> ().Name) {
						All_Moves_LevelText [i].text = All_Moves_Level_int [u].ToString(string.Empty);
						All_Ground_Btns [i].GetComponent<Image> ().sprite = All_Move_Images [u];
					}
				}
			}
			//I also save the fighting Style into ES2 so that when in fight that fighting style is taken and asigned to function that sets up buttons and collliders
			ES2.Save<string> (AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().FightingStyle, Script_Prefab_Player1.Name + ".txt?tag=fightingStyle");
			Move_StandUp_Btn_Pressed (0);
		}
	}//SwipeStyleL

	/// <summary>
	/// Does the same work as SwipeStyleL. The only difference is the log message in the non-custom
	/// branch.
	/// </summary>
	public void SwipeStyleR(){
		if (GetComponent<Moves_Custom> ().MY_OwnFighters_Bool == true) {
			StyleCounterInt = GetComponent<Moves_Custom> ().StyleCounterInt;
			for (int i = 0; i < All_Ground_Btns.Count; i++) {
				All_Ground_Btns [i].gameObject.SetActive (false);
			}
			All_Moves_Level_int.Clear ();
			for (int i = 0; i < All_Moves.Count; i++) {
				if (ES2.Exists ("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_Moves [i].GetComponent<Moves> ().Name)) {
					int GroundMoves_int = ES2.Load<int> ("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_Moves [i].GetComponent<Moves> ().Name);
					All_Moves_Level_int.Add (GroundMoves_int);
				} else {
					All_Moves_Level_int.Add (1);
				}
			}
			for (int i = 0; i < AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().Ground_List.Count; i++) {
				All_Ground_Btns [i].gameObject.SetActive (true);
				for (int u = 0; u < All_Moves.Count; u++) {
					if (All_Moves [u].GetComponent<Moves> ().Name == AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().Ground_List [i].GetComponent<Moves> ().Name) {
						All_Moves_LevelText [i].text = All_Moves_Level_int [u].ToString(string.Empty);
						All_Ground_Btns [i].GetComponent<Image> ().sprite = All_Move_Images [u];
					}
				}
			}
			//I also save the fighting Style into ES2 so that when in fight that fighting style is taken and asigned to function that sets up buttons and collliders
			if (AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().Unlocked == true)
			ES2.Save<string> (AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().FightingStyle, Script_Prefab_Player1.Name + ".txt?tag=fightingStyle");
			Move_StandUp_Btn_Pressed (0);
		} else {
			print ("Ground Purchased Righ");
			for (int i = 0; i < AllStyles.Count; i++) {
				if (AllStyles [i].GetComponent<Fighting_Styles> ().FightingStyle == Script_Prefab_Player1.FightinStyle_String) {
					StyleCounterInt = i;
				}
			}
			for (int i = 0; i < All_Ground_Btns.Count; i++) {
				All_Ground_Btns [i].gameObject.SetActive (false);
			}
			All_Moves_Level_int.Clear ();
			for (int i = 0; i < All_Moves.Count; i++) {
				if (ES2.Exists ("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_Moves [i].GetComponent<Moves> ().Name)) {
					int GroundMoves_int = ES2.Load<int> ("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_Moves [i].GetComponent<Moves> ().Name);
					All_Moves_Level_int.Add (GroundMoves_int);
				} else {
					All_Moves_Level_int.Add (1);
				}
			}
			for (int i = 0; i < AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().Ground_List.Count; i++) {
				All_Ground_Btns [i].gameObject.SetActive (true);
				for (int u = 0; u < All_Moves.Count; u++) {
					if (All_Moves [u].GetComponent<Moves> ().Name == AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().Ground_List [i].GetComponent<Moves> ().Name) {
						All_Moves_LevelText [i].text = All_Moves_Level_int [u].ToString(string.Empty);
						All_Ground_Btns [i].GetComponent<Image> ().sprite = All_Move_Images [u];
					}
				}
			}
			//I also save the fighting Style into ES2 so that when in fight that fighting style is taken and asigned to function that sets up buttons and collliders
			ES2.Save<string> (AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().FightingStyle, Script_Prefab_Player1.Name + ".txt?tag=fightingStyle");
			Move_StandUp_Btn_Pressed (0);
		}
	}//SwipeStyle

	/// <summary>
	/// Makes ButtonInt the selected slot and shows its move's saved level, upgrade price and scaled
	/// damage. The damage uses the same formula as UpgradeMove.
	/// </summary>
	public void Move_StandUp_Btn_Pressed(int ButtonInt){
		Selected_StandupBtn = ButtonInt;
		for (int i = 0; i < All_Ground_Btns.Count; i++) {
			// All buttons are dimmed first so that only the selected one ends up white, further
			// down.
			All_Ground_Btns [i].color = new Color32 (174, 174, 174, 255);
		}
		if (ES2.Exists ("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().Ground_List [Selected_StandupBtn].GetComponent<Moves> ().Name)) {
			load_Level_Move_Int = ES2.Load<int> ("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().Ground_List [Selected_StandupBtn].GetComponent<Moves> ().Name);
		} else {
			load_Level_Move_Int = 1;
		}
		// This shows the price of the next upgrade. For example, level 9 shows 50 + 9*25 = 275.
		GoldPrice_Move.text = (50 + load_Level_Move_Int * 25).ToString(string.Empty);
		float Damage_To_Display = AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().Ground_List [Selected_StandupBtn].GetComponent<Moves> ().BaseDamage;
		Damage_To_Display =Damage_To_Display*(0.1f+(1f*Script_Prefab_Player1.Power/2000)+(1f*Script_Prefab_Player1.Power/2000*0.5f*Script_Prefab_Player1.Speed/2000));
		Damage_To_Display = Damage_To_Display*(1+(load_Level_Move_Int/6.666f));
		Base_Damage_Text.text = Damage_To_Display.ToString ("0");
		Move_Name_Text.text = AllStyles [StyleCounterInt].GetComponent<Fighting_Styles> ().Ground_List [Selected_StandupBtn].GetComponent<Moves> ().Name;
		All_Moves_LevelText [ButtonInt].text = load_Level_Move_Int.ToString("0");
		All_Ground_Btns [ButtonInt].color = Color.white;
		// At level 10 or above, only the max marker shows. This matches the cap in UpgradeMove.
		if (load_Level_Move_Int < 10) {
			UpgradeBtnGO.SetActive (true);
			Max_Upgrade_GO.SetActive (false);
		} else {
			UpgradeBtnGO.SetActive (false);
			Max_Upgrade_GO.SetActive (true);
		}
	}//Move_StandUp_Btn_Pressed

	/// <summary>
	/// Applies the fighter's skin, normal, specular and optional tattoo textures to material 0. For
	/// base body meshes it also sets fat and muscle blend shapes, gloves, hair, beard and shorts.
	/// </summary>
	void ChangeTextures(SkinnedMeshRenderer PlayerMesh, FighterStats Playerer_Script, GameObject PlayerGO){
		PlayerMesh.materials [0].SetTexture ("_DiffuseBase", Resources.Load ("Skins/" + Playerer_Script.Skin_Name) as Texture);
		PlayerMesh.materials [0].SetTexture ("_NormalMap", Resources.Load ("Normalmap/" + Playerer_Script.NormalMap_Name) as Texture);
		PlayerMesh.materials [0].SetTexture ("_Spec", Resources.Load ("SpecularMap/" + Playerer_Script.SpecularMap_Name) as Texture);
		// An empty Tattoo_Name leaves the overlay texture as it was.
		if (Playerer_Script.Tattoo_Name != string.Empty) {
			PlayerMesh.materials [0].SetTexture ("_Overlay_copy", Resources.Load ("Tattoos/" + Playerer_Script.Tattoo_Name) as Texture);
		}
		// Blend shapes 2 and 3 (fat and muscle) are set only for these two meshes, not for an
		// empty mesh name.
		if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants") {
			PlayerMesh.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (2, Playerer_Script.Fat);
			PlayerMesh.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (3, Playerer_Script.Muscle);
		}
		// The gloves, hair, beard and shorts setup also runs when Prefab_MeshName is empty.
		if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == string.Empty || Playerer_Script.Prefab_MeshName == "BasePants") {
			PlayerMesh.materials [1].mainTexture = Resources.Load ("Gloves/" + Playerer_Script.Gloves_Name) as Texture;
			// Hair and beard are children of the head bone. Only the child whose name matches
			// Hair_Name or Beard_Name is activated and tinted.
			Transform search = PlayerGO.transform.FindDeepChild ("Bip001 Head");
			foreach (Transform child in search) {
				if (child.name == Playerer_Script.Hair_Name) {
					child.gameObject.SetActive (true);
					Playerer_Script.HairColorSwitch ();
					Playerer_Script.ColorSwitchFunc ();
					child.gameObject.GetComponent<MeshRenderer> ().material.color = Playerer_Script.HairColorSetup;
				}
			}
			foreach (Transform child in search) {
				if (child.name == Playerer_Script.Beard_Name) {
					child.gameObject.SetActive (true);
					Playerer_Script.HairColorSwitch ();
					Playerer_Script.ColorSwitchFunc ();
					// A beard child may carry either a MeshRenderer or a SkinnedMeshRenderer, so
					// both are checked and tinted.
					if (child.gameObject.GetComponent<MeshRenderer> ()) {
						child.gameObject.GetComponent<MeshRenderer> ().material.color = Playerer_Script.HairColorSetup;
					}
					if (child.gameObject.GetComponent<SkinnedMeshRenderer> ()) {
						child.gameObject.GetComponent<SkinnedMeshRenderer> ().material.color = Playerer_Script.HairColorSetup;
						// Only these two beard meshes get blend shape 1 set from the Fat value.
						if (child.gameObject.name == "Beard Wood" || child.gameObject.name == "BeardGar") {
							child.gameObject.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (1, Playerer_Script.Fat);
						}
					}
				}
			}
			// A fighter with pants loses the Shorts object entirely.
			if (Playerer_Script.PantsBool) {
				Transform ShortsT = PlayerGO.transform.FindDeepChild ("Shorts");
				Destroy (ShortsT.gameObject);
			}
			// Without pants, an empty Shorts_Name leaves the shorts untextured. Their blend shapes
			// follow Fat and Muscle only on the base meshes.
			if (Playerer_Script.PantsBool == false && Playerer_Script.Shorts_Name != string.Empty) {
				Transform ShortsT = PlayerGO.transform.FindDeepChild ("Shorts");
				ShortsT.GetComponent<SkinnedMeshRenderer> ().materials [0].mainTexture = Resources.Load ("Shorts/" + Playerer_Script.Shorts_Name) as Texture;
				if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants") {
					ShortsT.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (0, Playerer_Script.Fat);
					ShortsT.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (1, Playerer_Script.Muscle);
				}
			}
			PlayerMesh.materials [0].mainTexture = Resources.Load ("Gloves/" + Playerer_Script.Gloves_Name) as Texture;
		}
	}//ChangeTextures
}
