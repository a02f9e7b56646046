/*
 * Lets the player cycle through hair and beard objects under a character's head bone, recolor
 * them, and store each choice in a per-fighter ES2 save. Start builds lists of unlocked hair and
 * beard names from prefabs in Resources, then sorts the head's child objects into hair and beard
 * lists by name. RefreshAll picks the save file and calls LoadMySavedPlayer to apply the saved
 * hair, beard and colors. Every color comes from the FighterStats on DummyGO: the code sets
 * haircolor, calls HairColorSwitch then ColorSwitchFunc, and reads HairColorSetup. The Change
 * methods read and write tags under Fighter_File_Name, so RefreshAll must set it first.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class Custom_Hairs_Beards : MonoBehaviour {

	/// <summary>
	/// When true, RefreshAll always uses the multiplayer save file and ignores the stored fighter
	/// index.
	/// </summary>
	public bool MultiplayerBool;
	public GameObject PlayerGO;
	List<GameObject> AllHairs_Prefab = new List<GameObject>();
	/// <summary>
	/// Holds head children that are neither the HeadNub bone nor one of the four beard names, so
	/// "NoHair" ends up in both this list and AllBeards.
	/// </summary>
	List<GameObject> AllHairs = new List<GameObject>();
	List<GameObject> AllBeards = new List<GameObject>();
	UnityEngine.Object[] ObjectHairs;
	UnityEngine.Object[] ObjectBeards;
	/// <summary>
	/// Each entry is a SkinScript NameString that ChangeHairs looks up as a child name under
	/// PlayerGO, so prefab names and child names must match.
	/// </summary>
	public List<string> Avaible_Hairs = new List<string>();
	public List<string> Avaible_Beards = new List<string>();
	List<GameObject> AllBeards_Prefab = new List<GameObject>();
	/// <summary>
	/// Starts at 0 and is not set from the loaded hair, so the first ChangeHairs call shows index
	/// 1.
	/// </summary>
	int Hair_Counter;
	/// <summary>
	/// The hair transform now shown; Change_Hair_Color recolors it.
	/// </summary>
	public Transform Find_Hair;
	int Beard_Counter;
	Transform Find_Beard;
	int Color_Counter;
	public GameObject DummyGO;
	/// <summary>
	/// Base of every ES2 key, as in Fighter_File_Name + ".txt?tag=Hair_Name".
	/// </summary>
	public string Fighter_File_Name;
	int Color_Beard_Counter;

	void Start(){

		Get_Hairs_beards ();
	}//start

	public void Get_Hairs_beards()
	{
		
		Transform Head_Transform = TransformDeepChildExtension.FindDeepChild(PlayerGO.transform, "Bip001 Head");
	 	//Start load the RESOURCES
		ObjectHairs = Resources.LoadAll("HairsPrefab"); //Load all the objects in the HairsPrefab folder
		// Each loaded asset is expected to be a GameObject carrying a SkinScript, since the next
		// loop calls GetComponent on every entry.
		for (int i = 0;i < ObjectHairs.Length; i++){
			AllHairs_Prefab.Add(ObjectHairs[i] as GameObject); 
		}
		for (int i = 0; i < AllHairs_Prefab.Count; i++) {
			// A hair is offered if its prefab is flagged AvaibleByStart or if ALL_MY_HAIRS.txt
			// holds a tag named after it.
			if (AllHairs_Prefab [i].GetComponent<SkinScript> ().AvaibleByStart) {
				Avaible_Hairs.Add(AllHairs_Prefab[i].GetComponent<SkinScript>().NameString);
			} else if (ES2.Exists ("ALL_MY_HAIRS.txt?tag=" + AllHairs_Prefab [i].GetComponent<SkinScript> ().NameString)) {
				Avaible_Hairs.Add (AllHairs_Prefab [i].GetComponent<SkinScript> ().NameString);
			}//if by start or EXIST
		}//for
		//End load the RESOURCES






		//Start load the RESOURCES
		ObjectBeards = Resources.LoadAll("BeardsPrefab"); //Load all the objects in the BeardsPrefab folder
		for (int i = 0;i < ObjectBeards.Length; i++){
			AllBeards_Prefab.Add(ObjectBeards[i] as GameObject); 
		}
		// Beards are offered only when flagged AvaibleByStart; no saved unlock tag is checked.
		for (int i = 0; i < AllBeards_Prefab.Count; i++) {
			if (AllBeards_Prefab [i].GetComponent<SkinScript> ().AvaibleByStart) 
			{
				Avaible_Beards.Add(AllBeards_Prefab[i].GetComponent<SkinScript>().NameString);
			}//if by start 

		}//for
		//End load the RESOURCES

		//create list inside the Head_Transform children,
		foreach (Transform hair in Head_Transform) {
			if (hair.name != "Bip001 HeadNub" // if names are NOT
				&& hair.name != "Beard"
				&& hair.name != "Beard 2"
				&& hair.name != "Beard Wood"
				&& hair.name != "BeardGar") {
				AllHairs.Add (hair.gameObject);
			}//if
		}//foreach

		//create list inside the Head_Transform children,
		foreach (Transform beard in Head_Transform) {
			// "NoHair" is accepted here as well, so beard cycling can hide every beard mesh.
			if (beard.name != "Bip001 HeadNub") {
				if (beard.name == "Beard" ||
					beard.name == "Beard 2" ||
					beard.name == "Beard Wood" ||
					beard.name == "BeardGar" ||
					beard.name == "NoHair") {

					AllBeards.Add (beard.gameObject);

				}//if
			}//if
		}//foreach

		RefreshAll ();
	}//GS

	public void RefreshAll()
	{
		// 0, 1 and 2 select the LW, MW and HW save; any other value loads nothing and leaves
		// Fighter_File_Name as it was.
		int Int_Value_That_puts_the_Right_Figther = ObscuredPrefs.GetInt ("Current_Custom_Fighter");
		//Load
		if (MultiplayerBool == false) {
			if (Int_Value_That_puts_the_Right_Figther == 0) {
				Fighter_File_Name = "My_LW_Fighter";
				LoadMySavedPlayer ("My_LW_Fighter");
			}//if LW
			if (Int_Value_That_puts_the_Right_Figther == 1) {
				Fighter_File_Name = "My_MW_Fighter";
				LoadMySavedPlayer ("My_MW_Fighter");
			}//if MW
			if (Int_Value_That_puts_the_Right_Figther == 2) {
				Fighter_File_Name = "My_HW_Fighter";
				LoadMySavedPlayer ("My_HW_Fighter");
			}//if HW
		} else {
			Fighter_File_Name = "My_Multiplayer_Fighter";
			LoadMySavedPlayer ("My_Multiplayer_Fighter");
		}//if
	}//refresh all


	/// <summary>
	/// If the save file is missing, nothing is hidden or shown and Find_Hair and Find_Beard keep
	/// their earlier values.
	/// </summary>
	void LoadMySavedPlayer(string SaveFileName){
		if (ES2.Exists(SaveFileName + ".txt")) 
		{
			//Start Change Hair Color
	      	int Color_Value = ES2.Load<int> (Fighter_File_Name + ".txt?tag=ColorEnum");

			// The enum must be set before HairColorSwitch and ColorSwitchFunc run, because
			// HairColorSetup is read after them.
			DummyGO.GetComponent<FighterStats> ().haircolor = (FighterStats.HairColor)Color_Value;

			DummyGO.GetComponent<FighterStats> ().HairColorSwitch ();
			DummyGO.GetComponent<FighterStats> ().ColorSwitchFunc ();
			//End Change Hair Color
			//Start get hair
			string currentcolor = ES2.Load<string>(Fighter_File_Name + ".txt?tag=Hair_Name");

			Transform Head_Transform = TransformDeepChildExtension.FindDeepChild(PlayerGO.transform, "Bip001 Head");

			//Start Disable all the Hairs and Beards
			for (int i = 0;i < AllHairs.Count; i++) {
				AllHairs [i].SetActive (false);
			}//for
			for (int i = 0;i < AllBeards.Count; i++) {
				AllBeards [i].SetActive (false);
			}//for

			// Only direct children of the head are searched; if no name matches, all hairs stay
			// hidden and Find_Hair is unchanged.
			foreach (Transform hair in Head_Transform) {
				if (hair.name == currentcolor) {
					hair.gameObject.SetActive (true);
					// Only hairs with a MeshRenderer get the color here.
					if (hair.gameObject.GetComponent<MeshRenderer> ()) {
						hair.gameObject.GetComponent<Renderer> ().material.color = DummyGO.GetComponent<FighterStats> ().HairColorSetup;
					}//if
					Find_Hair = hair;
				}//if
			}//for
			//End get hair

	      	int Color_Beard_Value = ES2.Load<int> (Fighter_File_Name + ".txt?tag=ColorEnum_Beard");

			// The same haircolor field is reused for the beard, so after loading it holds the
			// beard color.
			DummyGO.GetComponent<FighterStats> ().haircolor = (FighterStats.HairColor)Color_Beard_Value;

			DummyGO.GetComponent<FighterStats> ().HairColorSwitch ();
			DummyGO.GetComponent<FighterStats> ().ColorSwitchFunc ();

			//End Change Beard Color
			//Start get beard
			string currentBeardColor = ES2.Load<string>(Fighter_File_Name + ".txt?tag=Beard_Name");
		
			foreach (Transform beard in Head_Transform) {
				if (beard.name == currentBeardColor) {

					beard.gameObject.SetActive (true);
					// Only beards with a SkinnedMeshRenderer are recolored on load.
					if (beard.gameObject.GetComponent<SkinnedMeshRenderer>()) {
						beard.gameObject.GetComponent<Renderer> ().material.color = DummyGO.GetComponent<FighterStats> ().HairColorSetup;
					}//if
					Find_Beard = beard;
				}//if

			}//for

		}//exist
	}//gs



	public void ChangeHairs()
		{
			Hair_Counter ++;
			// Wraps the index: with three names, 2 becomes 3 and then 0. If the list is empty,
			// Count - 1 is -1, the counter is reset to 0, and indexing element 0 throws.
			if (Hair_Counter > Avaible_Hairs.Count - 1)
			{
				Hair_Counter = 0;
			}//if

			//Start Disable all the Hairs
			for (int i = 0;i < AllHairs.Count; i++) {
				AllHairs [i].SetActive (false);
			}//for
			// Searches the whole PlayerGO hierarchy, not just the head.
			Find_Hair = PlayerGO.transform.FindDeepChild (Avaible_Hairs [Hair_Counter]);
			//Start Change Hair Color
			int Color_Value = ES2.Load<int> (Fighter_File_Name + ".txt?tag=ColorEnum");

			// Reapplies the saved hair color so the newly shown hair keeps it.
			DummyGO.GetComponent<FighterStats> ().haircolor = (FighterStats.HairColor)Color_Value;

			DummyGO.GetComponent<FighterStats> ().HairColorSwitch ();
			DummyGO.GetComponent<FighterStats> ().ColorSwitchFunc ();
			//End Change Hair Color

			if (Find_Hair) {
				if (Find_Hair.gameObject.GetComponent<MeshRenderer> ()) {
					Find_Hair.gameObject.GetComponent<Renderer> ().material.color = DummyGO.GetComponent<FighterStats>().HairColorSetup;
				}//if
				Find_Hair.gameObject.SetActive (true);
			}

			// The name is saved even if no matching child was found.
			ES2.Save<string>(Avaible_Hairs[Hair_Counter], Fighter_File_Name + ".txt?tag=Hair_Name");	//SAVE

		}//GS
//	Start Beards
	public void ChangeBeard()
	{
		Beard_Counter ++;
		if (Beard_Counter > Avaible_Beards.Count - 1)
		{
			Beard_Counter = 0;
		}//if

		//Start Disable all the Beards
		for (int i = 0;i < AllBeards.Count; i++) {
			AllBeards [i].SetActive (false);
		}//for
		// Same wrap and search as ChangeHairs, applied to the beard list.
		Find_Beard = PlayerGO.transform.FindDeepChild (Avaible_Beards [Beard_Counter]);
		if (Find_Beard) {
		
			Find_Beard.gameObject.SetActive (true);

			//Start change hair color to beards
			int Coler_Value = ES2.Load<int> (Fighter_File_Name + ".txt?tag=ColorEnum");

			// Colors the new beard from the ColorEnum tag, the one Change_Hair_Color writes, not
			// ColorEnum_Beard.
			DummyGO.GetComponent<FighterStats> ().haircolor = (FighterStats.HairColor)Coler_Value;

			DummyGO.GetComponent<FighterStats> ().HairColorSwitch ();
			DummyGO.GetComponent<FighterStats> ().ColorSwitchFunc ();

			// Both renderer kinds are checked, so skinned and static beards both get the color.
			if (Find_Beard.GetComponent<SkinnedMeshRenderer> ()) {
				Find_Beard.gameObject.GetComponent<Renderer> ().material.color = DummyGO.GetComponent<FighterStats> ().HairColorSetup;
			}//if

			if (Find_Beard.GetComponent<MeshRenderer> ()) {
				Find_Beard.gameObject.GetComponent<Renderer> ().material.color = DummyGO.GetComponent<FighterStats> ().HairColorSetup;
			}//if

		}//find beard
		//End Change Hair Color

		ES2.Save<string>(Avaible_Beards[Beard_Counter], Fighter_File_Name + ".txt?tag=Beard_Name");	//SAVE

	}//GS
//	End Beards
//	Start Change Colors

	public void Change_Hair_Color() {
	
		Color_Counter ++;
		// Fifteen values, 0 to 14, match the cases of ColorSwitchFunc; 14 steps to 15 and wraps to
		// 0.
		if(Color_Counter > 14)
		{
			Color_Counter = 0;
		}//if

		DummyGO.GetComponent<FighterStats> ().haircolor = (FighterStats.HairColor)Color_Counter;

		DummyGO.GetComponent<FighterStats> ().HairColorSwitch ();
		DummyGO.GetComponent<FighterStats> ().ColorSwitchFunc ();

		//Start change hair color to hair and beards
		if (Find_Hair) {
			// GetComponent<Renderer> matches both MeshRenderer and SkinnedMeshRenderer, so no type
			// check is needed here.
			Find_Hair.gameObject.GetComponent<Renderer> ().material.color = DummyGO.GetComponent<FighterStats> ().HairColorSetup;
		}//if

		if (Find_Beard) {

			if (Find_Beard.gameObject.GetComponent<MeshRenderer> ()) {
				Find_Beard.gameObject.GetComponent<Renderer> ().material.color = DummyGO.GetComponent<FighterStats> ().HairColorSetup;
			}//if

			if (Find_Beard.gameObject.GetComponent<SkinnedMeshRenderer> ()) {
				Find_Beard.gameObject.GetComponent<Renderer> ().material.color = DummyGO.GetComponent<FighterStats> ().HairColorSetup;
			}//if

		}//find beard
		//End Change Hair Color

		int ColorValue = (int)DummyGO.GetComponent<FighterStats> ().haircolor;
	
		// The stored value is read back from haircolor after the cast, and later loads cast it
		// back to the enum.
		ES2.Save<int>(ColorValue, Fighter_File_Name + ".txt?tag=ColorEnum");	//SAVE

	}//gs

	public void Change_Beard_Color() {

		// Cycles independently of Color_Counter, so hair and beard can hold different colors.
		Color_Beard_Counter ++;
		if(Color_Beard_Counter > 14)
		{
			Color_Beard_Counter = 0;
		}//if

		DummyGO.GetComponent<FighterStats> ().haircolor = (FighterStats.HairColor)Color_Beard_Counter;

		DummyGO.GetComponent<FighterStats> ().HairColorSwitch ();
		DummyGO.GetComponent<FighterStats> ().ColorSwitchFunc ();

		//Start change hair color to Beards

		if (Find_Beard) {

		if (Find_Beard.gameObject.GetComponent<SkinnedMeshRenderer> ()) {
			Find_Beard.gameObject.GetComponent<Renderer> ().material.color = DummyGO.GetComponent<FighterStats> ().HairColorSetup;
		}//if

		if (Find_Beard.gameObject.GetComponent<MeshRenderer> ()) {
			Find_Beard.gameObject.GetComponent<Renderer> ().material.color = DummyGO.GetComponent<FighterStats> ().HairColorSetup;
		}//if

		}//find beard
		//End Change Hair Color

		int ColorValue = (int)DummyGO.GetComponent<FighterStats> ().haircolor;
		// Stored under a separate tag, which LoadMySavedPlayer reads for the beard.
		ES2.Save<int>(ColorValue, Fighter_File_Name + ".txt?tag=ColorEnum_Beard");	//SAVE

	}//gs
	//End Color Change

	//Start Color Setup
	int ColorSwitchInt;

	/// <summary>
	/// Written only by ColorSwitchFunc below.
	/// </summary>
	public Color HairColorSetup;
	/// <summary>
	/// Maps ColorSwitchInt to an RGB color by dividing each 0–255 component by 255; cases 0 and 1
	/// give the same color.
	/// </summary>
	public void ColorSwitchFunc()
		{
			// Example: case 9 gives (150/255, 25/255, 25/255), about (0.588, 0.098, 0.098).
			switch (ColorSwitchInt) {
			case 14:
				HairColorSetup = new Color (69.0f / 255f, 176.0f / 255f, 69.0f / 255f, 1.0f);
				break;
			case 13:
				HairColorSetup = new Color (35.0f / 255f, 35.0f / 255f, 197.0f / 255f, 1.0f);
				break;
			case 12:
				HairColorSetup = new Color (161.0f / 255f, 38.0f / 255f, 178.0f / 255f, 1.0f);
				break;
			case 11:
				HairColorSetup = new Color (183 / 255f, 166.0f / 255f, 158.0f / 255f, 1.0f);
				break;
			case 10:
				HairColorSetup = new Color (165f / 255f, 107f / 255f, 70f / 255f, 1.0f);
				break;
			case 9:
				HairColorSetup = new Color (150.0f / 255f, 25.0f / 255f, 25.0f / 255f, 1.0f);
				break;
			case 8:
				HairColorSetup = new Color (141.0f / 255f, 74f / 255f, 67f / 255f, 1.0f);
				break;
			case 7:
				HairColorSetup = new Color (181.0f / 255f, 82f / 255f, 57f / 255f, 1.0f);
				break;
			case 6:
				// The three-argument Color constructor sets alpha to 1, the same as the
				// four-argument cases above.
				HairColorSetup = new Color (13f / 255f, 13f / 255f, 13f / 255f);
				break;
			case 5:
				HairColorSetup = new Color (41f / 255f, 28f / 255f, 18f / 255f);
				break;
			case 4:
				HairColorSetup = new Color (129f / 255f, 101f / 255f, 79f / 255f);
				break;
			case 3:
				HairColorSetup = new Color (167f / 255f, 133f / 255f, 106f / 255f);
				break;

			case 2:
				HairColorSetup = new Color (154f / 255f, 129f / 255f, 88f / 255f);
				break;
			case 1:
				HairColorSetup = new Color (255f / 255f, 233f / 255f, 169f / 255f);
				break;
			case 0:
				HairColorSetup = new Color (255f / 255f, 233f / 255f, 169f / 255f);
				break;
			// Values outside 0 to 14 leave HairColorSetup unchanged.
			default:
				break;
			}
		}//gs
}
