/*
 * Runs a career fighter-selection screen that shows one fighter model plus its stats and switches
 * between fighters with swipes. Start copies Player1GO's starting pose into PortraitPos, sorts the
 * custom fighters from the sibling LoadCustomPlayers component into three weight-class lists, then
 * LoadNewFighter shows the fighter whose name is saved under "Current_Career_Fighter".
 * CreatePlayer1 fills the labels, replaces the shown model with a fresh clone and dresses it
 * through ChangeTextures. The swipe methods step Player1Counter through the list picked by
 * WeightClass_Counter with wrap-around, save the chosen name and ask the sibling
 * CareerStageSwiping and the Boosts object to refresh. The weight-class methods and
 * Select_New_CareerFighter move Player1GO between SelectionPos and PortraitPos and drive
 * PreviousPlayer1GO's Animator, so a fighter must already have been created before they run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;

public class Career : MonoBehaviour {

	/// <summary>
	/// Parent of the shown model clone; its transform is moved between PortraitPos and
	/// SelectionPos, and the clone is placed at its pose.
	/// </summary>
	public GameObject Player1GO;

	public Text Player1Name;
	public Text Player1SurName;

	/// <summary>
	/// Second set of name labels, filled with the same text as the first set.
	/// </summary>
	public Text Player1Name2;
	public Text Player1SurName2;

	public Text Player1Power;
	public Text Player1Health;
	public Text Player1Speed;
	public Text Player1Stamina;
	public Text Player1Defence;

	public Text Player1TotalStrength2;
	public Text Player1Country2;

	public Text CareerStage;

	public Text Player1TotalStrength;
	public Text Player1Style;
	public Image Player1FlagImage;

	public FighterStats Script_Prefab_Player1;
	public List<GameObject> AllFighters= new List<GameObject>();

	/// <summary>
	/// Filled in Start from the custom fighters by WeightClassString; Player1Counter indexes
	/// whichever list WeightClass_Counter selects.
	/// </summary>
	public List<GameObject> Light_Weight_list = new List<GameObject>();
	public List<GameObject> Middle_Weight_list = new List<GameObject>();
	public List<GameObject> Heavy_Weight_list = new List<GameObject>();

	/// <summary>
	/// Indexed by weight class (0 light, 1 middle, 2 heavy); white marks the active class and gray
	/// the others.
	/// </summary>
	public List<Image> WeightClassImage_list = new List<Image>();

	/// <summary>
	/// Index of the shown fighter inside the list for the current weight class.
	/// </summary>
	public int Player1Counter = 0;

	/// <summary>
	/// The model clone currently on screen; CreatePlayer1 destroys it before making the next one,
	/// and the mode-switching methods drive its Animator.
	/// </summary>
	public GameObject PreviousPlayer1GO;

	/// <summary>
	/// Holds Player1GO's pose from Start so Select_New_CareerFighter can put it back.
	/// </summary>
	public GameObject PortraitPos;
	public GameObject SelectionPos;

	/// <summary>
	/// Extra percentage boost loaded per fighter from ES2; reset to 0 on each CreatePlayer1 so a
	/// fighter without a saved value gets none.
	/// </summary>
	int Load_All_Boosts;
	public GameObject RecalcBoosts;

	/// <summary>
	/// 0 light, 1 middle, 2 heavy; picks the list used by the swipe helpers.
	/// </summary>
	int WeightClass_Counter=0;

	public Image Player1_WeightClassImage;

	public GameObject CareerSelectionGO;

	public GameObject BtnLeftSwipe;
	public GameObject BtnRightSwipe;

	public GameObject Main_CamGO;
	public GameObject Canvas_GO;

	void Start () {
		// Captured before anything moves Player1GO, so the portrait pose is the scene's starting
		// pose.
		PortraitPos.transform.position = Player1GO.transform.position;
		PortraitPos.transform.eulerAngles = Player1GO.transform.eulerAngles;

		for (int i = 0; i < GetComponent<LoadCustomPlayers>().All_MY_Avaible_CustomFighters.Count; i++)
		{
			FighterStats fs = GetComponent<LoadCustomPlayers>().All_MY_Avaible_CustomFighters[i].GetComponent<FighterStats>();

			// Called before WeightClassString is compared; a fighter matching none of the three
			// strings goes into no list.
			fs.Weight_Classes();

			if (fs.WeightClassString == "Lightweight")
			{
				Light_Weight_list.Add(GetComponent<LoadCustomPlayers>().All_MY_Avaible_CustomFighters[i]);
			}
			if (fs.WeightClassString == "Middleweight")
			{
				Middle_Weight_list.Add(GetComponent<LoadCustomPlayers>().All_MY_Avaible_CustomFighters[i]);
			}
			if (fs.WeightClassString == "Heavyweight")
			{
				Heavy_Weight_list.Add(GetComponent<LoadCustomPlayers>().All_MY_Avaible_CustomFighters[i]);
			}
		}

		// Runs after the lists are filled, because it searches them by name.
		LoadNewFighter();
	}

	public void LoadNewFighter()
	{
		// An empty value (nothing saved yet) falls back to "My_LW_Fighter", which is also written
		// back so later reads agree.
		string Current_Career_Fighter = ObscuredPrefs.GetString("Current_Career_Fighter");
		if (Current_Career_Fighter == string.Empty)
		{
			ObscuredPrefs.SetString("Current_Career_Fighter", "My_LW_Fighter");
			Current_Career_Fighter = "My_LW_Fighter";
		}

		// The Resources prefab is used only to learn the weight class; the model actually shown is
		// the list entry whose FighterStats.Name matches.
		GameObject Temp_GO = Resources.Load("Fighters/" + Current_Career_Fighter) as GameObject;
		Temp_GO.GetComponent<FighterStats>().Weight_Classes();

		// Each branch sets exactly one CareerStageSwiping flag and whitens only its own image
		// without graying the others.
		if (Temp_GO.GetComponent<FighterStats>().WeightClassString == "Lightweight")
		{
			GetComponent<CareerStageSwiping>().HeavyWeightBool = false;
			GetComponent<CareerStageSwiping>().MiddleWeightBool = false;
			GetComponent<CareerStageSwiping>().LightWeightBool = true;

			WeightClassImage_list[0].color = Color.white;

			for (int i = 0; i < Light_Weight_list.Count; i++)
			{
				// If no entry matches, nothing is created and Player1Counter keeps its old value;
				// WeightClass_Counter stays at its starting 0, the lightweight index.
				if (Light_Weight_list[i].GetComponent<FighterStats>().Name == Current_Career_Fighter) {
					Player1Counter = i;
					CreatePlayer1(Light_Weight_list[i], Player1GO);
				}
			}
		}
		if (Temp_GO.GetComponent<FighterStats>().WeightClassString == "Middleweight")
		{
			GetComponent<CareerStageSwiping>().HeavyWeightBool = false;
			GetComponent<CareerStageSwiping>().MiddleWeightBool = true;
			GetComponent<CareerStageSwiping>().LightWeightBool = false;

			WeightClassImage_list[1].color = Color.white;

			for (int i = 0; i < Middle_Weight_list.Count; i++)
			{
				if (Middle_Weight_list[i].GetComponent<FighterStats>().Name == Current_Career_Fighter) {
					// Set only on a name match, so the swipe helpers use the middleweight list
					// from here on.
					WeightClass_Counter = 1;
					Player1Counter = i;
					CreatePlayer1(Middle_Weight_list[i], Player1GO);
				}
			}
		}
		if (Temp_GO.GetComponent<FighterStats>().WeightClassString == "Heavyweight")
		{
			GetComponent<CareerStageSwiping>().HeavyWeightBool = true;
			GetComponent<CareerStageSwiping>().MiddleWeightBool = false;
			GetComponent<CareerStageSwiping>().LightWeightBool = false;

			WeightClassImage_list[2].color = Color.white;

			for (int i = 0; i < Heavy_Weight_list.Count; i++)
			{
				if (Heavy_Weight_list[i].GetComponent<FighterStats>().Name == Current_Career_Fighter) {
					WeightClass_Counter = 2;
					Player1Counter = i;
					CreatePlayer1(Heavy_Weight_list[i], Player1GO);
				}
			}
		}


	}

	/// <summary>
	/// Dresses a freshly cloned model from the fighter's stored names, loading each texture from
	/// its Resources folder by name.
	/// </summary>
	void ChangeTextures(SkinnedMeshRenderer PlayerMesh, FighterStats Playerer_Script, GameObject PlayerGO)
	{
		// Material slot 0 gets the skin, normal and specular maps by the fighter's names.
		PlayerMesh.materials[0].SetTexture("_DiffuseBase", Resources.Load("Skins/" + Playerer_Script.Skin_Name) as Texture);
		PlayerMesh.materials[0].SetTexture("_NormalMap", Resources.Load("Normalmap/" + Playerer_Script.NormalMap_Name) as Texture);
		PlayerMesh.materials[0].SetTexture("_Spec", Resources.Load("SpecularMap/" + Playerer_Script.SpecularMap_Name) as Texture);

		// An empty tattoo name leaves the overlay slot as the prefab had it.
		if (Playerer_Script.Tattoo_Name != string.Empty)
		{
			PlayerMesh.materials[0].SetTexture("_Overlay_copy", Resources.Load("Tattoos/" + Playerer_Script.Tattoo_Name) as Texture);
		}

		// Blend shapes 2, 3, 5 and 6 are set only for the Base and BasePants meshes.
		if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants")
		{
			PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(2, Playerer_Script.Fat);
			PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(3, Playerer_Script.Muscle);
			PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(5, Playerer_Script.Afrof);
			PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(6, Playerer_Script.Chinesef);
		}

		// This block also runs when the mesh name is empty, unlike the blend-shape block above.
		if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == string.Empty || Playerer_Script.Prefab_MeshName == "BasePants")
		{

			PlayerMesh.materials[1].mainTexture = Resources.Load("Gloves/" + Playerer_Script.Gloves_Name) as Texture;

			// Hair and beard are children of the "Bip001 Head" bone; the child whose name equals
			// Hair_Name is enabled and tinted with HairColorSetup after HairColorSwitch and
			// ColorSwitchFunc run.
			Transform Head_Transform = PlayerGO.transform.FindDeepChild("Bip001 Head");
			foreach (Transform H in Head_Transform)
			{
				
				if (H.name == Playerer_Script.Hair_Name)
				{
					H.gameObject.SetActive(true);
					Playerer_Script.HairColorSwitch();
					Playerer_Script.ColorSwitchFunc();
					H.gameObject.GetComponent<MeshRenderer>().material.color = Playerer_Script.HairColorSetup;
				}
			}
			
			// Beards may carry either a MeshRenderer or a SkinnedMeshRenderer, so both are
			// checked; only "Beard Wood" also follows the Fat value through blend shape 2.
			foreach (Transform H in Head_Transform)
			{
				if (H.name == Playerer_Script.Beard_Name)
				{
					H.gameObject.SetActive(true);
					Playerer_Script.HairColorSwitch();
					Playerer_Script.ColorSwitchFunc();
					if (H.gameObject.GetComponent<MeshRenderer>()) {
						H.gameObject.GetComponent<MeshRenderer>().material.color = Playerer_Script.HairColorSetup;
					}

					if (H.gameObject.GetComponent<SkinnedMeshRenderer>()) {
						H.gameObject.GetComponent<SkinnedMeshRenderer>().material.color = Playerer_Script.HairColorSetup;
						if (H.gameObject.name == "Beard Wood") {
							H.gameObject.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(2, Playerer_Script.Fat);
						}
					}
				}
			}


			// With PantsBool set, the "Shorts" child is destroyed instead of textured.
			if (Playerer_Script.PantsBool)
			{
				Transform Shorts_Go = PlayerGO.transform.FindDeepChild("Shorts");
				Destroy(Shorts_Go.gameObject);
			}




			if (!Playerer_Script.PantsBool)
			{
				// Skinned shorts load from the Shorts folder and static ones from Clothes, both
				// under the same Shorts_Name.
				Transform Shorts_Go = PlayerGO.transform.FindDeepChild("Shorts");
				if (Shorts_Go.GetComponent<SkinnedMeshRenderer>()) {
					Shorts_Go.GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture = Resources.Load("Shorts/" + Playerer_Script.Shorts_Name) as Texture;
				}
				if (Shorts_Go.GetComponent<MeshRenderer>()) {
					Shorts_Go.GetComponent<MeshRenderer>().materials[0].mainTexture = Resources.Load("Clothes/" + Playerer_Script.Shorts_Name) as Texture;
				}

				// Shorts blend shapes 0 and 1 track Fat and Muscle so they fit the body shape set
				// above.
				if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants")
				{
					Shorts_Go.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, Playerer_Script.Fat);
					Shorts_Go.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(1, Playerer_Script.Muscle);
				}
			}


			// Runs last, so slot 0's main texture ends as the gloves texture after the skin maps
			// set at the top.
			PlayerMesh.materials[0].mainTexture = Resources.Load("Gloves/" + Playerer_Script.Gloves_Name) as Texture;

		}

	}

	/// <summary>
	/// Shows one fighter: fills every stat label, swaps in a new model under Player_GO and sets its
	/// pose for the current screen mode.
	/// </summary>
	void CreatePlayer1(GameObject List_Player, GameObject Player_GO)
	{
		Script_Prefab_Player1 = List_Player.GetComponent<FighterStats>();

		// Per-fighter permanent percentage boost stored in ObscuredPrefs under "PermanentBoost"
		// plus the fighter's Name.
		int Boost_From_Skin = ObscuredPrefs.GetInt("PermanentBoost" + Script_Prefab_Player1.Name);
		Player1Country2.text = Script_Prefab_Player1.CountryName;
		Script_Prefab_Player1.Fighting_Style();
		Player1Style.text = Script_Prefab_Player1.FightinStyle_String;

		// Labels are null-checked so scenes without them still work.
		if (Player1Name) {
			Player1Name.text = Script_Prefab_Player1.ShownName;
		}
		if (Player1SurName) {
			Player1SurName.text = Script_Prefab_Player1.Surname;
		}

		if (Player1Name) {
			Player1Name2.text = Script_Prefab_Player1.ShownName;
		}
		if (Player1SurName) {
			Player1SurName2.text = Script_Prefab_Player1.Surname;
		}


		Load_All_Boosts = 0;
		// The boost value is read only when its ES2 key exists; otherwise Load_All_Boosts stays 0.
		if (ES2.Exists(Script_Prefab_Player1.Name + ".txt?tag=Boosts"))
		{
			Load_All_Boosts = ES2.Load<int>(Script_Prefab_Player1.Name + ".txt?tag=Boosts");
		}
		// Each stat adds both percentages to the base value, then rounds for display; e.g. Health
		// 75 with boosts 10 and 5 gives 75 + 7.5 + 3.75 = 86.25, shown as "86".
		Player1Health.text = ((Script_Prefab_Player1.Health + (Script_Prefab_Player1.Health * Boost_From_Skin) / 100) + (Script_Prefab_Player1.Health * Load_All_Boosts) / 100).ToString("0");
		Player1Stamina.text = ((Script_Prefab_Player1.Stamina + (Script_Prefab_Player1.Stamina * Boost_From_Skin) / 100) + (Script_Prefab_Player1.Stamina * Load_All_Boosts) / 100).ToString("0");
		Player1Power.text = ((Script_Prefab_Player1.Power + (Script_Prefab_Player1.Power * Boost_From_Skin) / 100) + (Script_Prefab_Player1.Power * Load_All_Boosts) / 100).ToString("0");
		Player1Defence.text = ((Script_Prefab_Player1.Defense + (Script_Prefab_Player1.Defense * Boost_From_Skin) / 100) + (Script_Prefab_Player1.Defense * Load_All_Boosts) / 100).ToString("0");
		Player1Speed.text = ((Script_Prefab_Player1.Speed + (Script_Prefab_Player1.Speed * Boost_From_Skin) / 100) + (Script_Prefab_Player1.Speed * Load_All_Boosts) / 100).ToString("0");

		// Total is the sum of the five base stats with the same two percentages applied; e.g. a
		// sum of 400 with boosts 10 and 5 gives 400 + 40 + 20 = 460.
		float Total_Strength = (Script_Prefab_Player1.Health + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Power + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Speed);
		Total_Strength = Total_Strength + (Total_Strength * Boost_From_Skin) / 100 + (Total_Strength * Load_All_Boosts) / 100;

		Player1TotalStrength.text = Total_Strength.ToString("0");

		// Copies the total to the second label.
		Player1TotalStrength2.text = Player1TotalStrength.text;
		Player1TotalStrength.text = Player1TotalStrength.text;

		Player1FlagImage.sprite = Resources.Load<Sprite>("Flags/" + Script_Prefab_Player1.CountryName);

		Script_Prefab_Player1.Weight_Classes();

		// The old clone is destroyed before the new one is made, so only one model is shown under
		// Player1GO.
		if (PreviousPlayer1GO)
		{
			Destroy(PreviousPlayer1GO);
		}

		// The body prefab comes from PrefabMeshes by Prefab_MeshName and is spawned at Player_GO's
		// world position and rotation.
		GameObject CloneL7 = Instantiate(Resources.Load("PrefabMeshes/" + Script_Prefab_Player1.Prefab_MeshName, typeof(GameObject))
			, Player_GO.transform.position, Player_GO.transform.rotation) as GameObject;
		PreviousPlayer1GO = CloneL7;

		// The clone must contain a child named "Mesh" with a SkinnedMeshRenderer, since
		// ChangeTextures uses it directly.
		Transform FIND_Mesh = CloneL7.transform.FindDeepChild("Mesh");
		SkinnedMeshRenderer FIND_Mesh_SkinnedMeshRend = FIND_Mesh.GetComponent<SkinnedMeshRenderer>();


		// Model scale is 10 at a 16:9 screen and follows the screen aspect; e.g. at 4:3 it is 10 /
		// 1.778 * 1.333 = 7.5.
		float fovLimitedValue = 16f / 9f;
		float screenAspect = (float)Screen.width / (float)Screen.height;

		ChangeTextures(FIND_Mesh_SkinnedMeshRend, Script_Prefab_Player1, CloneL7);

		CloneL7.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("PoseAnimator", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;

		CloneL7.GetComponent<Animator>().enabled = true;

		// Parented after spawning, so the clone keeps the world pose it was created with.
		CloneL7.transform.parent = Player_GO.transform;

		// Toggling active state runs Unity's disable and enable on Player_GO and its children, the
		// new clone included.
		Player_GO.SetActive(false);
		Player_GO.SetActive(true);

		// Stores the shown fighter's Name under "Player1" for other code to read.
		ObscuredPrefs.SetString("Player1", Script_Prefab_Player1.Name);

		// While the selection panel is active the model idles with root motion at parent scale
		// 1.5; otherwise it holds the portrait pose at scale 1.
		if (CareerSelectionGO.activeSelf){
			Player_GO.transform.localScale = new Vector3 (1.5f, 1.5f, 1.5f);
			CloneL7.transform.localScale = new Vector3(10f, 10f, 10f) / fovLimitedValue * screenAspect;
		} else {
			Player_GO.transform.localScale = new Vector3 (1, 1, 1);
			CloneL7.transform.localScale = new Vector3(10f, 10f, 10f) / fovLimitedValue * screenAspect;
		}

		if (CareerSelectionGO.activeSelf){
			CloneL7.GetComponent<Animator>().Play("KB_Idle_1");
			CloneL7.GetComponent<Animator>().applyRootMotion = true;
		} else {
			CloneL7.GetComponent<Animator>().Play("PoseAnimation");
			CloneL7.GetComponent<Animator>().applyRootMotion = false;

		}

		StartCoroutine(Delay());
		// Boost display is refreshed after the new fighter is set in Script_Prefab_Player1.
		RecalcBoosts.GetComponent<Boosts>().CalcAndShow_Boosts();

	}

	IEnumerator Delay(){
		yield return new WaitForSeconds (0.25f);
	}

	/// <summary>
	/// Switches the class to 0, 1 or 2; any other value leaves every flag cleared and then fails at
	/// the WeightClassImage_list index.
	/// </summary>
	public void ChangeWeightClass(int WeightClassInt)
	{
		GetComponent<CareerStageSwiping>().LightWeightBool= false;
		GetComponent<CareerStageSwiping>().MiddleWeightBool = false;
		GetComponent<CareerStageSwiping>().HeavyWeightBool = false;

		WeightClass_Counter = WeightClassInt;

		for (int i = 0; i < WeightClassImage_list.Count; i++)
		{
			WeightClassImage_list[i].color = Color.gray;
		}

		// The three branches match except for the flag set and, for heavyweight, root motion being
		// turned on 0.25 seconds later through DelayRootMotion.
		if (WeightClassInt == 0)
		{
			GetComponent<CareerStageSwiping>().LightWeightBool = true;
			BtnLeftSwipe.SetActive(true);
			BtnRightSwipe.SetActive(true);
			CareerSelectionGO.SetActive(true);
			// NEW POSITION
			Player1GO.transform.position = SelectionPos.transform.position;
			Player1GO.transform.eulerAngles = SelectionPos.transform.eulerAngles;
			Player1GO.transform.localScale = SelectionPos.transform.localScale;
			PreviousPlayer1GO.GetComponent<Animator>().applyRootMotion = true;
			PreviousPlayer1GO.GetComponent<Animator>().Play("KB_Idle_1");
			// The canvas uses the main camera in selection mode; Select_New_CareerFighter clears
			// it again.
			Canvas_GO.GetComponent<Canvas>().worldCamera = Main_CamGO.GetComponent<Camera>();
		}

		if (WeightClassInt == 1)
		{
			GetComponent<CareerStageSwiping>().MiddleWeightBool = true;
			BtnLeftSwipe.SetActive(true);
			BtnRightSwipe.SetActive(true);
			CareerSelectionGO.SetActive(true);
			// NEW POSITION
			Player1GO.transform.position = SelectionPos.transform.position;
			Player1GO.transform.eulerAngles = SelectionPos.transform.eulerAngles;
			Player1GO.transform.localScale = SelectionPos.transform.localScale;
			PreviousPlayer1GO.GetComponent<Animator>().applyRootMotion = true;
			PreviousPlayer1GO.GetComponent<Animator>().Play("KB_Idle_1");
			Canvas_GO.GetComponent<Canvas>().worldCamera = Main_CamGO.GetComponent<Camera>();
		}

		if (WeightClassInt == 2)
		{
			GetComponent<CareerStageSwiping>().HeavyWeightBool = true;
			BtnLeftSwipe.SetActive(true);
			BtnRightSwipe.SetActive(true);
			CareerSelectionGO.SetActive(true);
			// NEW POSITION
			Player1GO.transform.position = SelectionPos.transform.position;
			Player1GO.transform.eulerAngles = SelectionPos.transform.eulerAngles;
			Player1GO.transform.localScale = SelectionPos.transform.localScale;
			StartCoroutine(DelayRootMotion());
			PreviousPlayer1GO.GetComponent<Animator>().Play("KB_Idle_1");
			Canvas_GO.GetComponent<Canvas>().worldCamera = Main_CamGO.GetComponent<Camera>();
		}

		WeightClassImage_list[WeightClassInt].color = Color.white;
		// Shows the entry after Player1Counter in the new list, wrapping; e.g. counter 3 in a
		// two-entry list becomes 4, which is past the end, so index 0 is shown.
		Player1SwipeR();
	}

	public void ShowCurrentFighter()
	{
		GetComponent<CareerStageSwiping>().LightWeightBool= false;
		GetComponent<CareerStageSwiping>().MiddleWeightBool = false;
		GetComponent<CareerStageSwiping>().HeavyWeightBool = false;

		for (int i = 0; i < WeightClassImage_list.Count; i++)
		{
			WeightClassImage_list[i].color = Color.gray;
		}

		if (WeightClass_Counter == 0)
		{
			GetComponent<CareerStageSwiping>().LightWeightBool = true;
			BtnLeftSwipe.SetActive(true);
			BtnRightSwipe.SetActive(true);
			CareerSelectionGO.SetActive(true);
			// NEW POSITION
			Player1GO.transform.position = SelectionPos.transform.position;
			Player1GO.transform.eulerAngles = SelectionPos.transform.eulerAngles;
			Player1GO.transform.localScale = SelectionPos.transform.localScale;
			PreviousPlayer1GO.GetComponent<Animator>().applyRootMotion = true;
			PreviousPlayer1GO.GetComponent<Animator>().Play("KB_Idle_1");
			Canvas_GO.GetComponent<Canvas>().worldCamera = Main_CamGO.GetComponent<Camera>();
		}

		if (WeightClass_Counter == 1)
		{
			GetComponent<CareerStageSwiping>().MiddleWeightBool = true;
			BtnLeftSwipe.SetActive(true);
			BtnRightSwipe.SetActive(true);
			CareerSelectionGO.SetActive(true);
			// NEW POSITION
			Player1GO.transform.position = SelectionPos.transform.position;
			Player1GO.transform.eulerAngles = SelectionPos.transform.eulerAngles;
			Player1GO.transform.localScale = SelectionPos.transform.localScale;
			PreviousPlayer1GO.GetComponent<Animator>().applyRootMotion = true;
			PreviousPlayer1GO.GetComponent<Animator>().Play("KB_Idle_1");
			Canvas_GO.GetComponent<Canvas>().worldCamera = Main_CamGO.GetComponent<Camera>();
		}

		if (WeightClass_Counter == 2)
		{
			GetComponent<CareerStageSwiping>().HeavyWeightBool = true;
			BtnLeftSwipe.SetActive(true);
			BtnRightSwipe.SetActive(true);
			CareerSelectionGO.SetActive(true);
			// NEW POSITION
			Player1GO.transform.position = SelectionPos.transform.position;
			Player1GO.transform.eulerAngles = SelectionPos.transform.eulerAngles;
			Player1GO.transform.localScale = SelectionPos.transform.localScale;
			StartCoroutine(DelayRootMotion());
			PreviousPlayer1GO.GetComponent<Animator>().Play("KB_Idle_1");
			Canvas_GO.GetComponent<Canvas>().worldCamera = Main_CamGO.GetComponent<Camera>();
		}

		WeightClassImage_list[WeightClass_Counter].color = Color.white;
		// Stepping back one before Player1SwipeR steps forward one recreates the same fighter;
		// e.g. 2 becomes 1, then 2 again, and 0 becomes -1, then 0.
		Player1Counter--;
		Player1SwipeR();
	}

	/// <summary>
	/// Enables root motion on whichever clone is in PreviousPlayer1GO when the 0.25 seconds end.
	/// </summary>
	IEnumerator DelayRootMotion() {
		yield return new WaitForSeconds (0.25f);
		PreviousPlayer1GO.GetComponent<Animator>().applyRootMotion = true;
	}

	/// <summary>
	/// Returns the model to the portrait pose and posing animation; it does not hide
	/// CareerSelectionGO, which CreatePlayer1 checks when picking scale and animation.
	/// </summary>
	public void Select_New_CareerFighter()
	{
		Canvas_GO.GetComponent<Canvas>().worldCamera = null;
		Player1GO.transform.position = PortraitPos.transform.position;
		Player1GO.transform.eulerAngles = PortraitPos.transform.eulerAngles;
		Player1GO.transform.localScale = PortraitPos.transform.localScale;
		PreviousPlayer1GO.GetComponent<Animator>().Play("PoseAnimation");
		PreviousPlayer1GO.GetComponent<Animator>().applyRootMotion = false;
	}

	/// <summary>
	/// Steps back one fighter in the chosen class; below 0 it wraps to the last entry, e.g. 0 with
	/// three entries becomes 2.
	/// </summary>
	void Check_WeightClass_Left(int Weight_C_Counter)
	{
		switch (Weight_C_Counter)
		{
		case 0:
			Player1Counter--;
			if (Player1Counter < 0)
			{
				Player1Counter = Light_Weight_list.Count - 1;
			}
			CreatePlayer1(Light_Weight_list[Player1Counter], Player1GO);
			break;
		case 1:
			Player1Counter--;
			if (Player1Counter < 0)
			{
				Player1Counter = Middle_Weight_list.Count - 1;
			}
			CreatePlayer1(Middle_Weight_list[Player1Counter], Player1GO);
			break;
		case 2:
			Player1Counter--;
			if (Player1Counter < 0)
			{
				Player1Counter = Heavy_Weight_list.Count - 1;
			}
			CreatePlayer1(Heavy_Weight_list[Player1Counter], Player1GO);
			break;
		// Any other class value changes nothing, so Script_Prefab_Player1 keeps the previous
		// fighter.
		default:
			break;
		}
	}

	/// <summary>
	/// Steps forward one fighter; past the last entry it wraps to 0, e.g. 2 with three entries
	/// becomes 0.
	/// </summary>
	void Check_WeightClass_Right(int Weight_C_Counter)
	{
		switch (Weight_C_Counter)
		{
		case 0:
			Player1Counter++;
			if (Player1Counter > (Light_Weight_list.Count - 1))
			{
				Player1Counter = 0;
			}
			CreatePlayer1(Light_Weight_list[Player1Counter], Player1GO);
			break;
		case 1:
			Player1Counter++;
			if (Player1Counter > (Middle_Weight_list.Count - 1))
			{
				Player1Counter = 0;
			}
			CreatePlayer1(Middle_Weight_list[Player1Counter], Player1GO);
			break;
		case 2:
			Player1Counter++;
			if (Player1Counter > (Heavy_Weight_list.Count - 1))
			{
				Player1Counter = 0;
			}
			CreatePlayer1(Heavy_Weight_list[Player1Counter], Player1GO);
			break;
		default:
			break;
		}
	}

	public void Player1SwipeL()
	{
		Check_WeightClass_Left(WeightClass_Counter);
		// Saves the name of the fighter just created so LoadNewFighter shows it next time.
		ObscuredPrefs.SetString("Current_Career_Fighter", Script_Prefab_Player1.Name);

		RecalcBoosts.GetComponent<Boosts>().CalcAndShow_Boosts();
		GetComponent<CareerStageSwiping>().Load_On_Start();
	}

	/// <summary>
	/// Unlike the left swipe, this refreshes boosts before saving the name and then checks for
	/// saved career progress.
	/// </summary>
	public void Player1SwipeR()
	{
		Check_WeightClass_Right(WeightClass_Counter);
		RecalcBoosts.GetComponent<Boosts>().CalcAndShow_Boosts();

		ObscuredPrefs.SetString("Current_Career_Fighter", Script_Prefab_Player1.Name);
		string Current_Career_Fighter = ObscuredPrefs.GetString("Current_Career_Fighter");
		// With a stage-0 opponent record for this fighter the stages refresh in place; without
		// one, the scene named Career is loaded instead.
		if (ES2.Exists(Current_Career_Fighter + "Career.txt?tag=Career_Opponent_Stage0"))
		{
			GetComponent<CareerStageSwiping>().Load_On_Start();
		} else {
			SceneManager.LoadScene("Career");
		}

	}

	/// <summary>
	/// Copies one saved fighter's fields from ES2, each stored under a tag in Player_SaveFileName +
	/// ".txt", onto PrefabGO's FighterStats.
	/// </summary>
	void Load_Saved_PlayerStats_To_GO(GameObject PrefabGO, string Player_SaveFileName)
	{
		FighterStats fs = PrefabGO.GetComponent<FighterStats>();

		fs.Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Name");
		fs.ShownName = ES2.Load<string>(Player_SaveFileName + ".txt?tag=ShownName");
		fs.Skin_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Skin_Name");
		fs.Surname = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Surname");
		fs.CountryName = ES2.Load<string>(Player_SaveFileName + ".txt?tag=CountryName");
		fs.Prefab_MeshName = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Prefab_MeshName");
		fs.PantsBool = ES2.Load<bool>(Player_SaveFileName + ".txt?tag=PantsBool");
		fs.Shorts_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Shorts_Name");

		// The loaded PantsBool is replaced: a non-empty shorts name means no pants, an empty one
		// means pants.
		if (fs.Shorts_Name != string.Empty) {
			fs.PantsBool = false;
		} else {
			fs.PantsBool = true;
		}

		fs.Gloves_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Gloves_Name");
		// Hair colour is stored as an int and cast to the FighterStats.HairColor enum.
		int IntColor = ES2.Load<int>(Player_SaveFileName + ".txt?tag=ColorEnum");
		fs.haircolor = (FighterStats.HairColor)IntColor;

		fs.NormalMap_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=NormalMap_Name");
		fs.SpecularMap_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=SpecularMap_Name");
		fs.Tattoo_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Tattoo_Name");
		fs.Hair_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Hair_Name");
		fs.Beard_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Beard_Name");
		fs.Height = ES2.Load<int>(Player_SaveFileName + ".txt?tag=Height");
		fs.Fat = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Fat");
		fs.Muscle = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Muscle");
		fs.Health = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Health");
		fs.Power = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Power");
		fs.Speed = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Speed");
		fs.Stamina = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Stamina");
		fs.Defense = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Defense");
		fs.IdleFloat = ES2.Load<float>(Player_SaveFileName + ".txt?tag=IdleFloat");
		// Weight class and fighting style are loaded as stored strings.
		fs.WeightClassString = ES2.Load<string>(Player_SaveFileName + ".txt?tag=weightclass");
		fs.FightinStyle_String = ES2.Load<string>(Player_SaveFileName + ".txt?tag=fightingStyle");
		// Both flags are set to true on every fighter loaded this way.
		fs.QuickFight = true;
		fs.YourFighter = true;

	}

}
