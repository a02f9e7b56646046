/*
 * Loads the saved multiplayer fighter into a fresh instance of a fighter prefab, spawns and
 * dresses a matching display model, and fills the stat, country, style and weight panels. Start
 * does the load first, because the FighterStats component it fills is the one that CreatePlayer1
 * and RecalcStats read afterwards. Start then settles the stored multiplayer stage and class
 * counters, promoting or relegating when the stage has left the current class range. It shows the
 * image for the class and slides the portrait along a track in proportion to the stage.
 * PermanentBoost spends one pooled boost on this fighter and redraws the stats.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections.Generic;

public class ShowMultiplayerFighter : MonoBehaviour {

	public GameObject		PromotedGO;
	public GameObject		RelegatedGO;
	public GameObject		Player1GO;
	public GameObject		AllAvaibleFighters;
	public FighterStats 	Script_Prefab_Player1;
    public int              Player1Counter;
	/// <summary>
	/// Holds the display model spawned by CreatePlayer1, so a later call destroys it before
	/// spawning another.
	/// </summary>
	public GameObject		PreviousPlayer1GO;
    public GameObject       PreviousPlayer2GO;
	public GameObject		Light_Weight;
	public Image			MyPortraitImage;
	public GameObject	UI_StarPos;
	public GameObject	UI_EndPos;
    
	//PLAYER STATS
	public Text							Player1Name;
	public Text							Player1SurName;
	public Text							Player1Power;
    public Text							Player1Health;
    public Text                         Player1Speed;
    public Text                         Player1Stamina;
    public Text                         Player1Defence;
    public Text                         Player1TotalStrength;
    public Text                         Player1Country;
    public Text                         Player1Style;
    public Image                        Player1WeightClassImage;
    public Image                        Player1FlagImage;
    /// <summary>
    /// The FighterStats on the spawned fighter instance; Start later hands the same object to
    /// CreatePlayer1, where it becomes Script_Prefab_Player1.
    /// </summary>
    public FighterStats					DummyFighter;
	public GameObject					GlobalGoldGO;
	public GameObject					BeepSoundGO;
	public GameObject					BoostSequenceGO;
	public GameObject					BannerGO;
	public List<GameObject> AllFighters = new List<GameObject>();
	public List<GameObject> ClassesImage = new List<GameObject>();
	/// <summary>
	/// Highest stage for each class, indexed by the same class counter as ClassesImage, so it needs
	/// an entry for every class image.
	/// </summary>
	public List<int> 						Stage_Class_Int = new List<int>();

    /// <summary>
    /// Percentage boost read from the fighter's save in CreatePlayer1. It stays 0 when the save has
    /// no Boosts tag, and RecalcStats reuses it.
    /// </summary>
    private int Load_All_Boosts;

	void Start ()
	{
        // The saved values go onto this instance, not onto the loaded prefab asset.
        GameObject promotedobject = (GameObject)Instantiate (Resources.Load("Fighters/My_Multiplayer_Fighter") as GameObject);
		AllAvaibleFighters = promotedobject;
		Load_Saved_PlayerStats_To_GO(AllAvaibleFighters,"My_Multiplayer_Fighter");

		CreatePlayer1(AllAvaibleFighters,Player1GO);

		int StageCounter = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("StageCounterMultiplayer");
		int ClassCounter = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("ClassCounterMultiplayer");
		// A negative class counter is clamped to 0 here because it indexes Stage_Class_Int on the
		// next line.
		if (ClassCounter < 0) {
			ClassCounter = 0;
		}

		int Max_Class_Range = Stage_Class_Int [ClassCounter];

		//PROMOTED
		if (StageCounter > Max_Class_Range) {

			// Promotion example: with Stage_Class_Int [5, 8, 10], class 0 and stage 6, the test 6
			// > 5 moves the fighter to class 1 with stage 0 and shows the promoted banner. At the
			// last class nothing is stored and the stage is left as read.
			if(ClassCounter < ClassesImage.Count-1){
				ClassCounter ++;
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("ClassCounterMultiplayer", ClassCounter);
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("StageCounterMultiplayer", 0);
				PromotedGO.SetActive (true);
			} 
		}

		//RELEGATED
		if (StageCounter < 0 && Max_Class_Range != 0 && ClassCounter > 0 ) {
			// Relegation example: class 1 with range 8 and stage -1 drops to class 0 and stores a
			// stage of 5 - 3 = 2, three below the lower class's top. The test uses the range of
			// the class read at the start.
			ClassCounter --;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("ClassCounterMultiplayer", ClassCounter);
			int TempClassCounter = Stage_Class_Int [ClassCounter];
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("StageCounterMultiplayer", TempClassCounter-3);
			RelegatedGO.SetActive (true);

		} 

		//RELEGATED BUT NO CLASSES PLAYED
		if (StageCounter < 0 && Max_Class_Range == 0) {
			// With a zero range the stored stage becomes that range minus 3, which is negative, so
			// the reset further down stores 0 instead.
			int Temp2ClassCounter = Stage_Class_Int [ClassCounter];
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("StageCounterMultiplayer", Temp2ClassCounter-3);
		}

		if (ClassCounter < 0) 
		{
			ClassCounter=0;
		}

		// Activates only the image for the settled class; the other class images keep whatever
		// active state they already have.
		ClassesImage [ClassCounter].SetActive (true);

		// Reads the stage back because the branches above may have rewritten it.
		int StageCounter2 = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("StageCounterMultiplayer");
		if (StageCounter2 < 0) 
		{
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("StageCounterMultiplayer", 0);
			StageCounter2 = 0;
		}
		int Max_Class_Range2 = Stage_Class_Int [ClassCounter];

		// Example: a track 300 units wide and a range of 5 give 60 units per stage, so stage 2
		// moves the portrait 120 units right of its placed position. A zero range gives a step of
		// 0 instead of dividing by zero.
		float difference;
		difference = UI_EndPos.GetComponent<RectTransform> ().anchoredPosition.x - UI_StarPos.GetComponent<RectTransform> ().anchoredPosition.x;
		float MoveYsize;
		MoveYsize = Max_Class_Range2 != 0 ? difference / (Max_Class_Range2) : 0f;
		MyPortraitImage.rectTransform.anchoredPosition = new Vector2 (MyPortraitImage.rectTransform.anchoredPosition.x + (MoveYsize) * StageCounter2,	MyPortraitImage.rectTransform.anchoredPosition.y);
	}

	#region FIGHTER STATS

	/// <summary>
	/// Each field is read from the save file named by Player_SaveFileName through a "?tag=" key.
	/// Afro and Chinese are read only when present; otherwise the prefab's own values stay.
	/// </summary>
	void Load_Saved_PlayerStats_To_GO(GameObject PrefabGO,string Player_SaveFileName)
	{
		DummyFighter = PrefabGO.GetComponent<FighterStats>();
		DummyFighter.Name = ES2.Load<string>(Player_SaveFileName+".txt?tag=Name");
		DummyFighter.ShownName = ES2.Load<string>(Player_SaveFileName+".txt?tag=ShownName");
		DummyFighter.Skin_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=Skin_Name");
		DummyFighter.Surname = ES2.Load<string> (Player_SaveFileName + ".txt?tag=Surname");
		DummyFighter.CountryName = ES2.Load<string> (Player_SaveFileName + ".txt?tag=CountryName");
        
        DummyFighter.Prefab_MeshName = ES2.Load<string> (Player_SaveFileName + ".txt?tag=Prefab_MeshName");
		DummyFighter.PantsBool = ES2.Load<bool> (Player_SaveFileName + ".txt?tag=PantsBool");
		DummyFighter.Shorts_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=Shorts_Name");

		if (ES2.Exists(Player_SaveFileName+".txt?tag=Afro")){
			DummyFighter.Afrof = ES2.Load<float> (Player_SaveFileName + ".txt?tag=Afro");
		}
		if (ES2.Exists(Player_SaveFileName+".txt?tag=Chinese")){
			DummyFighter.Chinesef = ES2.Load<float> (Player_SaveFileName + ".txt?tag=Chinese");
		}


		// The PantsBool just loaded is replaced here by a rule on the shorts name: an empty name
		// or "NoShorts" sets it true, and any other name sets it false. ChangeTextures removes the
		// shorts object when it is true.
		if (DummyFighter.Shorts_Name == string.Empty) 
		{
			DummyFighter.PantsBool = true;
		} else 
		{
			DummyFighter.PantsBool = false;
		}
		if (DummyFighter.Shorts_Name == "NoShorts") 
		{
			DummyFighter.PantsBool = true;
		}
		DummyFighter.Gloves_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=Gloves_Name");

		int SaveEnum = ES2.Load<int> (Player_SaveFileName + ".txt?tag=ColorEnum");
		DummyFighter.haircolor = (FighterStats.HairColor)SaveEnum; 

		DummyFighter.NormalMap_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=NormalMap_Name");
		DummyFighter.SpecularMap_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=SpecularMap_Name");
		DummyFighter.Tattoo_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=Tattoo_Name");
		DummyFighter.Hair_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=Hair_Name");
		DummyFighter.Beard_Name = ES2.Load<string> (Player_SaveFileName + ".txt?tag=Beard_Name");
		DummyFighter.Height = ES2.Load<int> (Player_SaveFileName + ".txt?tag=Height");
		DummyFighter.Fat = ES2.Load<float> (Player_SaveFileName + ".txt?tag=Fat");
		DummyFighter.Muscle = ES2.Load<float> (Player_SaveFileName + ".txt?tag=Muscle");
		DummyFighter.Health = ES2.Load<float> (Player_SaveFileName + ".txt?tag=Health");
		DummyFighter.Power = ES2.Load<float> (Player_SaveFileName + ".txt?tag=Power");
		DummyFighter.Speed = ES2.Load<float> (Player_SaveFileName + ".txt?tag=Speed");
		DummyFighter.Stamina = ES2.Load<float> (Player_SaveFileName + ".txt?tag=Stamina");
		DummyFighter.Defense = ES2.Load<float> (Player_SaveFileName + ".txt?tag=Defense");
		DummyFighter.IdleFloat = ES2.Load<float> (Player_SaveFileName + ".txt?tag=IdleFloat");
		DummyFighter.WeightClassString = ES2.Load<string> (Player_SaveFileName + ".txt?tag=weightclass");
		DummyFighter.FightinStyle_String = ES2.Load<string> (Player_SaveFileName + ".txt?tag=fightingStyle");

		// The stored integer is cast straight to FightingStyle, so it has to match that enum's
		// numbering.
		int WeightClassInt = ES2.Load<int> (Player_SaveFileName + ".txt?tag=fightingStyleInt");
		DummyFighter.fightingStyle = (FighterStats.FightingStyle)WeightClassInt; 

		DummyFighter.YourFighter = true;
	}


	/// <summary>
	/// Needs CreatePlayer1 to have run, since the per-fighter key is built from
	/// Script_Prefab_Player1.Name. With pooled boosts left, it moves one from the shared
	/// "PermanentBoosts" count onto "PermanentBoost" plus the fighter name, then refreshes the
	/// pooled display, plays the success sound, redraws the stats and starts the boost sequence.
	/// With none left it only beeps and shows the banner, if one is assigned.
	/// </summary>
	public void PermanentBoost()
	{
		int OldFVintE = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("PermanentBoosts");
		if (OldFVintE > 0) {
			OldFVintE -= 1;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("PermanentBoosts", OldFVintE);
			GlobalGoldGO.GetComponent<GlobalPermanentBoost> ().CalcPermanentBoosts (0);
			int OldValue = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("PermanentBoost" + Script_Prefab_Player1.Name);
			OldValue += 1;
			CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("PermanentBoost" + Script_Prefab_Player1.Name, OldValue);
			gameObject.GetComponent<PlaySingleAudio> ().SucessSound ();
			RecalcStats ();
			BoostSequenceGO.GetComponent<UI_Sequence> ().BlizzardFunc ();
		} else {
			BeepSoundGO.GetComponent<PlaySingleAudio> ().SucessSound ();
			if (BannerGO) {
				BannerGO.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Each stat is shown as its base times one plus the fighter's permanent boost and
	/// Load_All_Boosts, both taken as percentages. For Health 80, a permanent boost of 5 and
	/// Load_All_Boosts of 10, that is 80 + 4 + 8 = 92. The "0" format rounds to a whole number.
	/// </summary>
	void RecalcStats()
	{
		int BoostInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("PermanentBoost" + Script_Prefab_Player1.Name);
		int BoostIANDA = Load_All_Boosts;
		Player1Health.text = (Script_Prefab_Player1.Health + (Script_Prefab_Player1.Health * BoostInt / 100) + (Script_Prefab_Player1.Health * (BoostIANDA)/100)).ToString("0");

		Player1Stamina.text = (Script_Prefab_Player1.Stamina + (Script_Prefab_Player1.Stamina * BoostInt / 100) + (Script_Prefab_Player1.Stamina * (BoostIANDA)/100)).ToString("0");
		Player1Power.text = (Script_Prefab_Player1.Power + (Script_Prefab_Player1.Power * BoostInt / 100) + (Script_Prefab_Player1.Power * (BoostIANDA)/100)).ToString("0");
		Player1Defence.text = (Script_Prefab_Player1.Defense + (Script_Prefab_Player1.Defense * BoostInt / 100) + (Script_Prefab_Player1.Defense * (BoostIANDA)/100)).ToString("0");
		Player1Speed.text = (Script_Prefab_Player1.Speed + (Script_Prefab_Player1.Speed * BoostInt / 100) + (Script_Prefab_Player1.Speed * (BoostIANDA)/100)).ToString("0");
		// The total applies the same percentages to the sum of the unboosted stats, so it equals
		// the sum of the boosted stats before rounding. It can differ from adding up the rounded
		// texts.
		float TotalPoints = Script_Prefab_Player1.Health + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Power + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Speed;
		float TotalPointsWithBoost = TotalPoints + (TotalPoints * BoostInt / 100)+(TotalPoints * (BoostIANDA)/100);
		Player1TotalStrength.text = TotalPointsWithBoost.ToString("0");
	}

	/// <summary>
	/// Material 0 gets the skin, normal and specular maps by resource path, and a tattoo overlay
	/// only when a tattoo name is set. Reading materials gives this renderer its own material
	/// instances, so the changes stay on this model.
	/// </summary>
	void ChangeTextures(SkinnedMeshRenderer PlayerMesh,FighterStats Playerer_Script,GameObject PlayerGO)
	{
		PlayerMesh.materials [0].SetTexture ("_DiffuseBase", Resources.Load ("Skins/"+Playerer_Script.Skin_Name) as	Texture);
		PlayerMesh.materials [0].SetTexture ("_NormalMap", Resources.Load ("Normalmap/"+Playerer_Script.NormalMap_Name) as	Texture);
		PlayerMesh.materials [0].SetTexture ("_Spec", Resources.Load ("SpecularMap/"+Playerer_Script.SpecularMap_Name) as	Texture);
        
		if (Playerer_Script.Tattoo_Name != string.Empty) 
		{
			PlayerMesh.materials [0].SetTexture ("_Overlay_copy", Resources.Load ("Tattoos/"+Playerer_Script.Tattoo_Name) as	Texture);
		}

		// Blend shapes 2, 3, 5 and 6 take the fat, muscle, Afro and Chinese weights, and only on
		// the Base and BasePants meshes.
		if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants") 
		{
			PlayerMesh.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (2, Playerer_Script.Fat);
			PlayerMesh.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (3, Playerer_Script.Muscle);

			PlayerMesh.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (5, Playerer_Script.Afrof);
			PlayerMesh.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (6, Playerer_Script.Chinesef);
		}
		// Gloves, hair, beard and shorts are set up only for these mesh names, an empty name
		// included.
		if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "" || Playerer_Script.Prefab_MeshName == "BasePants") 
		{
			PlayerMesh.materials [1].mainTexture = Resources.Load ("Gloves/" + Playerer_Script.Gloves_Name) as	Texture;
			// Hair and beard are searched for among the direct children of the head bone. A child
			// named after the saved hair or beard is enabled and tinted.
			Transform hose = TransformDeepChildExtension.FindDeepChild(PlayerGO.transform, "Bip001 Head");
			foreach (Transform leave in hose) 
			{
				if (leave.name == Playerer_Script.Hair_Name) 
				{
					leave.gameObject.SetActive (true);
					// Both switch calls run before HairColorSetup is read, so the tint follows the
					// fighter's stored hair colour.
					Playerer_Script.HairColorSwitch ();
					Playerer_Script.ColorSwitchFunc ();
					leave.gameObject.GetComponent<MeshRenderer> ().material.color = Playerer_Script.HairColorSetup;
				}
			}

			foreach (Transform leave in hose) 
			{
				if (leave.name == Playerer_Script.Beard_Name) 
				{
					leave.gameObject.SetActive (true);
					Playerer_Script.HairColorSwitch ();
					Playerer_Script.ColorSwitchFunc ();
					// A beard may carry either renderer type, so both are checked; only "Beard
					// Wood" also follows the fat blend shape.
					if (leave.gameObject.GetComponent<MeshRenderer> ()) 
					{
						leave.gameObject.GetComponent<MeshRenderer> ().material.color = Playerer_Script.HairColorSetup;
					}
					if (leave.gameObject.GetComponent<SkinnedMeshRenderer> ()) 
					{
						leave.gameObject.GetComponent<SkinnedMeshRenderer> ().material.color = Playerer_Script.HairColorSetup;

						if (leave.gameObject.name == "Beard Wood")
						{
							leave.gameObject.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (2, Playerer_Script.Fat);
						}
					}
				}
			}

			// Destroy takes effect at the end of the frame, so the shorts object still exists for
			// the rest of this call.
			if (Playerer_Script.PantsBool) 
			{
				Transform butt = TransformDeepChildExtension.FindDeepChild(PlayerGO.transform, "Shorts");
				Destroy (butt.gameObject);
			}
			if (!Playerer_Script.PantsBool && Playerer_Script.Shorts_Name != string.Empty) 
			{
				Transform butt = TransformDeepChildExtension.FindDeepChild(PlayerGO.transform, "Shorts");
				butt.GetComponent<SkinnedMeshRenderer> ().materials [0].mainTexture = Resources.Load ("Shorts/" + Playerer_Script.Shorts_Name) as	Texture;
				// The shorts' blend shapes 0 and 1 follow fat and muscle only on the Base and
				// BasePants meshes.
				if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants") 
				{
					butt.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (0, Playerer_Script.Fat);
					butt.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (1, Playerer_Script.Muscle);
				}
			}

			PlayerMesh.materials [0].mainTexture = Resources.Load ("Gloves/" + Playerer_Script.Gloves_Name) as	Texture;
            

		}
	}

	/// <summary>
	/// Fills the stat panel, spawns the display model for Script_Prefab_Player1 under Player_GO,
	/// and records the fighter name in the "Player1" pref. Each call replaces the model left by the
	/// previous call.
	/// </summary>
	void CreatePlayer1(GameObject List_Player, GameObject Player_GO)
	{
		Script_Prefab_Player1 = List_Player.GetComponent<FighterStats>();

		float MoveYsize;
		// Height stretches only the y scale; a height of 180 gives about 21.7 on y against 22 on x
		// and z.
		MoveYsize = 0.12054794f * Script_Prefab_Player1.Height;
		Player_GO.transform.localScale = new Vector3 (22f, MoveYsize, 22f);

		int BoostInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("PermanentBoost" + Script_Prefab_Player1.Name);
		if (ES2.Exists(Script_Prefab_Player1.Name+".txt?tag=Boosts")){
			Load_All_Boosts = ES2.Load<int>(Script_Prefab_Player1.Name+".txt?tag=Boosts");
		}
		// These are the same boosted figures that RecalcStats produces, using the permanent boost
		// and Load_All_Boosts as percentages.
		Player1Health.text = (Script_Prefab_Player1.Health + (Script_Prefab_Player1.Health * BoostInt / 100) + (Script_Prefab_Player1.Health * (Load_All_Boosts)/100)).ToString("0");
		Player1Stamina.text = (Script_Prefab_Player1.Stamina + (Script_Prefab_Player1.Stamina * BoostInt / 100) + (Script_Prefab_Player1.Stamina * (Load_All_Boosts)/100)).ToString("0");
		Player1Power.text = (Script_Prefab_Player1.Power + (Script_Prefab_Player1.Power * BoostInt / 100) + (Script_Prefab_Player1.Power * (Load_All_Boosts)/100)).ToString("0");
		Player1Defence.text = (Script_Prefab_Player1.Defense + (Script_Prefab_Player1.Defense * BoostInt / 100) + (Script_Prefab_Player1.Defense * (Load_All_Boosts)/100)).ToString("0");
		Player1Speed.text = (Script_Prefab_Player1.Speed + (Script_Prefab_Player1.Speed * BoostInt / 100) + (Script_Prefab_Player1.Speed * (Load_All_Boosts)/100)).ToString("0");
		float TotalPoints = Script_Prefab_Player1.Health + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Power + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Speed ;
		float TotalPointsWithBoost = TotalPoints + (TotalPoints * BoostInt / 100)+(TotalPoints * (Load_All_Boosts)/100);
		Player1TotalStrength.text = TotalPointsWithBoost.ToString("0");
		Player1Country.text = Script_Prefab_Player1.CountryName;
        // Fighting_Style and Weight_Classes run before the style string and the weight class
        // string are read for the texts and the weight sprite.
        Script_Prefab_Player1.Fighting_Style();
		Player1Style.text = Script_Prefab_Player1.FightinStyle_String;

		if (Player1Name)
		{
			Player1Name.text = Script_Prefab_Player1.ShownName;
		}
		if (Player1SurName)
		{
			Player1SurName.text = Script_Prefab_Player1.Surname;
		}

		// Flag and weight sprites are loaded by name from Resources, so the country name and
		// weight class string must match sprite asset names.
		Player1FlagImage.sprite = Resources.Load<Sprite> ("Flags/" + Script_Prefab_Player1.CountryName);
		Script_Prefab_Player1.Weight_Classes();
		Player1WeightClassImage.sprite = Resources.Load<Sprite> ("Weights/" + Script_Prefab_Player1.WeightClassString);

        Script_Prefab_Player1.Fighting_Style();
		Script_Prefab_Player1.Weight_Classes();

		if (PreviousPlayer1GO) 
		{
			Destroy(PreviousPlayer1GO);
		}
		GameObject TempHead_GO = Instantiate(Resources.Load("PrefabMeshes/"+ Script_Prefab_Player1.Prefab_MeshName, typeof(GameObject)), Player_GO.transform.position, Player_GO.transform.rotation) as GameObject;

		PreviousPlayer1GO = TempHead_GO;
		Transform mesh = TransformDeepChildExtension.FindDeepChild(TempHead_GO.transform,"Mesh");

		// The model's scale is 22 multiplied by the screen aspect and divided by 16:9; on a 4:3
		// screen that is 22 × 1.333 / 1.778 = 16.5.
		float height_original = 16f / 9f;
		float height_display = (float)Screen.width / (float)Screen.height;
		TempHead_GO.transform.localScale = (new Vector3 (22,22,22))/height_original * height_display;

		ChangeTextures (mesh.GetComponent<SkinnedMeshRenderer>(), Script_Prefab_Player1, TempHead_GO);

        TempHead_GO.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("SelectionAnimP1", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
        TempHead_GO.GetComponent<Animator>().enabled = true;

		// Assigning the parent keeps the model's world position, rotation and scale, so the scale
		// set above stays as it appears on screen.
		TempHead_GO.transform.parent = Player_GO.transform;

		// Rebind refreshes the parent Animator's bindings so they include the model that was just
		// parented under it.
		Player_GO.GetComponent<Animator>().Rebind();
		Player_GO.GetComponent<Animator>().applyRootMotion = true;
		TempHead_GO.GetComponent<Animator>().applyRootMotion = true;
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetString ("Player1", Script_Prefab_Player1.Name);
    }

	#endregion
}
