/*
 * Runs a fighter selection screen by keeping an index into one of three weight-class prefab lists,
 * chosen by WeightClass_Counter. Each swipe moves that index with wraparound, and CreatePlayer1
 * then builds the chosen fighter. CreatePlayer1 fills the stat texts with the saved permanent
 * boost percentage applied, replaces the previously spawned model with a new instance of the
 * fighter's mesh prefab, and dresses it through ChangeTextures. Every public swipe ends by asking
 * the Boosts component on RecalcBoosts to recalculate, so boost display follows the fighter just
 * built. Player1Counter and WeightClass_Counter are shared state that every swipe reads and
 * changes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
public class CareerSelection : MonoBehaviour {

	public GameObject Player1GO;
	public Text Player1Name;
	public Text Player1SurName;
	public Text CareerStage;

	public Text Player1Power;
	public Text Player1Health;
	public Text Player1Speed;
	public Text Player1Stamina;
	public Text Player1Defence;
	public Text Player1TotalStrength;
	public Text Player1Country;
	public Text Player1Style;
	
	public UnityEngine.UI.Image Player1WeightClassImage;
	public UnityEngine.UI.Image Player1FlagImage;
	
	public FighterStats Script_Prefab_Player1;
	
	public List<GameObject> AllFighters = new List<GameObject>();
	public List<GameObject> Light_Weight_list = new List<GameObject>();
	public List<GameObject> Middle_Weight_list = new List<GameObject>();
	public List<GameObject> Heavy_Weight_list = new List<GameObject>();

	/// <summary>
	/// Index into whichever weight-class list WeightClass_Counter selects; it is not reset when the
	/// class changes.
	/// </summary>
	public int Player1Counter;
	/// <summary>
	/// The model spawned by the last CreatePlayer1 call, kept so the next call can destroy it and
	/// only one model is shown.
	/// </summary>
	public GameObject PreviousPlayer1GO;
	public GameObject RecalcBoosts;
	/// <summary>
	/// Selects the list: 0 light, 1 middle, 2 heavy; the weight-class swipes keep it in 0..2.
	/// </summary>
	private int WeightClass_Counter;
	public UnityEngine.UI.Image Player1_WeightClassImage;
	static Dictionary<string,int> kv;
	// Use this for initialization
	void Start () {
		// Left then right returns Player1Counter to its starting index when that index is valid:
		// from 0, left wraps to Count-1, then right passes Count-1 and wraps back to 0, building
		// that fighter.
		Player1SwipeL();
		Player1SwipeR();
	}

	void CheckGameMode(string GameModeString)
	{

		// Challenge modes skip the lists and build the fighter whose name is stored under the Name
		// tag of that mode's ES2 file, loaded from Resources/Fighters.
		switch (GameModeString) 
		{
		case "QuickFight":
			// With the left-right pair, this shows index 8 when the list has at least nine
			// entries; with fewer, the right swipe wraps to 0.
			Player1Counter = 8;
			Player1SwipeL();
			Player1SwipeR();
			break;
		case "Career":
			Player1SwipeL();
			break;
		case "LW_Challenge":
			GameObject Player1LW = Resources.Load ("Fighters/" + ES2.Load<string>("MY_Challange_Lightweight.txt?tag=Name")) as GameObject;
			CreatePlayer1(Player1LW, Player1GO);
			RecalcBoosts.GetComponent<Boosts>().CalcAndShow_Boosts();
			GameObject Player2LW = Resources.Load ("Fighters/" + ES2.Load<string>("MY_Challange_Lightweight.txt?tag=MyOpponent")) as GameObject;
			break;
		case "MW_Challenge":
			GameObject Player1MW = Resources.Load ("Fighters/" + ES2.Load<string>("MY_Challange_Middleweight.txt?tag=Name")) as GameObject;
			CreatePlayer1(Player1MW, Player1GO);
			RecalcBoosts.GetComponent<Boosts>().CalcAndShow_Boosts();
			break;
		case "HW_Challenge":
			GameObject Player1HW = Resources.Load ("Fighters/" + ES2.Load<string>("MY_Challange_Heavyweight.txt?tag=Name")) as GameObject;
			CreatePlayer1(Player1HW, Player1GO);
			RecalcBoosts.GetComponent<Boosts>().CalcAndShow_Boosts();
			break;
		case "Rumble_Challenge":
			GameObject Player1RB = Resources.Load ("Fighters/" + ES2.Load<string>("MY_Challange_Rumble.txt?tag=Name")) as GameObject;
			CreatePlayer1(Player1RB, Player1GO);
			RecalcBoosts.GetComponent<Boosts>().CalcAndShow_Boosts();
			break;
		}

	}
	void ChangeTextures(SkinnedMeshRenderer PlayerMesh, FighterStats Playerer_Script, GameObject PlayerGO)
	{
		// Material 0 carries the body maps, each loaded from a Resources folder named after the
		// map type.
		PlayerMesh.materials[0].SetTexture("_DiffuseBase", Resources.Load("Skins/" + Playerer_Script.Skin_Name) as Texture);
		PlayerMesh.materials[0].SetTexture("_NormalMap", Resources.Load("Normalmap/" + Playerer_Script.NormalMap_Name) as Texture);
		PlayerMesh.materials[0].SetTexture("_Spec", Resources.Load("SpecularMap/" + Playerer_Script.SpecularMap_Name) as Texture);
		// A tattoo overlay is applied only when a name is set; otherwise the material's existing
		// overlay is left alone.
		if(Playerer_Script.Tattoo_Name !=string.Empty)
		{
			PlayerMesh.materials[0].SetTexture("_Overlay_copy", Resources.Load("Tattoos/"+Playerer_Script.Tattoo_Name) as Texture);
		}
		
		// Blend shapes 2 and 3 take the fat and muscle values only on the two base body meshes.
		if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants")
		{
		
			PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(2, Playerer_Script.Fat);
			PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(3, Playerer_Script.Muscle);
		}
		// Gloves, hair, beard and shorts are handled only for base meshes or an empty mesh name.
		if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == string.Empty || Playerer_Script.Prefab_MeshName == "BasePants")
		{
			PlayerMesh.materials[1].mainTexture = Resources.Load("Gloves/" + Playerer_Script.Gloves_Name) as Texture;
	
	
			Transform Pl1Head = PlayerGO.transform.FindDeepChild("Bip001 Head");
			// Hair and beard are children of the head bone, matched by exact name; matching
			// children are activated and tinted with the fighter's hair colour.
			foreach (Transform obj in Pl1Head)
			{
		
				if(obj.name == Playerer_Script.Hair_Name)
				{
					obj.gameObject.SetActive(true);
					Playerer_Script.HairColorSwitch();
					Playerer_Script.ColorSwitchFunc();
					obj.gameObject.GetComponent<MeshRenderer>().material.color = Playerer_Script.HairColorSetup;
				}
		
		
		
		
			}
			foreach (Transform obj in Pl1Head)
			{
		
				if(obj.name == Playerer_Script.Beard_Name)
				{
					obj.gameObject.SetActive(true);
					Playerer_Script.HairColorSwitch();
					Playerer_Script.ColorSwitchFunc();
					if(obj.gameObject.GetComponent<MeshRenderer>())
					obj.gameObject.GetComponent<MeshRenderer>().material.color = Playerer_Script.HairColorSetup;
					// A beard may use a skinned or a plain renderer, so each is checked; only the
					// two named skinned beards follow the fat value through blend shape 1.
					if(obj.gameObject.GetComponent<SkinnedMeshRenderer>())
					{
						obj.gameObject.GetComponent<SkinnedMeshRenderer>().material.color = Playerer_Script.HairColorSetup;
						if(obj.gameObject.name == "Beard Wood" || obj.gameObject.name == "BeardGar")
							obj.gameObject.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(1, Playerer_Script.Fat);
					}
				}
			}
			// A fighter with pants and a named shorts texture has the Shorts child removed, except
			// on the mesh that already includes pants.
			if(Playerer_Script.PantsBool && Playerer_Script.Shorts_Name != string.Empty && Playerer_Script.Prefab_MeshName != "BasePants")
			{
				Transform Pl1Shorts = PlayerGO.transform.FindDeepChild("Shorts");
				Destroy(Pl1Shorts.gameObject);
		
			}
			// Without pants, the shorts texture comes from Shorts/ for a skinned renderer and from
			// Clothes/ for a plain one.
			if(!Playerer_Script.PantsBool && Playerer_Script.Shorts_Name != string.Empty)
			{
				Transform Pl1Shorts = PlayerGO.transform.FindDeepChild("Shorts");
				if(Pl1Shorts.GetComponent<SkinnedMeshRenderer>())
					Pl1Shorts.GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture = Resources.Load("Shorts/" + Playerer_Script.Shorts_Name) as Texture;
				if(Pl1Shorts.GetComponent<MeshRenderer>())
					Pl1Shorts.GetComponent<MeshRenderer>().materials[0].mainTexture = Resources.Load("Clothes/" + Playerer_Script.Shorts_Name) as Texture;
				if (Playerer_Script.Prefab_MeshName == "Base"|| Playerer_Script.Prefab_MeshName == "BasePants")
				{
			
					Pl1Shorts.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, Playerer_Script.Fat);
					Pl1Shorts.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(1, Playerer_Script.Muscle);
				}
		
		
			}
			PlayerMesh.materials[0].mainTexture = Resources.Load("Gloves/" + Playerer_Script.Gloves_Name) as Texture;
		
		}
	}
	
	void CreatePlayer1(GameObject List_Player, GameObject Player_GO)
	{
	
		Script_Prefab_Player1 =  List_Player.GetComponent<FighterStats>();

		// The model root scales linearly with the fighter's Height field.
		float scale = 0.16438356f * Script_Prefab_Player1.Height;
		Player_GO.transform.localScale = new Vector3(scale, scale,scale);

		// Bst is a percentage. Each stat is shown as stat + stat*Bst/100, for example Health 80
		// with Bst 10 shows 88, and a Bst of 0 leaves stats unchanged.
		int Bst = ObscuredPrefs.GetInt("PermanentBoost" + Script_Prefab_Player1.Name);
		
		Player1Health.text = ((Script_Prefab_Player1.Health+Script_Prefab_Player1.Health*Bst/100f)).ToString("0");
		Player1Stamina.text = ((Script_Prefab_Player1.Stamina+Script_Prefab_Player1.Stamina*Bst/100f)).ToString("0");
		Player1Power.text = ((Script_Prefab_Player1.Power+Script_Prefab_Player1.Power*Bst/100f)).ToString("0");
		Player1Defence.text = ((Script_Prefab_Player1.Defense+Script_Prefab_Player1.Defense*Bst/100f)).ToString("0");
		Player1Speed.text = ((Script_Prefab_Player1.Speed+Script_Prefab_Player1.Speed*Bst/100f)).ToString("0");
		// Total strength sums the five base stats and then applies the same percentage, for
		// example a sum of 400 with Bst 10 shows 440.
		float TS = Script_Prefab_Player1.Health + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Power + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Speed;
		TS+= TS*Bst/100f;
		Player1TotalStrength.text = TS.ToString("0");
		Player1Country.text = Script_Prefab_Player1.CountryName;
		// The style string is read right after this call, so the call has to stay before it; the
		// same holds for Weight_Classes and WeightClassString below.
		Script_Prefab_Player1.Fighting_Style();
		Player1Style.text = Script_Prefab_Player1.FightinStyle_String;
		if(Player1Name)
			Player1Name.text = Script_Prefab_Player1.ShownName;
		if(Player1SurName)
			Player1SurName.text = Script_Prefab_Player1.Surname;
		Player1FlagImage.sprite = Resources.Load<Sprite>("Flags/" + Script_Prefab_Player1.CountryName);
		// A fighter with no saved career stage is shown at stage 1.
		if(ES2.Exists(Script_Prefab_Player1.Name+"Career.txt?tag=CareerStage"))
		CareerStage.text = ES2.Load<int>(Script_Prefab_Player1.Name+"Career.txt?tag=CareerStage").ToString(string.Empty);
		else CareerStage.text = "1";
		Script_Prefab_Player1.Weight_Classes();
		
		Player1WeightClassImage.sprite = Resources.Load<Sprite>("Weights/" + Script_Prefab_Player1.WeightClassString);
		Player1_WeightClassImage.sprite = Player1WeightClassImage.sprite;
	
		// The previous model is destroyed before the new one is created, so only the newest model
		// is kept in PreviousPlayer1GO.
		if(PreviousPlayer1GO)
		Destroy(PreviousPlayer1GO);
		

		GameObject fighter = Instantiate(
			Resources.Load("PrefabMeshes/"+Script_Prefab_Player1.Prefab_MeshName, 
			               typeof(GameObject)), Player_GO.transform.position,
			Player_GO.transform.rotation) as GameObject;
		PreviousPlayer1GO = fighter;
		
		Transform Pl1 = fighter.transform.FindDeepChild("Mesh");
		
		float aspectRatio = 16.0f/9.0f;
		
		float currentAspectRatio = (float)Screen.width/(float)Screen.height;
		
		// The model scale of 30 at 16:9 is scaled by the real aspect ratio; a 4:3 screen gives 30
		// * 0.75 = 22.5.
		fighter.transform.localScale = new Vector3(30,30,30) /aspectRatio*currentAspectRatio;
		
		
		ChangeTextures(Pl1.GetComponent<SkinnedMeshRenderer>(), Script_Prefab_Player1, fighter);

		fighter.GetComponent<Animator>().runtimeAnimatorController =  Resources.Load( "SelectionAnimP1",  typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
		fighter.GetComponent<Animator>().enabled = true;
		// The model is parented first so that Rebind and the off/on toggle make the holder's
		// Animator pick up the new hierarchy.
		fighter.transform.SetParent(Player_GO.transform);
		Player_GO.GetComponent<Animator>().Rebind();
		Player_GO.SetActive(false);
		Player_GO.SetActive(true);
		// The selected fighter's name is saved under the Player1 key for later reads.
		ObscuredPrefs.SetString("Player1", Script_Prefab_Player1.Name);
	}

	public void SwipeL_WeightClass_player1()//лево правый свайп
	{
		// Wraps 0 to 2, then moves one fighter right inside the new class's list.
		WeightClass_Counter-- ;
		
		if (WeightClass_Counter< 0)
		{
			WeightClass_Counter = 2;
			
		}
		
		// Player1Counter carries over from the old list. If index+1 is past the new list's end,
		// the selection wraps to 0; for example, index 5 moving to a three-entry list becomes 0.
		Player1SwipeR();
		

	}
	public void SwipeR_WeightClass_player1()
	{
		
		WeightClass_Counter++;
		if (WeightClass_Counter> 2)
		{
			WeightClass_Counter = 0;
			
		}
		
		Player1SwipeR();
		
	}
	
	
	//SwipeL_player свапы для выбора игрока
	void Check_WeightClass_Left( int Weight_C_Counter)
	{
		switch (Weight_C_Counter) 
		{
		case 0:
			Player1Counter--;
			
			// Stepping below 0 wraps to the list's last entry.
			if (Player1Counter < 0)
			{
				Player1Counter = Light_Weight_list.Count-1;				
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
		}
	}
	
	void Check_WeightClass_Right( int Weight_C_Counter)
	{
		switch (Weight_C_Counter) 
		{
		case 0:
			Player1Counter++;
			
			// Stepping past the last entry wraps to 0.
			if (Player1Counter > Light_Weight_list.Count-1)
			{
				Player1Counter = 0;				
			}
			CreatePlayer1(Light_Weight_list[Player1Counter], Player1GO);
			break;
		case 1:
			Player1Counter++;
			
			if (Player1Counter > Middle_Weight_list.Count-1)
			{
				Player1Counter = 0;			}
			
			CreatePlayer1(Middle_Weight_list[Player1Counter], Player1GO);
			break;
		case 2:
			Player1Counter++;

			if (Player1Counter > Heavy_Weight_list.Count-1)
			{
				Player1Counter = 0;				
			}
			CreatePlayer1(Heavy_Weight_list[Player1Counter], Player1GO);
			break;
		}
	}
	public void Player1SwipeL()
	{
		Check_WeightClass_Left(WeightClass_Counter);
		// Boosts are recalculated after the fighter is rebuilt, so they reflect the new selection.
		RecalcBoosts.GetComponent<Boosts>().CalcAndShow_Boosts();
		
	}
	public void Player1SwipeR()
	{
		Check_WeightClass_Right(WeightClass_Counter);
		RecalcBoosts.GetComponent<Boosts>().CalcAndShow_Boosts();
		
	}
	
}
