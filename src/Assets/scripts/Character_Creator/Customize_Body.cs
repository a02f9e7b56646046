/*
 * Dresses the fighter mesh in its saved look. It picks a save file (the multiplayer fighter, or
 * the custom fighter chosen by the Current_Custom_Fighter pref), reads texture names and body
 * weights from it with ES2, and applies them to PlayerMesh. RefreshAll can be called again after
 * the choice changes, and PlayerInfoScript uses the same file choice.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Customize_Body : MonoBehaviour {
	public bool MultiplayerBool = false;

	//which custom fighter is shown, set by Create_CustomizeCharacter
	public bool Lightweightbool;
	public bool MiddleweightBool;
	public bool HeavyweightBool;

	public SkinnedMeshRenderer PlayerMesh;

	void Start(){
		RefreshAll ();
	}

	public void RefreshAll(){
		string SaveFileName = Current_SaveFileName (MultiplayerBool);
		// A pref outside 0 to 2 gives null; then nothing is loaded and the mesh keeps its current
		// look.
		if (SaveFileName != null) {
			LoadMySavedPlayer (SaveFileName);
		}
	}

	//the save file of the custom fighter the creator shows (Current_Custom_Fighter 0/1/2), or the multiplayer fighter
	public static string Current_SaveFileName(bool Multiplayer){
		if (Multiplayer) {
			return "My_Multiplayer_Fighter";
		}
		switch (ObscuredPrefs.GetInt ("Current_Custom_Fighter")) {
		case 0: return "My_LW_Fighter";
		case 1: return "My_MW_Fighter";
		case 2: return "My_HW_Fighter";
		default: return null;
		}
	}

	void LoadMySavedPlayer(string SaveFileName){
		if (ES2.Exists (SaveFileName + ".txt") && PlayerMesh) {
			string Skin_Name = ES2.Load<string> (SaveFileName + ".txt?tag=Skin_Name");
			string NormalMap_Name = ES2.Load<string> (SaveFileName + ".txt?tag=NormalMap_Name");
			string SpecularMap_Name = ES2.Load<string> (SaveFileName + ".txt?tag=SpecularMap_Name");
			string Tattoo_Name = ES2.Load<string> (SaveFileName + ".txt?tag=Tattoo_Name");

			// Unity's materials property gives this renderer its own copies of its materials, so
			// only this fighter's look changes.
			PlayerMesh.materials [0].SetTexture ("_DiffuseBase", Resources.Load ("Skins/" + Skin_Name) as Texture);
			PlayerMesh.materials [0].SetTexture ("_NormalMap", Resources.Load ("Normalmap/" + NormalMap_Name) as Texture);
			PlayerMesh.materials [0].SetTexture ("_Spec", Resources.Load ("SpecularMap/" + SpecularMap_Name) as Texture);

			// With no saved tattoo, the overlay slot keeps whatever texture the material already
			// has.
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
