/*
 * Plays a frame-by-frame reward animation on a UI Image and grants the player gold, boosts and
 * ability points, plus in career mode any fighter unlocked at the current stage. Start works out
 * the amounts, either from stage tables or at random, and may unlock and save a fighter. It then
 * loads the frames and resets the playback state. Update steps through the frames and reveals each
 * reward at fixed frame indices. CollectItems adds the amounts to the stored totals and hides the
 * object. It relies on the amounts Start left in Gold_Int, Boost_Int and AbillityesInt.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class Unboxing : MonoBehaviour
{
	public List<Texture> BlizzardTexture = new List<Texture> ();
	/// <summary>
	/// Index of the next frame in Sprite_List that Update will show; BlizzardFunc resets it to 0.
	/// </summary>
	private int CounterInt = 0;
	public bool Used_Sprite_Bool;
	/// <summary>
	/// Seconds gathered since the last frame change; it is reset to 0 after each step rather than
	/// reduced.
	/// </summary>
	private float Timer = 0;
	public string SequenceFolder;
	public List<Sprite> Sprite_List = new List<Sprite>();
	/// <summary>
	/// When true, playback restarts from frame 0 after the last frame instead of ending.
	/// </summary>
	public bool LoopBool = false;
	/// <summary>
	/// Keeps the object active after a non-looping playback ends.
	/// </summary>
	public bool Do_Not_Disable_It = false;
	public GameObject Text_1;
	public GameObject Text_2;
	public GameObject Text_3;
	public GameObject ShowFighter;
	public GameObject MY_Career_Fighter_Portrait;
	public GameObject Main_CamGO;
	public GameObject Canvas_GO;
	/// <summary>
	/// The last fighter Start unlocked, if any.
	/// </summary>
	private GameObject TO_Get_Fighter;
	/// <summary>
	/// Set when Start unlocks a fighter; at frame 44, Update then shows the fighter instead of the
	/// third reward.
	/// </summary>
	private bool Get_Fighter_Bool = false;

	/// <summary>
	/// Reward amounts shown in Text_3, Text_2 and Text_1 and added to the stored totals by
	/// CollectItems.
	/// </summary>
	public int Boost_Int = 0;
	public int AbillityesInt = 0;
	public int Gold_Int = 0;

	public GameObject GlobalBoost;
	public GameObject GlobalGold;
	public GameObject GlobalAbillityPoints;
	public Career Career_scrpt;
	/// <summary>
	/// Per-tier reward tables that Start fills. Entry n covers career stages 5n-4 to 5n, so entry 0
	/// is never picked for stages of 1 or more.
	/// </summary>
	public List<int> Boost = new List<int>();
	public List<int> Gold = new List<int>();
	public List<GameObject> ALL_TO_Unlock_Fighters = new List<GameObject>();
	public List<int> AbillityPoints = new List<int>();
	public GameObject Show_Object1;
	public GameObject Show_Object2;
	public GameObject Show_Object3;
	/// <summary>
	/// True selects random rewards with no fighter unlock; false selects the career tables and the
	/// unlock check.
	/// </summary>
	public bool UnboxingRewardSystemBool;
	public CareerStageSwiping Career_Script;
	public bool SequenceOnStart;
	public AudioClip LightningBoltSound;
	/// <summary>
	/// Writes every stat of a fighter as separate tags in the ES2 file Fighter_File_Name + ".txt".
	/// Derived fields are recalculated by their method before they are read, so the saved strings
	/// match the current stats.
	/// </summary>
	private void Save_Custom_SaveFile(FighterStats Fighter_stats, string Fighter_File_Name)
	{
		ES2.Save(Fighter_stats.Name, Fighter_File_Name + ".txt?tag=" + "Name");
		ES2.Save(Fighter_stats.ShownName, Fighter_File_Name + ".txt?tag=" + "ShownName");
		ES2.Save(Fighter_stats.Skin_Name, Fighter_File_Name + ".txt?tag=" + "Skin_Name");
		ES2.Save(Fighter_stats.Surname, Fighter_File_Name + ".txt?tag=" + "Surname");
		ES2.Save(Fighter_stats.CountryName, Fighter_File_Name + ".txt?tag=" + "CountryName");
		ES2.Save(Fighter_stats.Prefab_MeshName, Fighter_File_Name + ".txt?tag=" + "Prefab_MeshName");
		ES2.Save(Fighter_stats.PantsBool, Fighter_File_Name + ".txt?tag=" + "PantsBool");
		ES2.Save(Fighter_stats.Shorts_Name, Fighter_File_Name + ".txt?tag=" + "Shorts_Name");
		ES2.Save(Fighter_stats.Gloves_Name, Fighter_File_Name + ".txt?tag=" + "Gloves_Name");
		// ColorSwitchInt is set by this call and is saved under both the ColorEnum and
		// ColorEnum_Beard tags.
		Fighter_stats.HairColorSwitch();
		int HairNumber = Fighter_stats.ColorSwitchInt;
		ES2.Save(HairNumber, Fighter_File_Name + ".txt?tag=" + "ColorEnum");
		int Hair_Number = Fighter_stats.ColorSwitchInt;
		ES2.Save(Hair_Number, Fighter_File_Name + ".txt?tag=" + "ColorEnum_Beard");
		ES2.Save(Fighter_stats.NormalMap_Name, Fighter_File_Name + ".txt?tag=" + "NormalMap_Name");
		ES2.Save(Fighter_stats.SpecularMap_Name, Fighter_File_Name + ".txt?tag=" + "SpecularMap_Name");
		ES2.Save(Fighter_stats.Tattoo_Name, Fighter_File_Name + ".txt?tag=" + "Tattoo_Name");
		ES2.Save(Fighter_stats.Hair_Name, Fighter_File_Name + ".txt?tag=" + "Hair_Name");
		ES2.Save(Fighter_stats.Beard_Name, Fighter_File_Name + ".txt?tag=" + "Beard_Name");
		ES2.Save(Fighter_stats.Height, Fighter_File_Name + ".txt?tag=" + "Height");
		ES2.Save(Fighter_stats.Fat, Fighter_File_Name + ".txt?tag=" + "Fat");
		ES2.Save(Fighter_stats.Muscle, Fighter_File_Name + ".txt?tag=" + "Muscle");
		ES2.Save(Fighter_stats.Afrof, Fighter_File_Name + ".txt?tag=" + "Afro");
		ES2.Save(Fighter_stats.Chinesef, Fighter_File_Name + ".txt?tag=" + "Chinese");
		// The five combat stats are stored at one tenth of their current value. For example, a
		// Health of 80 is saved as 8.
		ES2.Save(Fighter_stats.Health / 10f, Fighter_File_Name + ".txt?tag=" + "Health");
		ES2.Save(Fighter_stats.Power / 10f, Fighter_File_Name + ".txt?tag=" + "Power");
		ES2.Save(Fighter_stats.Speed / 10f, Fighter_File_Name + ".txt?tag=" + "Speed");
		ES2.Save(Fighter_stats.Stamina / 10f, Fighter_File_Name + ".txt?tag=" + "Stamina");
		ES2.Save(Fighter_stats.Defense / 10f, Fighter_File_Name + ".txt?tag=" + "Defense");
		ES2.Save(Fighter_stats.IdleFloat, Fighter_File_Name + ".txt?tag=" + "IdleFloat");
		Fighter_stats.Weight_Classes();
		ES2.Save(Fighter_stats.WeightClassString, Fighter_File_Name + ".txt?tag=" + "weightclass");
		Fighter_stats.Fighting_Style();
		ES2.Save(Fighter_stats.FightinStyle_String, Fighter_File_Name + ".txt?tag=" + "fightingStyle");
		// The fighting style enum is stored both as a string and as its integer value.
		int FighterStyle = (int)Fighter_stats.fightingStyle;
		ES2.Save(FighterStyle, Fighter_File_Name + ".txt?tag=" + "fightingStyleInt");
		ES2.Save(Fighter_stats.haircolor, Fighter_File_Name + ".txt?tag=" + "haircolor");
	}

	void Start()

	{

		// Career mode: unlock fighters, build the tier tables and pick this stage's rewards.
		if (!UnboxingRewardSystemBool)
		{
			Canvas_GO.GetComponent<Canvas>().worldCamera = Main_CamGO.GetComponent<Camera>();
			MY_Career_Fighter_Portrait.SetActive(false);

			for (int CurrentLoop = 0; CurrentLoop < ALL_TO_Unlock_Fighters.Count; CurrentLoop++)

			{

				// A fighter qualifies only when its unlock weight class equals the player's weight
				// class string and its unlock stage equals the current stage exactly.
				if (ALL_TO_Unlock_Fighters[CurrentLoop].GetComponent<FighterStats>().WeightClass_To_Unlock == Career_scrpt.Script_Prefab_Player1.WeightClassString && ALL_TO_Unlock_Fighters[CurrentLoop].GetComponent<FighterStats>().Stage_OF_Unlocking == Career_Script.CurrentStageCounter)
				{

					// The ALL_MY_FIGHTERS entry keyed by name marks a fighter as owned, so
					// replaying a stage does not unlock it again. If several fighters qualify,
					// each is saved, and TO_Get_Fighter ends as the last one.
					if (ES2.Exists("ALL_MY_FIGHTERS.txt?tag=" + ALL_TO_Unlock_Fighters[CurrentLoop].GetComponent<FighterStats>().Name) == false)
					{
						Get_Fighter_Bool = true;
						GetComponent<Show_PrefabFighterVisual>().ShowFighter(ALL_TO_Unlock_Fighters[CurrentLoop].GetComponent<FighterStats>());
						TO_Get_Fighter = ALL_TO_Unlock_Fighters[CurrentLoop];
						ES2.Save(ALL_TO_Unlock_Fighters[CurrentLoop].GetComponent<FighterStats>().Name, "ALL_MY_FIGHTERS.txt?tag=" + ALL_TO_Unlock_Fighters[CurrentLoop].GetComponent<FighterStats>().Name);
						// This runs before the division below, so the file holds one tenth of the
						// original stats, and that matches the in-memory values after the
						// division.
						Save_Custom_SaveFile(ALL_TO_Unlock_Fighters[CurrentLoop].GetComponent<FighterStats>(), ALL_TO_Unlock_Fighters[CurrentLoop].GetComponent<FighterStats>().Name);

						ALL_TO_Unlock_Fighters[CurrentLoop].GetComponent<FighterStats>().Weight_Classes();
						string Tempweightclass = ALL_TO_Unlock_Fighters[CurrentLoop].GetComponent<FighterStats>().WeightClassString;
						// The fighter joins the matching career list with its five stats scaled
						// down by 10. Any other weight class string saves the fighter but adds it
						// to no list.
						if (Tempweightclass == "Lightweight")
						{
							Career_scrpt.Light_Weight_list.Add(ALL_TO_Unlock_Fighters[CurrentLoop]);

							Career_scrpt.Light_Weight_list[Career_scrpt.Light_Weight_list.Count - 1].GetComponent<FighterStats>().Health = Career_scrpt.Light_Weight_list[Career_scrpt.Light_Weight_list.Count - 1].GetComponent<FighterStats>().Health / 10f;
							Career_scrpt.Light_Weight_list[Career_scrpt.Light_Weight_list.Count - 1].GetComponent<FighterStats>().Power = Career_scrpt.Light_Weight_list[Career_scrpt.Light_Weight_list.Count - 1].GetComponent<FighterStats>().Power / 10f;
							Career_scrpt.Light_Weight_list[Career_scrpt.Light_Weight_list.Count - 1].GetComponent<FighterStats>().Speed = Career_scrpt.Light_Weight_list[Career_scrpt.Light_Weight_list.Count - 1].GetComponent<FighterStats>().Speed / 10f;
							Career_scrpt.Light_Weight_list[Career_scrpt.Light_Weight_list.Count - 1].GetComponent<FighterStats>().Stamina = Career_scrpt.Light_Weight_list[Career_scrpt.Light_Weight_list.Count - 1].GetComponent<FighterStats>().Stamina / 10f;
							Career_scrpt.Light_Weight_list[Career_scrpt.Light_Weight_list.Count - 1].GetComponent<FighterStats>().Defense = Career_scrpt.Light_Weight_list[Career_scrpt.Light_Weight_list.Count - 1].GetComponent<FighterStats>().Defense / 10f;

						}
						if (Tempweightclass == "Middleweight")
						{
							Career_scrpt.Middle_Weight_list.Add(ALL_TO_Unlock_Fighters[CurrentLoop]);
							Career_scrpt.Middle_Weight_list[Career_scrpt.Middle_Weight_list.Count - 1].GetComponent<FighterStats>().Health = Career_scrpt.Middle_Weight_list[Career_scrpt.Middle_Weight_list.Count - 1].GetComponent<FighterStats>().Health / 10f;
							Career_scrpt.Middle_Weight_list[Career_scrpt.Middle_Weight_list.Count - 1].GetComponent<FighterStats>().Power = Career_scrpt.Middle_Weight_list[Career_scrpt.Middle_Weight_list.Count - 1].GetComponent<FighterStats>().Power / 10f;
							Career_scrpt.Middle_Weight_list[Career_scrpt.Middle_Weight_list.Count - 1].GetComponent<FighterStats>().Speed = Career_scrpt.Middle_Weight_list[Career_scrpt.Middle_Weight_list.Count - 1].GetComponent<FighterStats>().Speed / 10f;
							Career_scrpt.Middle_Weight_list[Career_scrpt.Middle_Weight_list.Count - 1].GetComponent<FighterStats>().Stamina = Career_scrpt.Middle_Weight_list[Career_scrpt.Middle_Weight_list.Count - 1].GetComponent<FighterStats>().Stamina / 10f;
							Career_scrpt.Middle_Weight_list[Career_scrpt.Middle_Weight_list.Count - 1].GetComponent<FighterStats>().Defense = Career_scrpt.Middle_Weight_list[Career_scrpt.Middle_Weight_list.Count - 1].GetComponent<FighterStats>().Defense / 10f;
						}
						if (Tempweightclass == "Heavyweight")
						{
							Career_scrpt.Heavy_Weight_list.Add(ALL_TO_Unlock_Fighters[CurrentLoop]);
							Career_scrpt.Heavy_Weight_list[Career_scrpt.Heavy_Weight_list.Count - 1].GetComponent<FighterStats>().Health = Career_scrpt.Heavy_Weight_list[Career_scrpt.Heavy_Weight_list.Count - 1].GetComponent<FighterStats>().Health / 10f;
							Career_scrpt.Heavy_Weight_list[Career_scrpt.Heavy_Weight_list.Count - 1].GetComponent<FighterStats>().Power = Career_scrpt.Heavy_Weight_list[Career_scrpt.Heavy_Weight_list.Count - 1].GetComponent<FighterStats>().Power / 10f;
							Career_scrpt.Heavy_Weight_list[Career_scrpt.Heavy_Weight_list.Count - 1].GetComponent<FighterStats>().Speed = Career_scrpt.Heavy_Weight_list[Career_scrpt.Heavy_Weight_list.Count - 1].GetComponent<FighterStats>().Speed / 10f;
							Career_scrpt.Heavy_Weight_list[Career_scrpt.Heavy_Weight_list.Count - 1].GetComponent<FighterStats>().Stamina = Career_scrpt.Heavy_Weight_list[Career_scrpt.Heavy_Weight_list.Count - 1].GetComponent<FighterStats>().Stamina / 10f;
							Career_scrpt.Heavy_Weight_list[Career_scrpt.Heavy_Weight_list.Count - 1].GetComponent<FighterStats>().Defense = Career_scrpt.Heavy_Weight_list[Career_scrpt.Heavy_Weight_list.Count - 1].GetComponent<FighterStats>().Defense / 10f;
						}

					}
				}
			}

			// Builds MaxStages/5 + 1 entries. With MaxStages 30 that is 7 entries, indices 0 to 6.
			// Gold[CurrentLoop-1] refers to the previous iteration's entry only when Gold starts
			// empty.
			for (int CurrentLoop = 0; CurrentLoop < Career_Script.MaxStages / 5 + 1; CurrentLoop++)
			{

				if(CurrentLoop != 0)
				{
				// Boost per tier: 5 below index 5, 10 for 5 to 14, 15 for 15 to 19, and 20 from 20
				// on.
				if(CurrentLoop<5)
				{
				Boost.Add(5);
				}
				if(CurrentLoop>= 5 && CurrentLoop<15)
				{
				Boost.Add(10);
				}
				if(CurrentLoop>=15 && CurrentLoop<20)
				{
				Boost.Add(15);
				}
				if(CurrentLoop>=20)
				{
				Boost.Add(20);
				}


				// Gold rises by 25 per tier: 100, 125, 150 and so on. Index 20 is fixed at 2000,
				// indices above 20 at 1000, and index 26 at 3000.
				int TempGold = Gold[CurrentLoop-1] + 25;
				if(CurrentLoop == 20)
				{
					TempGold = 2000;
				}
				if(CurrentLoop > 20)
				{
					TempGold = 1000;
				}

				if(CurrentLoop == 26)
				{
					TempGold = 3000;
				}
				Gold.Add(TempGold);
				int TempAbillity = 100;
				AbillityPoints.Add(TempAbillity);
				}else
				{
				// Tier 0 seeds the gold progression with 100.
				Boost.Add(5);
				Gold.Add(100);
				int TempAbillity = 100;
				AbillityPoints.Add(TempAbillity);
				}

			}
			// Stage-to-tier mapping: stages 1 to 5 give (0..4)/5+1 = 1, and stage 6 gives 2. Stage
			// 0 also gives 1, because C# integer division truncates -1/5 to 0.
			AbillityesInt = AbillityPoints[(Career_Script.CurrentStageCounter-1 )/ 5 +1];
			Gold_Int = Gold[(Career_Script.CurrentStageCounter-1) / 5 + 1];
			Boost_Int = Boost[(Career_Script.CurrentStageCounter-1) / 5 + 1];
			Text_1.GetComponent<Text>().text = AbillityesInt.ToString();
			Text_2.GetComponent<Text>().text = Gold_Int.ToString();
			Text_3.GetComponent<Text>().text = Boost_Int.ToString();
		}//End Unboxing Reward System Bool
		else
		{
			// Random.Range with ints excludes the upper bound, so gold is 200 to 395 in steps of
			// 5.
			int TempGold = UnityEngine.Random.Range(40,80);
			TempGold *= 5;

			// Ability points are 100 to 195 in steps of 5.
			int TempAbillity = UnityEngine.Random.Range(20,40);
			TempAbillity *= 5;
			AbillityesInt = TempAbillity;
			Gold_Int = TempGold;

			// Boost is 10, 15 or 20.
			int TempBoost = UnityEngine.Random.Range(2,5);
			TempBoost *= 5;
			Boost_Int = TempBoost;

				Text_1.GetComponent<Text>().text = AbillityesInt.ToString();
				Text_2.GetComponent<Text>().text = Gold_Int.ToString();
				Text_3.GetComponent<Text>().text = Boost_Int.ToString();

		}

		PlayLightingBoltSound();
		// Only odd positions of the loaded assets are kept as frames. An asset there that is not a
		// Sprite is added as null.
		var TempTexture2d = Resources.LoadAll(SequenceFolder);
		for (int Currentloop = 0; Currentloop < TempTexture2d.Length; Currentloop++)
		{
			if (Currentloop % 2 != 0)
			{
				Sprite_List.Add(TempTexture2d[Currentloop] as Sprite);
			}
		}
		// The Image is enabled only once the frame list has been built.
		GetComponent<Image>().enabled = true;

		// Resets Timer and CounterInt so playback starts at frame 0.
		BlizzardFunc();
	}


	void Update()
	{
		// Frames advance at most once per Update and only after more than 0.05 s, which is roughly
		// 20 frames per second at most.
		if (CounterInt < Sprite_List.Count)
		{
			Timer += Time.deltaTime;
			if (Timer > 0.05f)
			{
				GetComponent<Image>().sprite = Sprite_List[CounterInt];
				// The reveals fire only if Sprite_List has more than 19, 35 and 44 entries. In
				// looping mode they fire again on each pass.
				if (CounterInt == 19)
				{
					Show_Object1.SetActive(true);
					Text_1.SetActive(true);
				}


				if (CounterInt == 35)
				{
					Show_Object2.SetActive(true);
					Text_2.SetActive(true);
				}

				if (CounterInt == 44)
				{
					// Either all three reward icons play their animation, or the unlocked fighter
					// is shown.
					if (Get_Fighter_Bool == false)
					{
						Show_Object3.SetActive(true);
						Text_3.SetActive(true);
						Show_Object1.GetComponent<Animator>().Play("Career_Reward_Animation 1");
						Show_Object2.GetComponent<Animator>().Play("Career_Reward_Animation 1");
						Show_Object3.GetComponent<Animator>().Play("Career_Reward_Animation 1");
					}
					else
					{
						ShowFighter.SetActive(true);
						// The controller is loaded from Resources, and the object is then switched
						// off and on again after the swap.
						ShowFighter.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("SelectionAnimP2", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
						ShowFighter.GetComponent<Animator>().enabled = true;
						ShowFighter.GetComponent<Animator>().applyRootMotion = true;
						ShowFighter.SetActive(false);
						ShowFighter.SetActive(true);
					}
				}

				Timer = 0;
				CounterInt++;
			}
		}
		else
		{
			// After the last frame, the object is deactivated unless it loops or Do_Not_Disable_It
			// is set.
			if (LoopBool == false)
			{
				if (Do_Not_Disable_It == false)
				{
					gameObject.SetActive(false);
				}
			}
			else
			{
				CounterInt = 0;
				Timer = 0;
			}
		}
	}

	/// <summary>
	/// Adds the current reward amounts to the Gold, Boosts and AbillityPoints values in
	/// ObscuredPrefs and calls each global display's Calc method with 0. In career mode it also
	/// restores the portrait and camera state that Start changed, and it ends by deactivating the
	/// object.
	/// </summary>
	public void CollectItems()
	{
		// Career amounts are read again from the tier tables with the same index as Start. In
		// reward mode the random amounts from Start are used unchanged.
		if (UnboxingRewardSystemBool == false)
		{
			Gold_Int = Gold[(Career_Script.CurrentStageCounter-1) / 5 + 1];
			AbillityesInt = AbillityPoints[(Career_Script.CurrentStageCounter-1) / 5 + 1];
			Boost_Int = Boost[(Career_Script.CurrentStageCounter-1) / 5 + 1];
		}else
		{
			
		}
		// Each total is a read-add-write on a stored int, so calling this twice grants the reward
		// twice.
		int TempInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Gold");
		TempInt += Gold_Int;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Gold", TempInt);
		GlobalGold.GetComponent<GlobalGoldScript>().CalcGold(0);

		int TempBoost = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("Boosts");
		TempBoost += Boost_Int;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("Boosts", TempBoost);
		GlobalBoost.GetComponent<Boosts>().CalcBoost(0);

		int TempAbilityPoints = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt("AbillityPoints");
		TempAbilityPoints += AbillityesInt;
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("AbillityPoints", TempAbilityPoints);
		GlobalAbillityPoints.GetComponent<GlobalAbillityPoints>().CalcAbillityPoints(0);


		

		// Undoes Start's career setup: detaches the canvas camera, hides the fighter, shows the
		// portrait again and checks hints.
		if (UnboxingRewardSystemBool == false)
		{
			Canvas_GO.GetComponent<Canvas>().worldCamera = null;
			ShowFighter.SetActive(false);
			MY_Career_Fighter_Portrait.SetActive(true);
			hintsScript.CheckHints();
		}
		gameObject.SetActive(false);
	}

	public Hints_AbillityShow hintsScript;
	/// <summary>
	/// Activates the object and restarts playback from the first frame.
	/// </summary>
	public void BlizzardFunc()

	{
		gameObject.SetActive(true);
		Timer = 0;
		CounterInt = 0;
	}

	public void PlayLightingBoltSound()
	{
		// The sound plays only when an AudioSource is attached; otherwise nothing happens.
		if(GetComponent<AudioSource>())
		{
			gameObject.GetComponent<AudioSource>().clip = LightningBoltSound;
			gameObject.GetComponent<AudioSource>().Play();
		}
	}
}
