using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Customize_Body : MonoBehaviour {
	public bool MultiplayerBool = false;

	//which custom fighter is shown, set by Create_CustomizeCharacter
	public bool Lightweightbool;
	public bool MiddleweightBool;
	public bool HeavyweightBool;

	public SkinnedMeshRenderer PlayerMesh;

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
		if (ES2.Exists (SaveFileName + ".txt") && PlayerMesh) {
			string Skin_Name = ES2.Load<string> (SaveFileName + ".txt?tag=Skin_Name");
			string NormalMap_Name = ES2.Load<string> (SaveFileName + ".txt?tag=NormalMap_Name");
			string SpecularMap_Name = ES2.Load<string> (SaveFileName + ".txt?tag=SpecularMap_Name");
			string Tattoo_Name = ES2.Load<string> (SaveFileName + ".txt?tag=Tattoo_Name");

			PlayerMesh.materials [0].SetTexture ("_DiffuseBase", Resources.Load ("Skins/" + Skin_Name) as Texture);
			PlayerMesh.materials [0].SetTexture ("_NormalMap", Resources.Load ("Normalmap/" + NormalMap_Name) as Texture);
			PlayerMesh.materials [0].SetTexture ("_Spec", Resources.Load ("SpecularMap/" + SpecularMap_Name) as Texture);

			if (!string.IsNullOrEmpty (Tattoo_Name)) {
				PlayerMesh.materials [0].SetTexture ("_Overlay_copy", Resources.Load ("Tattoos/" + Tattoo_Name) as Texture);
			}

			float Fat = ES2.Load<float> (SaveFileName + ".txt?tag=Fat");
			float Muscle = ES2.Load<float> (SaveFileName + ".txt?tag=Muscle");

			PlayerMesh.SetBlendShapeWeight (2, Fat);
			PlayerMesh.SetBlendShapeWeight (3, Muscle);
		}
	}
}
