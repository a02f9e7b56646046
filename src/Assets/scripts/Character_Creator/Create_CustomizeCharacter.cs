/*
 * Builds the character-customization preview. On wake it picks the editable base fighter prefabs
 * from Resources and makes sure a save file exists for the chosen weight class, copying the
 * prefab's stats into it when it is missing. It then loads that file into the FighterStats on
 * TestDummyGO and draws Player1GO and the info texts from it. DummyFighter is the shared state:
 * Load_Custom_Fighter fills it and CreatePlayer1 and ChangeTextures only read it, so a load must
 * come before each draw. The Show buttons repeat that cycle for another class, store the choice in
 * the Current_Custom_Fighter pref, and then ask the sibling customization components to refresh
 * from the same save file. In multiplayer mode one file, My_Multiplayer_Fighter, serves every
 * class and only its weightclass tag changes.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class Create_CustomizeCharacter : MonoBehaviour {
	/// <summary>
	/// Chooses between the three per-class save files and the single multiplayer file; Awake, every
	/// Show method and CreatePlayer1 read it, so it has to be set before the object wakes.
	/// </summary>
	public bool MultiplayerBool = false;

	/// <summary>
	/// Filled in Awake with every object under Resources/Fighters; the loops below call
	/// GetComponent&lt;FighterStats&gt; on each entry without a check.
	/// </summary>
	public List<GameObject> AllFighters = new List<GameObject>();

	/// <summary>
	/// Prefabs copied into a new save file when none exists; Awake overwrites each one with a
	/// flagged prefab from AllFighters when it finds one.
	/// </summary>
	public GameObject Light_Weight;
	public GameObject Middle_Weight;
	public GameObject Heavy_Weight;
	/// <summary>
	/// Its FighterStats component is overwritten by every load and is what DummyFighter points to.
	/// </summary>
	public GameObject TestDummyGO;

	public Text Player1Country;
	public Text Player1Style;
	public Text Player1Name;
	public Image Player1FlagImage;
	/// <summary>
	/// Indexed 0, 1 and 2 for light, middle and heavy weight, so CreatePlayer1 needs at least three
	/// images here.
	/// </summary>
	public Image[] WeightImageList;

	public GameObject Player1GO;

	/// <summary>
	/// Set by Load_Custom_Fighter and null until the first load, which is why CreatePlayer1 needs a
	/// load to have run first.
	/// </summary>
	private FighterStats DummyFighter;

	void Awake(){
		// The cast with as gives null for any loaded object that is not a GameObject.
		Object[] Fighters = Resources.LoadAll ("Fighters");
		
		for (int i = 0; i < Fighters.Length; i++) {
			AllFighters.Add(Fighters[i] as GameObject);
		}

		// In single-player each flag fills its own class slot; when several prefabs carry the same
		// flag, the later one in AllFighters wins.
		if (!MultiplayerBool) {
			for (int i = 0; i < AllFighters.Count; i++) {
				FighterStats Temp = AllFighters [i].GetComponent<FighterStats> ();
				
				if (Temp.Your_Customize_Fighter_LW) {
					Light_Weight = AllFighters [i];
				}
				
				if (Temp.Your_Customize_Fighter_MW) {
					Middle_Weight = AllFighters [i];
				}
				
				if (Temp.Your_Customize_Fighter_HW) {
					Heavy_Weight = AllFighters [i];
				}
			}
		} else {
			// All three fields receive the same prefab, the last one flagged for multiplayer, so
			// every class slot starts from it.
			for (int i = 0; i < AllFighters.Count; i++) {
				FighterStats Temp = AllFighters [i].GetComponent<FighterStats> ();

				if (Temp.Your_Customize_Fighter_Multiplayer) {
					Light_Weight = AllFighters [i];
				}
				
				if (Temp.Your_Customize_Fighter_Multiplayer) {
					Middle_Weight = AllFighters [i];
				}
				
				if (Temp.Your_Customize_Fighter_Multiplayer) {
					Heavy_Weight = AllFighters [i];
				}
			}
		}

		if (!MultiplayerBool) {
			// Index 0, 1 or 2 selects the light, middle or heavy file; any other value loads
			// nothing here and leaves the Customize_Body flags as they were.
			int CustomFighterCounter = ObscuredPrefs.GetInt ("Current_Custom_Fighter");

			if (CustomFighterCounter == 0) {
				// A missing file is first seeded from the class prefab, so the following load
				// finds every tag it reads.
				if (ES2.Exists ("My_LW_Fighter.txt")) {
					Load_Custom_Fighter (TestDummyGO, "My_LW_Fighter");
				} else {
					Save_Custom_SaveFile (Light_Weight, TestDummyGO, "My_LW_Fighter");
					Load_Custom_Fighter (TestDummyGO, "My_LW_Fighter");
				}

				// Customize_Body learns which class is being edited through three flags, exactly
				// one of which is set true.
				this.GetComponent<Customize_Body> ().Lightweightbool = true;
				this.GetComponent<Customize_Body> ().MiddleweightBool = false;
				this.GetComponent<Customize_Body> ().HeavyweightBool = false;
			}

			if (CustomFighterCounter == 1) {
				if (ES2.Exists ("My_MW_Fighter.txt")) {
					Load_Custom_Fighter (TestDummyGO, "My_MW_Fighter");
				} else {
					Save_Custom_SaveFile (Middle_Weight, TestDummyGO, "My_MW_Fighter");
					Load_Custom_Fighter (TestDummyGO, "My_MW_Fighter");
				}
				
				this.GetComponent<Customize_Body> ().Lightweightbool = false;
				this.GetComponent<Customize_Body> ().MiddleweightBool = true;
				this.GetComponent<Customize_Body> ().HeavyweightBool = false;
			}

			if (CustomFighterCounter == 2) {
				if (ES2.Exists ("My_HW_Fighter.txt")) {
					Load_Custom_Fighter (TestDummyGO, "My_HW_Fighter");
				} else {
					Save_Custom_SaveFile (Heavy_Weight, TestDummyGO, "My_HW_Fighter");
					Load_Custom_Fighter (TestDummyGO, "My_HW_Fighter");
				}

				this.GetComponent<Customize_Body> ().Lightweightbool = false;
				this.GetComponent<Customize_Body> ().MiddleweightBool = false;
				this.GetComponent<Customize_Body> ().HeavyweightBool = true;
			}
		} else {
			// The multiplayer file is seeded from Heavy_Weight, which in this mode holds the same
			// prefab as the other two fields.
			if (ES2.Exists ("My_Multiplayer_Fighter.txt")) {
				Load_Custom_Fighter (TestDummyGO, "My_Multiplayer_Fighter");
			} else {
				Save_Custom_SaveFile (Heavy_Weight, TestDummyGO, "My_Multiplayer_Fighter");
				Load_Custom_Fighter (TestDummyGO, "My_Multiplayer_Fighter");
			}

			this.GetComponent<Customize_Body> ().Lightweightbool = false;
			this.GetComponent<Customize_Body> ().MiddleweightBool = false;
			this.GetComponent<Customize_Body> ().HeavyweightBool = true;
		}

		
		// Draws the preview from DummyFighter as loaded by the branch above.
		CreatePlayer1 ("Base", Player1GO);
	}

	/// <summary>
	/// Button handler for the lightweight slot; in multiplayer it loads the shared file without an
	/// existence check, relying on Awake having created it.
	/// </summary>
	public void ShowLightWeight(){
		if (!MultiplayerBool) {
			if (ES2.Exists ("My_LW_Fighter.txt")) {
				Load_Custom_Fighter (TestDummyGO, "My_LW_Fighter");
			} else {
				Save_Custom_SaveFile (Light_Weight, TestDummyGO, "My_LW_Fighter");
				Load_Custom_Fighter (TestDummyGO, "My_LW_Fighter");
			}
		} else {
			Load_Custom_Fighter (TestDummyGO, "My_Multiplayer_Fighter");
		}
		// The pref is stored before the draw and the sibling refreshes because CreatePlayer1 (in
		// multiplayer) and Custom_Clothes.RefreshAll read it to decide what to write or load.
		ObscuredPrefs.SetInt ("Current_Custom_Fighter", 0);

		CreatePlayer1("Base", Player1GO);
		this.GetComponent<PlayerInfoScript>().RefreshAll ();
		this.GetComponent<Customize_Body>().RefreshAll ();
		this.GetComponent<Custom_Clothes>().RefreshAll ();
		this.GetComponent<Custom_Hairs_Beards> ().RefreshAll ();

		this.GetComponent<Customize_Body> ().Lightweightbool = true;
		this.GetComponent<Customize_Body> ().MiddleweightBool = false;
		this.GetComponent<Customize_Body> ().HeavyweightBool = false;
	}

	/// <summary>
	/// Same sequence as ShowLightWeight, with index 1 and the middleweight file.
	/// </summary>
	public void ShowMiddleWeight(){
		if (!MultiplayerBool) {
			if (ES2.Exists ("My_MW_Fighter.txt")) {
				Load_Custom_Fighter (TestDummyGO, "My_MW_Fighter");
			} else {
				Save_Custom_SaveFile (Middle_Weight, TestDummyGO, "My_MW_Fighter");
				Load_Custom_Fighter (TestDummyGO, "My_MW_Fighter");
			}
		} else {
			Load_Custom_Fighter (TestDummyGO, "My_Multiplayer_Fighter");
		}
		ObscuredPrefs.SetInt ("Current_Custom_Fighter", 1);
		
		CreatePlayer1("Base", Player1GO);
		this.GetComponent<PlayerInfoScript>().RefreshAll ();
		this.GetComponent<Customize_Body>().RefreshAll ();
		this.GetComponent<Custom_Clothes>().RefreshAll ();
		this.GetComponent<Custom_Hairs_Beards> ().RefreshAll ();

		this.GetComponent<Customize_Body> ().Lightweightbool = false;
		this.GetComponent<Customize_Body> ().MiddleweightBool = true;
		this.GetComponent<Customize_Body> ().HeavyweightBool = false;
	}

	/// <summary>
	/// Same sequence as ShowLightWeight, with index 2 and the heavyweight file.
	/// </summary>
	public void ShowHeavyWeight(){
		if (!MultiplayerBool) {
			if (ES2.Exists ("My_HW_Fighter.txt")) {
				Load_Custom_Fighter (TestDummyGO, "My_HW_Fighter");
			} else {
				Save_Custom_SaveFile (Heavy_Weight, TestDummyGO, "My_HW_Fighter");
				Load_Custom_Fighter (TestDummyGO, "My_HW_Fighter");
			}
		} else {
			Load_Custom_Fighter (TestDummyGO, "My_Multiplayer_Fighter");
		}
		ObscuredPrefs.SetInt ("Current_Custom_Fighter", 2);
		
		CreatePlayer1("Base", Player1GO);
		this.GetComponent<PlayerInfoScript>().RefreshAll ();
		this.GetComponent<Customize_Body>().RefreshAll ();
		this.GetComponent<Custom_Clothes>().RefreshAll ();
		this.GetComponent<Custom_Hairs_Beards> ().RefreshAll ();

		this.GetComponent<Customize_Body> ().Lightweightbool = false;
		this.GetComponent<Customize_Body> ().MiddleweightBool = false;
		this.GetComponent<Customize_Body> ().HeavyweightBool = true;
	}

	private void CreatePlayer1(string Player_To_Load, GameObject Player_GO){
		// Y scale grows linearly with the stored Height: a Height of 180 gives about 14.79,
		// against the fixed 15 on X and Z.
		float ScaleF = 0.08219178018f * DummyFighter.Height;
		Player_GO.transform.localScale = new Vector3 (15, ScaleF, 15);
		
		Player1Country.text = DummyFighter.CountryName;
		Player1Style.text = DummyFighter.FightinStyle_String;
		Player1Name.text = DummyFighter.Name + " " + DummyFighter.Surname;
		
		// Every weight icon is greyed first and then at most one is whitened, so a class string
		// that matches none of the three leaves all of them grey.
		for (int i = 0; i < WeightImageList.Length; i++) {
			WeightImageList [i].color = Color.gray;
		}
		#region
		if(!MultiplayerBool){
			if (DummyFighter.WeightClassString == "Lightweight") {
				WeightImageList [0].color = Color.white;
			}
			
			if (DummyFighter.WeightClassString == "Middleweight") {
				WeightImageList [1].color = Color.white;
			}
			
			if (DummyFighter.WeightClassString == "Heavyweight") {
				WeightImageList [2].color = Color.white;
			}
		}
		#endregion
		#region

		// In multiplayer the highlighted icon follows the stored class index rather than the
		// loaded class, and that index's class name is written into the shared file; this is how
		// the Show buttons change the multiplayer fighter's class.
		if (MultiplayerBool) {
			if (ObscuredPrefs.GetInt ("Current_Custom_Fighter") == 0) {
				ES2.Save ("Lightweight", "My_Multiplayer_Fighter.txt?tag=weightclass");
				WeightImageList [0].color = Color.white;
			}
			
			if (ObscuredPrefs.GetInt ("Current_Custom_Fighter") == 1) {
				WeightImageList [1].color = Color.white;
				ES2.Save ("Middleweight", "My_Multiplayer_Fighter.txt?tag=weightclass");
			}
			
			if (ObscuredPrefs.GetInt ("Current_Custom_Fighter") == 2) {
				WeightImageList [2].color = Color.white;
				ES2.Save ("Heavyweight", "My_Multiplayer_Fighter.txt?tag=weightclass");
			}
		}

		#endregion
		#region
		// The Mesh child's SkinnedMeshRenderer is the one that receives the textures and blend
		// shapes.
		Transform child = Player1GO.transform.FindDeepChild ("Mesh");
		float targetaspect = 16.0f / 9.0f;
		float windowaspect = (float)Screen.width / (float)Screen.height;
		// Uniform scale adjusted for the window's aspect against 16:9: a 1920x1200 window gives
		// 1.6 / 1.778 = 0.9, so each axis becomes 13.5.
		Player1GO.transform.localScale = new Vector3 (15, 15, 15) / targetaspect * windowaspect;
		
		ChangeTextures (child.GetComponent<SkinnedMeshRenderer> (), DummyFighter, Player1GO);

		#endregion
	}
	
	
	/// <summary>
	/// Applies DummyFighter's look to the preview model: material 0 takes the skin, normal and
	/// specular maps, material 1 the gloves, head children supply hair and beard, and the Shorts
	/// child is hidden or retextured. Each path is a folder plus a stored name, so a name with no
	/// matching asset gives a null texture.
	/// </summary>
	private void ChangeTextures(SkinnedMeshRenderer PlayerMesh, FighterStats Playerer_Script, GameObject PlayerGO){
		PlayerMesh.materials [0].SetTexture ("_DiffuseBase", Resources.Load ("Skins/" + Playerer_Script.Skin_Name) as Texture);
		PlayerMesh.materials [0].SetTexture ("_NormalMap", Resources.Load ("Normalmap/" + Playerer_Script.NormalMap_Name) as Texture);
		PlayerMesh.materials [0].SetTexture ("_Spec", Resources.Load ("SpecularMap/" + Playerer_Script.SpecularMap_Name) as Texture);
		
		// Fat and muscle blend shapes, at indices 2 and 3, are applied only for the Base and
		// BasePants meshes.
		if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants") {
			PlayerMesh.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (2, Playerer_Script.Fat);
			PlayerMesh.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (3, Playerer_Script.Muscle);
		}
		
		// Gloves, hair, beard and shorts are handled only for Base, BasePants or an empty mesh
		// name.
		if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == string.Empty || Playerer_Script.Prefab_MeshName == "BasePants") {
			PlayerMesh.materials [1].mainTexture = Resources.Load ("Gloves/" + Playerer_Script.Gloves_Name) as Texture;
			
			Transform head = PlayerGO.transform.FindDeepChild ("Bip001 Head");
			// Only the child named like Hair_Name is switched on; other children are not turned
			// off here. HairColorSetup is read after HairColorSwitch and ColorSwitchFunc run for
			// that match.
			foreach (Transform c in head) {
				if (c.name == Playerer_Script.Hair_Name) {
					c.gameObject.SetActive (true);
					Playerer_Script.HairColorSwitch ();
					Playerer_Script.ColorSwitchFunc ();
					c.gameObject.GetComponent<MeshRenderer> ().material.color = Playerer_Script.HairColorSetup;
				}
			}
			
			// A beard may use either a MeshRenderer or a SkinnedMeshRenderer, so both are checked;
			// only Beard Wood gets blend shape 1 driven by Fat.
			foreach (Transform c in head) {
				if (c.name == Playerer_Script.Beard_Name) {
					c.gameObject.SetActive (true);
					
					Playerer_Script.HairColorSwitch ();
					Playerer_Script.ColorSwitchFunc ();
					
					if (c.gameObject.GetComponent<MeshRenderer> ()) {
						c.gameObject.GetComponent<MeshRenderer> ().material.color = Playerer_Script.HairColorSetup;
					}
					if (c.gameObject.GetComponent<SkinnedMeshRenderer> ()) {
						c.gameObject.GetComponent<SkinnedMeshRenderer> ().material.color = Playerer_Script.HairColorSetup;
						
						if (c.gameObject.name == "Beard Wood") {
							c.gameObject.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (1, Playerer_Script.Fat);
						}
					}
				}
			}
			
			// With PantsBool the Shorts renderer is disabled. Otherwise a non-empty Shorts_Name
			// retextures it from the Clothes folder and, on the base meshes, sets its fat and
			// muscle shapes at indices 0 and 1.
			if (Playerer_Script.PantsBool) {
				Transform HairHead = PlayerGO.transform.FindDeepChild ("Shorts");
				HairHead.GetComponent<SkinnedMeshRenderer> ().enabled = false;
			}
			
			if (!Playerer_Script.PantsBool && Playerer_Script.Shorts_Name != string.Empty) {
				Transform Shorts = PlayerGO.transform.FindDeepChild ("Shorts");
				Shorts.GetComponent<SkinnedMeshRenderer> ().materials [0].mainTexture = Resources.Load ("Clothes/" + Playerer_Script.Shorts_Name) as Texture;
				
				if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants") {
					Shorts.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (0, Playerer_Script.Fat);
					Shorts.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (1, Playerer_Script.Muscle);
				}
			}
			
			PlayerMesh.materials [0].mainTexture = Resources.Load ("Gloves/" + Playerer_Script.Gloves_Name) as Texture;
		}
	}

	/// <summary>
	/// Fills TestDummyGO's FighterStats, kept as DummyFighter, from the tags of one save file. Each
	/// call here follows an existence check or a fresh save, apart from the multiplayer Show paths,
	/// which rely on Awake.
	/// </summary>
	private void Load_Custom_Fighter(GameObject FighterTest, string Fighter_File_Name){
		DummyFighter = FighterTest.GetComponent<FighterStats>();

		DummyFighter.Name = ES2.Load<string>(Fighter_File_Name + ".txt?tag=Name");
		DummyFighter.Skin_Name = ES2.Load<string> (Fighter_File_Name + ".txt?tag=Skin_Name");
		DummyFighter.Surname = ES2.Load<string> (Fighter_File_Name + ".txt?tag=Surname");
		DummyFighter.CountryName = ES2.Load<string> (Fighter_File_Name + ".txt?tag=CountryName");
		
		DummyFighter.Prefab_MeshName = ES2.Load<string> (Fighter_File_Name + ".txt?tag=Prefab_MeshName");
		DummyFighter.PantsBool = ES2.Load<bool> (Fighter_File_Name + ".txt?tag=PantsBool");
		DummyFighter.Shorts_Name = ES2.Load<string> (Fighter_File_Name + ".txt?tag=Shorts_Name");
		DummyFighter.Gloves_Name = ES2.Load<string> (Fighter_File_Name + ".txt?tag=Gloves_Name");

		// Hair colour is stored as an int and cast back to the enum; the cast does not check that
		// the number is a defined member.
		int EnumNumber = ES2.Load<int> (Fighter_File_Name + ".txt?tag=ColorEnum");
		DummyFighter.haircolor = (FighterStats.HairColor)EnumNumber;

		DummyFighter.NormalMap_Name = ES2.Load<string> (Fighter_File_Name + ".txt?tag=NormalMap_Name");
		DummyFighter.SpecularMap_Name = ES2.Load<string> (Fighter_File_Name + ".txt?tag=SpecularMap_Name");
		DummyFighter.Tattoo_Name = ES2.Load<string> (Fighter_File_Name + ".txt?tag=Tattoo_Name");
		DummyFighter.Hair_Name = ES2.Load<string> (Fighter_File_Name + ".txt?tag=Hair_Name");
		DummyFighter.Beard_Name = ES2.Load<string> (Fighter_File_Name + ".txt?tag=Beard_Name");

		DummyFighter.Height = ES2.Load<int> (Fighter_File_Name + ".txt?tag=Height");
		DummyFighter.Fat = ES2.Load<float> (Fighter_File_Name + ".txt?tag=Fat");
		DummyFighter.Muscle = ES2.Load<float> (Fighter_File_Name + ".txt?tag=Muscle");

		DummyFighter.Health = ES2.Load<float> (Fighter_File_Name + ".txt?tag=Health");
		DummyFighter.Power = ES2.Load<float> (Fighter_File_Name + ".txt?tag=Power");
		DummyFighter.Speed = ES2.Load<float> (Fighter_File_Name + ".txt?tag=Speed");
		DummyFighter.Stamina = ES2.Load<float> (Fighter_File_Name + ".txt?tag=Stamina");
		DummyFighter.Defense = ES2.Load<float> (Fighter_File_Name + ".txt?tag=Defense");
		
		DummyFighter.IdleFloat = ES2.Load<float>(Fighter_File_Name + ".txt?tag=IdleFloat");
		DummyFighter.WeightClassString = ES2.Load<string>(Fighter_File_Name + ".txt?tag=weightclass");
		DummyFighter.FightinStyle_String = ES2.Load<string>(Fighter_File_Name + ".txt?tag=fightingStyle");
	}

	/// <summary>
	/// Seeds a save file from a prefab's FighterStats, one tag per field, using the same tag names
	/// Load_Custom_Fighter reads.
	/// </summary>
	void Save_Custom_SaveFile(GameObject Fighter, GameObject FighterTest, string Fighter_File_Name){
		FighterStats FighterDummy = Fighter.GetComponent<FighterStats>();

		ES2.Save (FighterDummy.Name, Fighter_File_Name + ".txt?tag=Name");
		ES2.Save (FighterDummy.Skin_Name, Fighter_File_Name + ".txt?tag=Skin_Name");
		ES2.Save (FighterDummy.Surname, Fighter_File_Name + ".txt?tag=Surname");
		ES2.Save (FighterDummy.CountryName, Fighter_File_Name + ".txt?tag=CountryName");
		
		ES2.Save (FighterDummy.Prefab_MeshName, Fighter_File_Name + ".txt?tag=Prefab_MeshName");
		ES2.Save (FighterDummy.PantsBool, Fighter_File_Name + ".txt?tag=PantsBool");
		ES2.Save (FighterDummy.Shorts_Name, Fighter_File_Name + ".txt?tag=Shorts_Name");
		ES2.Save (FighterDummy.Gloves_Name, Fighter_File_Name + ".txt?tag=Gloves_Name");

		// ColorEnum is written as the constant 14 instead of a value from the prefab; the prefab's
		// haircolor goes to a separate haircolor tag that Load_Custom_Fighter does not read.
		int NumberInt = 14;
		ES2.Save (NumberInt, Fighter_File_Name + ".txt?tag=ColorEnum");
		
		ES2.Save (FighterDummy.NormalMap_Name, Fighter_File_Name + ".txt?tag=NormalMap_Name");
		ES2.Save (FighterDummy.SpecularMap_Name, Fighter_File_Name + ".txt?tag=SpecularMap_Name");
		ES2.Save (FighterDummy.Tattoo_Name, Fighter_File_Name + ".txt?tag=Tattoo_Name");
		ES2.Save (FighterDummy.Hair_Name, Fighter_File_Name + ".txt?tag=Hair_Name");
		ES2.Save (FighterDummy.Beard_Name, Fighter_File_Name + ".txt?tag=Beard_Name");

		ES2.Save (FighterDummy.Height, Fighter_File_Name + ".txt?tag=Height");
		ES2.Save (FighterDummy.Fat, Fighter_File_Name + ".txt?tag=Fat");
		ES2.Save (FighterDummy.Muscle, Fighter_File_Name + ".txt?tag=Muscle");

		ES2.Save (FighterDummy.Health, Fighter_File_Name + ".txt?tag=Health");
		ES2.Save (FighterDummy.Power, Fighter_File_Name + ".txt?tag=Power");
		ES2.Save (FighterDummy.Speed, Fighter_File_Name + ".txt?tag=Speed");
		ES2.Save (FighterDummy.Stamina, Fighter_File_Name + ".txt?tag=Stamina");
		ES2.Save (FighterDummy.Defense, Fighter_File_Name + ".txt?tag=Defense");
		
		ES2.Save (FighterDummy.IdleFloat,Fighter_File_Name + ".txt?tag=IdleFloat");
		// Weight_Classes and Fighting_Style are called just before their strings are saved, so
		// whatever they set on the prefab's component is what the file receives.
		FighterDummy.Weight_Classes ();
		ES2.Save (FighterDummy.WeightClassString, Fighter_File_Name + ".txt?tag=weightclass");
		FighterDummy.Fighting_Style ();
		ES2.Save (FighterDummy.FightinStyle_String, Fighter_File_Name + ".txt?tag=fightingStyle");

		ES2.Save(FighterDummy.haircolor, Fighter_File_Name +".txt?tag=haircolor");
	}
}
