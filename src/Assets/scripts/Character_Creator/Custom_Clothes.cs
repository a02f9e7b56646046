/*
 * Lets the player cycle gloves and shorts on the preview model and writes each choice straight
 * into the current fighter's save file. Start collects the names of owned items: those flagged
 * available from the start, plus those with a tag in ALL_MY_GLOVES or ALL_MY_SHORTS. RefreshAll
 * then picks the file from the Current_Custom_Fighter pref, loads its gloves, shorts and body
 * shapes, and moves both counters to the saved names' positions.
 */
using UnityEngine;
using System.Collections.Generic;

public class Custom_Clothes : MonoBehaviour {
	public bool MultiplayerBool = false;

	/// <summary>
	/// Set by RefreshAll before the load; Gloves_Change and Shorts_Change save to it, so they
	/// depend on a prior refresh.
	/// </summary>
	private string Fighter_File_Name;

	public SkinnedMeshRenderer PlayerMesh;
	private int Gloves_Counter = 0;
	private string GlovesName;
	public List<GameObject> AvaibleGloves = new List<GameObject> ();
	public List<string> AvaibleGloves_String_list = new List<string> ();

	public SkinnedMeshRenderer ShortsMesh;
	private int ShortsCounter = 0;
	private string ShortsName;
	public List<GameObject> Avaible_Shorts = new List<GameObject> ();
	public List<string> Avaible_Shorts_String = new List<string>();

	void Start(){
		Object[] GlovesCollection = Resources.LoadAll ("GlovesPrefab");
		for (int i = 0; i < GlovesCollection.Length; i++) {
			AvaibleGloves.Add(GlovesCollection[i] as GameObject);
		}

		// A glove that is both available from the start and saved by tag is added twice, since the
		// two checks are independent; shorts use else and add each name once.
		for (int i = 0; i < AvaibleGloves.Count; i++) {
			if(AvaibleGloves [i].GetComponent<SkinScript>().AvaibleByStart){
				AvaibleGloves_String_list.Add(AvaibleGloves [i].GetComponent<SkinScript>().NameString);
			}

			if (ES2.Exists ("ALL_MY_GLOVES.txt?tag=" + AvaibleGloves [i].GetComponent<SkinScript> ().NameString)) {
				string string_to_add = ES2.Load<string>("ALL_MY_GLOVES.txt?tag=" + AvaibleGloves [i].GetComponent<SkinScript> ().NameString);

				AvaibleGloves_String_list.Add(AvaibleGloves [i].GetComponent<SkinScript> ().NameString);
			}
		}

		Object[] ShortsCollection = Resources.LoadAll ("ShortsPrefab");
		for (int i = 0; i < ShortsCollection.Length; i++) {
			Avaible_Shorts.Add(ShortsCollection[i] as GameObject);
		}
		
		for (int i = 0; i < Avaible_Shorts.Count; i++) {
			if(Avaible_Shorts [i].GetComponent<SkinScript>().AvaibleByStart){
				Avaible_Shorts_String.Add(Avaible_Shorts [i].GetComponent<SkinScript>().NameString);
			} else {
				if (ES2.Exists ("ALL_MY_SHORTS.txt?tag=" + Avaible_Shorts [i].GetComponent<SkinScript> ().NameString)) {
					string string_to_add_shorts = ES2.Load<string>("ALL_MY_SHORTS.txt?tag=" + Avaible_Shorts [i].GetComponent<SkinScript> ().NameString);
					
					Avaible_Shorts_String.Add(Avaible_Shorts [i].GetComponent<SkinScript> ().NameString);
				}
			}
		}

		RefreshAll ();
	}

	public void RefreshAll(){
		int FighterIndex = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("Current_Custom_Fighter");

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

		// The last match wins; a saved name that is not in the list leaves the counter at its
		// previous value.
		for (int i = 0; i < AvaibleGloves_String_list.Count; i++) {
			if(AvaibleGloves_String_list[i] == GlovesName){
				Gloves_Counter = i;
			}
		}

		for (int i = 0; i < Avaible_Shorts_String.Count; i++) {
			if(Avaible_Shorts_String[i] == ShortsName){
				ShortsCounter = i;
			}
		}
		
		// Shorts index 0 stands for no shorts: with the list [A, B, C] and B saved, the counter is
		// 1 and the mesh shows.
		if(ShortsCounter == 0){
			ShortsMesh.enabled = false;
		} else {
			ShortsMesh.enabled = true;
		}
	}

	void LoadMySavedPlayer(string SaveFileName){
		if (ES2.Exists (SaveFileName + ".txt")) {
			GlovesName = ES2.Load<string>(SaveFileName + ".txt?tag=Gloves_Name");
			PlayerMesh.materials [1].mainTexture = Resources.Load ("Gloves/" + GlovesName) as Texture;
			
			ShortsName = ES2.Load<string> (SaveFileName + ".txt?tag=Shorts_Name");
			ShortsMesh.materials [0].mainTexture = Resources.Load ("Shorts/" + ShortsName) as Texture;
			
			// Fat and Muscle are read through Fighter_File_Name, which RefreshAll sets to the same
			// name just before this call.
			float Fat = ES2.Load<float> (Fighter_File_Name + ".txt?tag=Fat");
			float Muscle = ES2.Load<float>(Fighter_File_Name + ".txt?tag=Muscle");
			
			ShortsMesh.SetBlendShapeWeight (0, Fat);
			ShortsMesh.SetBlendShapeWeight (1, Muscle);
		}
	}
	
	/// <summary>
	/// Cycles through owned gloves: with three names the counter wraps from 2 to 0. The list needs
	/// at least one entry for the index below.
	/// </summary>
	public void Gloves_Change(){
		Gloves_Counter++;
		if (Gloves_Counter > AvaibleGloves_String_list.Count - 1) {
			Gloves_Counter = 0;
		}

		PlayerMesh.materials [1].mainTexture = Resources.Load ("Gloves/" + AvaibleGloves_String_list[Gloves_Counter]) as Texture;
		ES2.Save (AvaibleGloves_String_list[Gloves_Counter], Fighter_File_Name + ".txt?tag=Gloves_Name");
	}
	
	public void Shorts_Change(){
		ShortsCounter++;
		if(ShortsCounter > Avaible_Shorts_String.Count - 1){
			ShortsCounter = 0;
		}

		// Index 0 hides the shorts but still saves that entry's name, so the file records the
		// hidden state.
		if (ShortsCounter != 0) {
			ShortsMesh.enabled = true;
			ShortsMesh.materials [0].mainTexture = Resources.Load ("Shorts/" + Avaible_Shorts_String [ShortsCounter]) as Texture;
			ES2.Save (Avaible_Shorts_String [ShortsCounter], Fighter_File_Name + ".txt?tag=Shorts_Name");
		} else {
			ShortsMesh.enabled = false;
			ES2.Save (Avaible_Shorts_String [ShortsCounter], Fighter_File_Name + ".txt?tag=Shorts_Name");
		}
	}
}
