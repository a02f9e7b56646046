/*
 * Runs a career screen of 26 pages, each with five stage buttons. It builds and saves a
 * per-fighter list of opponents, tracks the stage the player has reached, and greys, unlocks or
 * animates the buttons and a reward box as the player swipes between pages. Progress and opponents
 * are stored through ES2 under keys that begin with the fighter name read from the ObscuredPrefs
 * key "Current_Career_Fighter". Start calls Load_On_Start, which generates the opponent list with
 * First_Time_Career, extends a shorter saved list with ExpandCareer, or only refreshes the view.
 * Each refresh sets the page fields first and then calls ActivateCurrentBtn, which ends in
 * Calc_If_Box.
 */
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class CareerStageSwiping : MonoBehaviour
{
	/// <summary>
	/// Each entry covers two pages. Calc_Classes shows only one of them, at PageCounter_Index / 2,
	/// and shows the last entry for every page beyond that range.
	/// </summary>
	public List<GameObject> Career_Classes = new List<GameObject>();
	public bool LightWeightBool;

	public bool MiddleWeightBool;

	public bool HeavyWeightBool;

	public Text CareerStage_Text;

	public Image BG_OverlayImg;

	/// <summary>
	/// Read at the same index as Career_Classes, so it needs at least as many colours as there are
	/// classes.
	/// </summary>
	public List<Color> Color_Code_List = new List<Color>();

	/// <summary>
	/// The stage buttons of one page. ActivateCurrentBtn indexes them by the stage's offset within
	/// the page (0 to 4), so at least five are needed. Stars_List must be at least as long as this
	/// list.
	/// </summary>
	public List<GameObject> ALL_Stage_Btns_LightWeight = new List<GameObject>();

	public List<GameObject> Stars_List = new List<GameObject>();

	/// <summary>
	/// Index of the next stage to fight, loaded from the "CareerStage" tag. Stage n sits on page n
	/// / 5 at button n % 5.
	/// </summary>
	public int CurrentStageCounter;

	/// <summary>
	/// Set to 26 in Load_On_Start. It is the denominator of the page label.
	/// </summary>
	public int TotalPages;

	/// <summary>
	/// Total number of opponent slots, TotalPages * 5, which is 130 once loaded.
	/// </summary>
	public int MaxStages;

	/// <summary>
	/// The page being viewed. Swipes move it, while My_Current_Page stays on the page of the
	/// reached stage.
	/// </summary>
	public int PageCounter_Index;

	/// <summary>
	/// Offset of the reached stage within its page. For stage 17 on page 3 it is 17 - 15 = 2.
	/// </summary>
	public int CurrentBtnInt;

	/// <summary>
	/// Page holding CurrentStageCounter. ActivateCurrentBtn compares it with PageCounter_Index to
	/// decide whether the viewed page is completed, current or locked.
	/// </summary>
	public int My_Current_Page;

	public List<GameObject> ALL_Fighters = new List<GameObject>();

	public List<GameObject> ALL_Generic_Fighters = new List<GameObject>();

	public List<GameObject> All_Real_Guys = new List<GameObject>();

	/// <summary>
	/// Filled only by SortFunction, in the order given by LeagueSorting's comparison of total
	/// stats.
	/// </summary>
	public List<GameObject> All_Real_Guys_Sorted = new List<GameObject>();

	/// <summary>
	/// The opponent for every stage index of the current fighter, whatever its weight class. It is
	/// saved name by name under "Career_Opponent_Stage" plus the index.
	/// </summary>
	public List<GameObject> Complete_LightWeightCareer = new List<GameObject>();

	/// <summary>
	/// Takes the place of the player's own fighter in the real-fighter pool, chosen by whichever
	/// weight flag is set.
	/// </summary>
	public GameObject DummyFighter_LW;

	public GameObject DummyFighter_MW;

	public GameObject DummyFighter_HW;

	/// <summary>
	/// Next position in the shuffled generic list. It resets to 0 whenever the list is reshuffled.
	/// </summary>
	private int AddCounter = 0;

	/// <summary>
	/// Next sorted real fighter to use for every fifth stage in the first part of a new career. It
	/// wraps to 0 at the end of the list.
	/// </summary>
	private int PreInt_RealGuys = 0;

	/// <summary>
	/// Cursor into the sorted real fighters for the stages at or after 100 minus their count. It
	/// wraps to 0 at the end.
	/// </summary>
	private int Add_Real_Guys = 0;

	/// <summary>
	/// The number (100 - 6n) / 5 for n sorted real fighters. It sets where PreInt_RealGuys starts.
	/// </summary>
	public int PassInto_Career = 0;

	/// <summary>
	/// The _1 to _4 objects fill the four slots before the last stage of a new career. The _0
	/// object replaces any of them that has the player's own name, and the object without a suffix
	/// is the final fight. The same pattern holds for MW and HW.
	/// </summary>
	public GameObject END_Career_Fight_LW_0;

	public GameObject END_Career_Fight_LW_1;

	public GameObject END_Career_Fight_LW_2;

	public GameObject END_Career_Fight_LW_3;

	public GameObject END_Career_Fight_LW_4;

	public GameObject END_Career_Fight_LW;

	public GameObject END_Career_Fight_MW_0;

	public GameObject END_Career_Fight_MW_1;

	public GameObject END_Career_Fight_MW_2;

	public GameObject END_Career_Fight_MW_3;

	public GameObject END_Career_Fight_MW_4;

	public GameObject END_Career_Fight_MW;

	public GameObject END_Career_Fight_HW_0;

	public GameObject END_Career_Fight_HW_1;

	public GameObject END_Career_Fight_HW_2;

	public GameObject END_Career_Fight_HW_3;

	public GameObject END_Career_Fight_HW_4;

	public GameObject END_Career_Fight_HW;

	public GameObject LoadingScreenGO;

	public List<int> All_Total_Values = new List<int>();

	public List<float> Health = new List<float>();

	public List<float> Power = new List<float>();

	public List<float> Speed = new List<float>();

	public List<float> Stamina = new List<float>();

	public List<float> Defence = new List<float>();

	/// <summary>
	/// Boxes earned so far, one per five stages reached (CurrentStageCounter / 5). It is compared
	/// with the count already claimed, stored under "CareerBoxStage".
	/// </summary>
	public int AvaibleBoxes = 0;

	public GameObject BoxGO;

	public Sprite BoxImage;

	public Sprite BrokenBoxImage;

	public Sprite BoxImage_GOLD;

	public Sprite BrokenBoxImage_GOLD;

	/// <summary>
	/// Active during the half-second box-opening delay.
	/// </summary>
	public GameObject BlockingLayer;

	public Unboxing unboxing_script;

	/// <summary>
	/// Career length saved with the opponent list. If it is missing it stays at its previous value,
	/// 0 at first, so Load_On_Start extends the career.
	/// </summary>
	private int LoadMaxStages;

	public GameObject SwipeLeft_GO;

	public GameObject SwipeRight_GO;

	public CareerStageSwiping()
	{
	}

	/// <summary>
	/// Turns the pressed button into an absolute stage index, stores it as the selected opponent,
	/// and loads the "CareerShow" scene. For example, page 3 with button 2 gives 3 * 5 + 2 = 17.
	/// </summary>
	public void StartFight(int ButtonInt)
	{
		string currentFighter = ObscuredPrefs.GetString("Current_Career_Fighter");
		ES2.Save<string>("Career", "Current_GameMode.txt?tag=Name");
		int num = this.PageCounter_Index * 5 + ButtonInt;
		ObscuredPrefs.SetInt("My_Selected_Opponent_Career_Stage", num);
		ObscuredPrefs.SetInt("Current_Career_Opponent_Int", num);
		this.CurrentStageCounter = ES2.Load<int>(currentFighter + "Career.txt?tag=CareerStage");
		this.LoadingScreenGO.GetComponent<LoadLevel>().LoadLevelFunc("CareerShow");
	}

	/// <summary>
	/// Advances progress only when the selected stage is the one currently reached, so replaying an
	/// earlier stage changes nothing. With no saved progress it saves stage 1. It then rebuilds the
	/// screen through Load_On_Start.
	/// </summary>
	public void SimulateFight()
	{
		string currentFighter = ObscuredPrefs.GetString("Current_Career_Fighter");
		if (ES2.Exists(currentFighter + "Career.txt?tag=CareerStage"))
		{
			int num = ES2.Load<int>(currentFighter + "Career.txt?tag=CareerStage");
			if (ObscuredPrefs.GetInt("My_Selected_Opponent_Career_Stage") == num)
			{
				num++;
				ES2.Save<int>(num, currentFighter + "Career.txt?tag=CareerStage");
			}
		}
		else
		{
			int tag = 1;
			ES2.Save<int>(tag, currentFighter + "Career.txt?tag=CareerStage");
		}
		this.Load_On_Start();
	}

	private void Start()
	{
		this.Load_On_Start();
	}

	/// <summary>
	/// Shows the reward box when more boxes have been earned than claimed. For example, stage 12
	/// earns 12 / 5 = 2 boxes, and with 1 claimed the box is enabled. It then greys every stage
	/// button and moves the view to the current page, so the box must be opened before stages can
	/// be played. With nothing saved yet, it only stores 0 as the claimed count.
	/// </summary>
	public void Calc_If_Box()
	{
		this.AvaibleBoxes = this.CurrentStageCounter / 5;
		string currentFighter = ObscuredPrefs.GetString("Current_Career_Fighter");
		if (ES2.Exists(currentFighter + "CareerRewards.txt?tag=CareerBoxStage"))
		{
			int num = ES2.Load<int>(currentFighter + "CareerRewards.txt?tag=CareerBoxStage");
			if (this.AvaibleBoxes > num)
			{
				this.BoxGO.GetComponent<Animator>().enabled = true;
				this.BoxGO.GetComponent<Button>().enabled = true;
				this.BoxGO.GetComponent<Image>().color = Color.white;
				for (int i = 0; i < this.ALL_Stage_Btns_LightWeight.Count; i++)
				{
					this.ALL_Stage_Btns_LightWeight[i].GetComponent<Image>().color = new Color(0.49411765f, 0.49411765f, 0.49411765f, 0.6901961f);
					this.ALL_Stage_Btns_LightWeight[i].GetComponent<Button>().enabled = false;
					this.ALL_Stage_Btns_LightWeight[i].GetComponent<Animator>().enabled = false;
				}
				this.PageCounter_Index = this.CurrentStageCounter / 5;
				this.My_Current_Page = this.PageCounter_Index;
				this.SwipeLeft_GO.SetActive(true);
				this.SwipeRight_GO.SetActive(true);
				if (this.PageCounter_Index == 0)
				{
					this.SwipeLeft_GO.SetActive(false);
				}
				// Limits the page to TotalPages before the arrows and label are updated.
				if (this.PageCounter_Index >= this.TotalPages)
				{
					this.PageCounter_Index = this.TotalPages;
				}
				if (this.PageCounter_Index == this.MaxStages - 1 || this.PageCounter_Index == this.TotalPages - 1)
				{
					this.SwipeRight_GO.SetActive(false);
				}
				this.CareerStage_Text.text = this.PageCounter_Index.ToString() + "/" + this.TotalPages.ToString();
				this.Calc_Classes();
				return;
			}
		}
		else
		{
			ES2.Save<int>(0, currentFighter + "CareerRewards.txt?tag=CareerBoxStage");
		}
	}

	/// <summary>
	/// Hides every class object and then shows the one for the viewed page. Two pages share a
	/// class: pages 6 and 7 both map to index 3. Any index at or past the last entry shows the last
	/// entry.
	/// </summary>
	private void Calc_Classes()
	{
		for (int i = 0; i < this.Career_Classes.Count; i++)
		{
			this.Career_Classes[i].SetActive(false);
		}
		if (this.PageCounter_Index / 2 < this.Career_Classes.Count - 1)
		{
			this.Career_Classes[this.PageCounter_Index / 2].SetActive(true);
			this.BG_OverlayImg.color = this.Color_Code_List[this.PageCounter_Index / 2];
			return;
		}
		this.Career_Classes[this.Career_Classes.Count - 1].SetActive(true);
		this.BG_OverlayImg.color = this.Color_Code_List[this.Career_Classes.Count - 1];
	}

	/// <summary>
	/// Saves the earned box count as claimed before the coroutine refreshes the view. Because of
	/// that, the Calc_If_Box at the end of the refresh finds nothing unclaimed and does not enable
	/// the box again.
	/// </summary>
	public void PressOnBox()
	{
		string currentFighter = ObscuredPrefs.GetString("Current_Career_Fighter");
		this.AvaibleBoxes = this.CurrentStageCounter / 5;
		ES2.Save<int>(this.AvaibleBoxes, currentFighter + "CareerRewards.txt?tag=CareerBoxStage");
		this.BoxGO.GetComponent<Animator>().enabled = false;
		this.BoxGO.GetComponent<Button>().enabled = false;
		this.BoxGO.GetComponent<Image>().color = new Color(0.49411765f, 0.49411765f, 0.49411765f, 0.6901961f);
		base.StartCoroutine(this.DelayShowOf());
	}

	/// <summary>
	/// Blocks input for half a second while the broken-box sprite and the success sound play. It
	/// then opens the unboxing and redraws the stage buttons. On My_Current_Page 26 it uses the
	/// gold sprite and stores the per-fighter "BrokenBox_26" flag that ActivateCurrentBtn reads
	/// later.
	/// </summary>
	private IEnumerator DelayShowOf()
	{
		this.BlockingLayer.SetActive(true);
		if (this.My_Current_Page == 26)
		{
			string LoadCurrentFighter = ObscuredPrefs.GetString("Current_Career_Fighter");
			ObscuredPrefs.SetInt("BrokenBox_26" + LoadCurrentFighter, 1);
		}
		base.GetComponent<PlaySingleAudio>().SucessSound();
		if (this.My_Current_Page != 26)
		{
			this.BoxGO.GetComponent<Image>().sprite = this.BrokenBoxImage;
		}
		else
		{
			this.BoxGO.GetComponent<Image>().sprite = this.BrokenBoxImage_GOLD;
		}
		yield return new WaitForSeconds(0.5f);
		this.BlockingLayer.SetActive(false);
		this.unboxing_script.BlizzardFunc();
		this.CheckCurrentStage();
		this.ActivateCurrentBtn();
		yield break;
	}

	/// <summary>
	/// Resets all list and counter state so that repeat calls, such as the one from SimulateFight,
	/// do not add to old data. A saved opponent for stage 0 means a career already exists. In that
	/// case it only refreshes the view, and extends the career if the saved length is below 130.
	/// Otherwise it generates a new career.
	/// </summary>
	public void Load_On_Start()
	{
		this.ALL_Fighters.Clear();
		this.ALL_Generic_Fighters.Clear();
		this.All_Real_Guys.Clear();
		this.All_Real_Guys_Sorted.Clear();
		this.TotalPages = 26;
		this.CurrentStageCounter = 0;
		this.MaxStages = 0;
		this.PageCounter_Index = 0;
		this.CurrentBtnInt = 0;
		this.PassInto_Career = 0;
		this.AvaibleBoxes = 0;
		string currentFighter = ObscuredPrefs.GetString("Current_Career_Fighter");
		if (ES2.Exists(currentFighter + "Career.txt?tag=Career_Opponent_Stage0"))
		{
			this.MaxStages = this.TotalPages * 5;
			if (ES2.Exists(currentFighter + "Career.txt?tag=CareerStage"))
			{
				this.CurrentStageCounter = ES2.Load<int>(currentFighter + "Career.txt?tag=CareerStage");
			}
			// CheckCurrentStage sets PageCounter_Index and My_Current_Page, and ActivateCurrentBtn
			// depends on both, so this order is required.
			this.CheckCurrentStage();
			this.ActivateCurrentBtn();
			if (ES2.Exists(currentFighter + "Career.txt?tag=Career_Max_Stages"))
			{
				this.LoadMaxStages = ES2.Load<int>(currentFighter + "Career.txt?tag=Career_Max_Stages");
			}
			this.Complete_LightWeightCareer.Clear();
			// For example, a saved length of 100 gives a difference of 30 new stages for
			// ExpandCareer.
			if (this.LoadMaxStages < this.MaxStages)
			{
				int difference = this.MaxStages - this.LoadMaxStages;
				this.ExpandCareer(currentFighter, difference, this.LoadMaxStages);
				return;
			}
		}
		else
		{
			this.First_Time_Career(currentFighter);
		}
	}

	/// <summary>
	/// Builds a new career for the named fighter, defaulting to "My_LW_Fighter" when the name is
	/// empty. Candidates come from Resources/Fighters and are limited to the fighter's weight class
	/// and to fighters not flagged Not_In_Career. Fighters not available in the store become
	/// shuffled filler opponents. Store fighters become "real" opponents, sorted by total stats. It
	/// fills MaxStages slots, puts the fixed end fights at the tail, and saves every opponent name
	/// together with the career length.
	/// </summary>
	private void First_Time_Career(string LoadCurrentFighter)
	{
		if (LoadCurrentFighter == string.Empty)
		{
			ObscuredPrefs.SetString("Current_Career_Fighter", "My_LW_Fighter");
			LoadCurrentFighter = ObscuredPrefs.GetString("Current_Career_Fighter");
		}
		Object[] array = Resources.LoadAll<GameObject>("Fighters");
		this.ALL_Fighters.Clear();
		for (int i = 0; i < array.Length; i++)
		{
			this.ALL_Fighters.Add(array[i] as GameObject);
		}
		GameObject gameObject = Resources.Load("Fighters/" + LoadCurrentFighter) as GameObject;
		FighterStats component = gameObject.GetComponent<FighterStats>();
		component.Weight_Classes();
		this.ALL_Generic_Fighters.Clear();
		this.All_Real_Guys.Clear();
		this.Complete_LightWeightCareer.Clear();
		// The three blocks below differ only in the class name and in which customize flag
		// excludes a fighter. A candidate with the player's own Name is skipped in each block.
		if (component.WeightClassString == "Lightweight")
		{
			int i;
			for (i = 0; i < this.ALL_Fighters.Count; i++)
			{
				if (this.ALL_Fighters[i].GetComponent<FighterStats>())
				{
					FighterStats component2 = this.ALL_Fighters[i].GetComponent<FighterStats>();
					component2.Weight_Classes();
					if (component2.WeightClassString == "Lightweight" && !component2.Avaible_Store && !component2.Your_Customize_Fighter_LW && !component2.Not_In_Career && component2.Name != component.Name)
					{
						this.ALL_Generic_Fighters.Add(this.ALL_Fighters[i]);
					}
					if (component2.WeightClassString == "Lightweight" && component2.Avaible_Store && !component2.Your_Customize_Fighter_LW && !component2.Not_In_Career && component2.Name != component.Name)
					{
						this.All_Real_Guys.Add(this.ALL_Fighters[i]);
					}
				}
			}
		}
		if (component.WeightClassString == "Middleweight")
		{
			int i;
			for (i = 0; i < this.ALL_Fighters.Count; i++)
			{
				if (this.ALL_Fighters[i].GetComponent<FighterStats>())
				{
					FighterStats component3 = this.ALL_Fighters[i].GetComponent<FighterStats>();
					component3.Weight_Classes();
					if (component3.WeightClassString == "Middleweight" && !component3.Avaible_Store && !component3.Your_Customize_Fighter_MW && !component3.Not_In_Career && component3.Name != component.Name)
					{
						this.ALL_Generic_Fighters.Add(this.ALL_Fighters[i]);
					}
					if (component3.WeightClassString == "Middleweight" && component3.Avaible_Store && !component3.Your_Customize_Fighter_MW && !component3.Not_In_Career && component3.Name != component.Name)
					{
						this.All_Real_Guys.Add(this.ALL_Fighters[i]);
					}
				}
			}
		}
		if (component.WeightClassString == "Heavyweight")
		{
			int i;
			for (i = 0; i < this.ALL_Fighters.Count; i++)
			{
				if (this.ALL_Fighters[i].GetComponent<FighterStats>())
				{
					FighterStats component4 = this.ALL_Fighters[i].GetComponent<FighterStats>();
					component4.Weight_Classes();
					if (component4.WeightClassString == "Heavyweight" && !component4.Avaible_Store && !component4.Your_Customize_Fighter_HW && !component4.Not_In_Career && component4.Name != component.Name)
					{
						this.ALL_Generic_Fighters.Add(this.ALL_Fighters[i]);
					}
					if (component4.WeightClassString == "Heavyweight" && component4.Avaible_Store && !component4.Your_Customize_Fighter_HW && !component4.Not_In_Career && component4.Name != component.Name)
					{
						this.All_Real_Guys.Add(this.ALL_Fighters[i]);
					}
				}
			}
		}
		if (ES2.Exists(LoadCurrentFighter + "Career.txt?tag=CareerStage"))
		{
			this.CurrentStageCounter = ES2.Load<int>(LoadCurrentFighter + "Career.txt?tag=CareerStage");
		}
		else
		{
			ES2.Save<int>(0, LoadCurrentFighter + "Career.txt?tag=CareerStage");
		}
		this.MaxStages = this.TotalPages * 5;
		this.CheckCurrentStage();
		this.ActivateCurrentBtn();
		// An entry whose Name equals the saved fighter key is swapped for the dummy fighter of
		// whichever weight flags are set.
		for (int i = 0; i < this.All_Real_Guys.Count; i++)
		{
			if (this.All_Real_Guys[i].GetComponent<FighterStats>().Name == LoadCurrentFighter)
			{
				this.All_Real_Guys.RemoveAt(i);
				if (this.LightWeightBool)
				{
					this.All_Real_Guys.Add(this.DummyFighter_LW);
				}
				if (this.MiddleWeightBool)
				{
					this.All_Real_Guys.Add(this.DummyFighter_MW);
				}
				if (this.HeavyWeightBool)
				{
					this.All_Real_Guys.Add(this.DummyFighter_HW);
				}
			}
		}
		// SortFunction empties All_Real_Guys into All_Real_Guys_Sorted, so the code below reads
		// only the sorted list.
		this.SortFunction(this.All_Real_Guys);
		this.RandomizeGenerics();
		// With 10 sorted real fighters this is (100 - 10 - 50) / 5 = 8, so PreInt_RealGuys starts
		// at 10 - 8 = 2. With 20 fighters it is (100 - 120) / 5 = -4, and the start stays 0.
		this.PassInto_Career = 100 - this.All_Real_Guys_Sorted.Count - this.All_Real_Guys_Sorted.Count * 5;
		this.PassInto_Career /= 5;
		this.PreInt_RealGuys = 0;
		if (this.PassInto_Career > 0)
		{
			this.PreInt_RealGuys = Mathf.Max(0, this.All_Real_Guys_Sorted.Count - this.PassInto_Career);
		}
		this.AddCounter = 0;
		// Before stage 100 minus the real-fighter count, every fifth stage (i = 4, 9, 14, ...)
		// takes the next sorted real fighter and the other stages take shuffled generics. From
		// that stage on, every slot cycles through the sorted real fighters. For example, with 10
		// real fighters, stages 90 to 129 are all real fighters.
		for (int i = 0; i < this.MaxStages; i++)
		{
			if (i < 100 - this.All_Real_Guys_Sorted.Count)
			{
				// Once the generic cursor reaches the second-to-last entry, the list is reshuffled
				// and the cursor restarts at 0 before this stage is filled.
				if (this.AddCounter < this.ALL_Generic_Fighters.Count - 1)
				{
					if ((i + 1) % 5 == 0 && i != 0)
					{
						if (this.PreInt_RealGuys < this.All_Real_Guys_Sorted.Count)
						{
							this.Complete_LightWeightCareer.Add(this.All_Real_Guys_Sorted[this.PreInt_RealGuys]);
							this.ClacTotalValue(i, this.All_Real_Guys_Sorted[this.PreInt_RealGuys]);
						}
						else
						{
							this.PreInt_RealGuys = 0;
							this.Complete_LightWeightCareer.Add(this.All_Real_Guys_Sorted[this.PreInt_RealGuys]);
							this.ClacTotalValue(i, this.All_Real_Guys_Sorted[this.PreInt_RealGuys]);
						}
						this.PreInt_RealGuys++;
					}
					else
					{
						this.Complete_LightWeightCareer.Add(this.ALL_Generic_Fighters[this.AddCounter]);
						this.ClacTotalValue(i, this.ALL_Generic_Fighters[this.AddCounter]);
						this.AddCounter++;
					}
				}
				else
				{
					this.RandomizeGenerics();
					this.AddCounter = 0;
					if ((i + 1) % 5 == 0 && i != 0)
					{
						if (this.PreInt_RealGuys < this.All_Real_Guys_Sorted.Count)
						{
							this.Complete_LightWeightCareer.Add(this.All_Real_Guys_Sorted[this.PreInt_RealGuys]);
							this.ClacTotalValue(i, this.All_Real_Guys_Sorted[this.PreInt_RealGuys]);
						}
						else
						{
							this.PreInt_RealGuys = 0;
							this.Complete_LightWeightCareer.Add(this.All_Real_Guys_Sorted[this.PreInt_RealGuys]);
							this.ClacTotalValue(i, this.All_Real_Guys_Sorted[this.PreInt_RealGuys]);
						}
						this.PreInt_RealGuys++;
					}
					else
					{
						this.Complete_LightWeightCareer.Add(this.ALL_Generic_Fighters[this.AddCounter]);
						this.ClacTotalValue(i, this.ALL_Generic_Fighters[this.AddCounter]);
						this.AddCounter++;
					}
				}
			}
			else
			{
				if (this.Add_Real_Guys < this.All_Real_Guys_Sorted.Count)
				{
					this.Complete_LightWeightCareer.Add(this.All_Real_Guys_Sorted[this.Add_Real_Guys]);
					this.ClacTotalValue(i, this.All_Real_Guys_Sorted[this.Add_Real_Guys]);
				}
				else
				{
					this.Add_Real_Guys = 0;
					this.Complete_LightWeightCareer.Add(this.All_Real_Guys_Sorted[this.Add_Real_Guys]);
					this.ClacTotalValue(i, this.All_Real_Guys_Sorted[this.Add_Real_Guys]);
				}
				this.Add_Real_Guys++;
			}
		}
		// Drops the last of the MaxStages generated entries so that the final fight can be
		// appended after the four end-of-career slots are overwritten.
		this.Complete_LightWeightCareer.RemoveAt(this.Complete_LightWeightCareer.Count - 1);
		// With one weight flag set, the four slots before the end are replaced by end fights 4, 3,
		// 2 and 1, counting backwards. Any end fighter with the player's own name is replaced by
		// END_Career_Fight_LW_0. The final fight is then appended, bringing the list back to
		// MaxStages entries.
		if (this.LightWeightBool)
		{
			if (component.Name != this.END_Career_Fight_LW_4.GetComponent<FighterStats>().Name)
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 1] = this.END_Career_Fight_LW_4;
			}
			else
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 1] = this.END_Career_Fight_LW_0;
			}
			if (component.Name != this.END_Career_Fight_LW_3.GetComponent<FighterStats>().Name)
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 2] = this.END_Career_Fight_LW_3;
			}
			else
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 2] = this.END_Career_Fight_LW_0;
			}
			if (component.Name != this.END_Career_Fight_LW_2.GetComponent<FighterStats>().Name)
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 3] = this.END_Career_Fight_LW_2;
			}
			else
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 3] = this.END_Career_Fight_LW_0;
			}
			if (component.Name != this.END_Career_Fight_LW_1.GetComponent<FighterStats>().Name)
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 4] = this.END_Career_Fight_LW_1;
			}
			else
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 4] = this.END_Career_Fight_LW_0;
			}
			this.Complete_LightWeightCareer.Add(this.END_Career_Fight_LW);
		}
		if (this.MiddleWeightBool)
		{
			if (component.Name != this.END_Career_Fight_MW_4.GetComponent<FighterStats>().Name)
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 1] = this.END_Career_Fight_MW_4;
			}
			else
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 1] = this.END_Career_Fight_MW_0;
			}
			if (component.Name != this.END_Career_Fight_MW_3.GetComponent<FighterStats>().Name)
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 2] = this.END_Career_Fight_MW_3;
			}
			else
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 2] = this.END_Career_Fight_MW_0;
			}
			if (component.Name != this.END_Career_Fight_MW_2.GetComponent<FighterStats>().Name)
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 3] = this.END_Career_Fight_MW_2;
			}
			else
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 3] = this.END_Career_Fight_MW_0;
			}
			if (component.Name != this.END_Career_Fight_MW_1.GetComponent<FighterStats>().Name)
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 4] = this.END_Career_Fight_MW_1;
			}
			else
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 4] = this.END_Career_Fight_MW_0;
			}
			this.Complete_LightWeightCareer.Add(this.END_Career_Fight_MW);
		}
		if (this.HeavyWeightBool)
		{
			if (component.Name != this.END_Career_Fight_HW_4.GetComponent<FighterStats>().Name)
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 1] = this.END_Career_Fight_HW_4;
			}
			else
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 1] = this.END_Career_Fight_HW_0;
			}
			if (component.Name != this.END_Career_Fight_HW_3.GetComponent<FighterStats>().Name)
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 2] = this.END_Career_Fight_HW_3;
			}
			else
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 2] = this.END_Career_Fight_HW_0;
			}
			if (component.Name != this.END_Career_Fight_HW_2.GetComponent<FighterStats>().Name)
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 3] = this.END_Career_Fight_HW_2;
			}
			else
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 3] = this.END_Career_Fight_HW_0;
			}
			if (component.Name != this.END_Career_Fight_HW_1.GetComponent<FighterStats>().Name)
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 4] = this.END_Career_Fight_HW_1;
			}
			else
			{
				this.Complete_LightWeightCareer[this.Complete_LightWeightCareer.Count - 4] = this.END_Career_Fight_HW_0;
			}
			this.Complete_LightWeightCareer.Add(this.END_Career_Fight_HW);
		}
		// Stored by name under one tag per stage index. Load_On_Start checks the index 0 tag to
		// tell that a career exists.
		for (int i = 0; i < this.Complete_LightWeightCareer.Count; i++)
		{
			ES2.Save<string>(this.Complete_LightWeightCareer[i].GetComponent<FighterStats>().Name, LoadCurrentFighter + "Career.txt?tag=Career_Opponent_Stage" + i.ToString());
		}
		ES2.Save<int>(this.MaxStages, LoadCurrentFighter + "Career.txt?tag=Career_Max_Stages");
	}

	/// <summary>
	/// Derives the viewed page from the reached stage and updates the arrows, the label and the
	/// class. For example, stage 17 gives page 3 and the label "4/26". From stage 130 on the page
	/// would be 26, so the view is limited to 25 and shows "26/26", while My_Current_Page stays 26.
	/// </summary>
	private void CheckCurrentStage()
	{
		this.PageCounter_Index = this.CurrentStageCounter / 5;
		this.My_Current_Page = this.PageCounter_Index;
		if (this.PageCounter_Index == 0)
		{
			this.SwipeLeft_GO.SetActive(false);
		}
		if (this.PageCounter_Index == this.MaxStages - 1 || this.PageCounter_Index == this.TotalPages - 1)
		{
			this.SwipeRight_GO.SetActive(false);
		}
		if (this.PageCounter_Index <= 25)
		{
			this.CareerStage_Text.text = (this.PageCounter_Index + 1).ToString() + "/" + this.TotalPages.ToString();
		}
		else
		{
			this.PageCounter_Index = 25;
			this.CareerStage_Text.text = 26.ToString() + "/" + this.TotalPages.ToString();
		}
		this.Calc_Classes();
	}

	/// <summary>
	/// Extends a saved career that is shorter than MaxStages. It reloads the saved OldMAx opponents
	/// by name so that existing stages keep their fighters. It then appends DifferenceInCareer
	/// sorted real fighters in a repeating cycle, replaces the last entry with the final fight, and
	/// saves the whole list again. ALL_Fighters and All_Real_Guys are expected to be empty on
	/// entry, which Load_On_Start ensures.
	/// </summary>
	private void ExpandCareer(string LoadCurrentFighter, int DifferenceInCareer, int OldMAx)
	{
		Object[] array = Resources.LoadAll<GameObject>("Fighters");
		for (int i = 0; i < array.Length; i++)
		{
			this.ALL_Fighters.Add(array[i] as GameObject);
		}
		for (int i = 0; i < this.ALL_Fighters.Count; i++)
		{
			if (this.ALL_Fighters[i].GetComponent<FighterStats>())
			{
				FighterStats component = this.ALL_Fighters[i].GetComponent<FighterStats>();
				component.Weight_Classes();
				// Store fighters of the active weight class, excluding the player's customize
				// fighter and fighters flagged Not_In_Career. No generic fighters are collected,
				// because only real fighters are appended.
				if (((this.LightWeightBool && component.WeightClassString == "Lightweight" && !component.Your_Customize_Fighter_LW) || (this.MiddleWeightBool && component.WeightClassString == "Middleweight" && !component.Your_Customize_Fighter_MW) || (this.HeavyWeightBool && component.WeightClassString == "Heavyweight" && !component.Your_Customize_Fighter_HW)) && component.Avaible_Store && !component.Not_In_Career)
				{
					this.All_Real_Guys.Add(this.ALL_Fighters[i]);
				}
			}
		}
		for (int i = 0; i < OldMAx; i++)
		{
			string fighterName = ES2.Load<string>(LoadCurrentFighter + "Career.txt?tag=Career_Opponent_Stage" + i.ToString());
			this.Complete_LightWeightCareer.Add(Resources.Load<GameObject>("Fighters/" + fighterName));
		}
		this.CurrentStageCounter = ES2.Load<int>(LoadCurrentFighter + "Career.txt?tag=CareerStage");
		this.MaxStages = this.TotalPages * 5;
		this.PageCounter_Index = this.CurrentStageCounter / 5;
		this.My_Current_Page = this.PageCounter_Index;
		if (this.PageCounter_Index == 0)
		{
			this.SwipeLeft_GO.SetActive(false);
		}
		if (this.PageCounter_Index == this.MaxStages - 1 || this.PageCounter_Index == this.TotalPages - 1)
		{
			this.SwipeRight_GO.SetActive(false);
		}
		this.CareerStage_Text.text = (this.PageCounter_Index + 1).ToString() + "/" + this.TotalPages.ToString();
		this.Calc_Classes();
		this.ActivateCurrentBtn();
		for (int i = 0; i < this.All_Real_Guys.Count; i++)
		{
			if (this.All_Real_Guys[i].GetComponent<FighterStats>().Name == LoadCurrentFighter)
			{
				this.All_Real_Guys.RemoveAt(i);
				if (this.LightWeightBool)
				{
					this.All_Real_Guys.Add(this.DummyFighter_LW);
				}
				if (this.MiddleWeightBool)
				{
					this.All_Real_Guys.Add(this.DummyFighter_MW);
				}
				if (this.HeavyWeightBool)
				{
					this.All_Real_Guys.Add(this.DummyFighter_HW);
				}
			}
		}
		this.SortFunction(this.All_Real_Guys);
		int j = 0;
		// For example, with 3 sorted fighters and a difference of 5, the appended order is 0, 1,
		// 2, 0, 1.
		for (int i = 0; i < DifferenceInCareer; i++)
		{
			if (j > this.All_Real_Guys_Sorted.Count - 1)
			{
				j = 0;
			}
			this.Complete_LightWeightCareer.Add(this.All_Real_Guys_Sorted[j]);
			j++;
		}
		// Only the newly appended tail changes. The final fight of the old save stays at its old
		// index, OldMAx - 1.
		this.Complete_LightWeightCareer.RemoveAt(this.Complete_LightWeightCareer.Count - 1);
		if (this.LightWeightBool)
		{
			this.Complete_LightWeightCareer.Add(this.END_Career_Fight_LW);
		}
		if (this.MiddleWeightBool)
		{
			this.Complete_LightWeightCareer.Add(this.END_Career_Fight_MW);
		}
		if (this.HeavyWeightBool)
		{
			this.Complete_LightWeightCareer.Add(this.END_Career_Fight_HW);
		}
		for (int i = 0; i < this.Complete_LightWeightCareer.Count; i++)
		{
			ES2.Save<string>(this.Complete_LightWeightCareer[i].GetComponent<FighterStats>().Name, LoadCurrentFighter + "Career.txt?tag=Career_Opponent_Stage" + i.ToString());
		}
		ES2.Save<int>(this.MaxStages, LoadCurrentFighter + "Career.txt?tag=Career_Max_Stages");
	}

	/// <summary>
	/// Scales the fighter's five-stat total to a target that grows with the stage, then rounds it
	/// to tens. For StageInt 9 the target is 420 + 96 * (1.8 + 4 * 2) = 1360.8, which rounds to
	/// 1360.
	/// </summary>
	private void ClacTotalValue(int StageInt, GameObject Fighter)
	{
		float num = Fighter.GetComponent<FighterStats>().Health + Fighter.GetComponent<FighterStats>().Power + Fighter.GetComponent<FighterStats>().Stamina + Fighter.GetComponent<FighterStats>().Speed + Fighter.GetComponent<FighterStats>().Defense;
		int num2 = (StageInt + 1) / 5;
		float num3 = 420f + 96f * (StageInt * 0.2f + 4 * num2);
		float num4 = num3 / num;
		num *= num4;
		num = Mathf.Round(num / 10f) * 10f;
	}

	/// <summary>
	/// Builds one LeagueSorting entry per fighter from the integer-truncated stat total and sorts
	/// them. The outer loop keeps i at 0 because "i--, i++" cancels out. Each pass takes the first
	/// remaining total, moves every fighter with that total from the input list into
	/// All_Real_Guys_Sorted, and removes that entry, so the loop ends once the entries run out.
	/// Fighters with equal totals keep their input order, and the list passed in ends empty.
	/// </summary>
	public void SortFunction(List<GameObject> List_To_Sort_By_TotalStrength)
	{
		this.All_Real_Guys_Sorted.Clear();
		List<LeagueSorting> list = new List<LeagueSorting>();
		for (int i = 0; i < List_To_Sort_By_TotalStrength.Count; i++)
		{
			list.Add(new LeagueSorting((int)(List_To_Sort_By_TotalStrength[i].GetComponent<FighterStats>().Power + List_To_Sort_By_TotalStrength[i].GetComponent<FighterStats>().Speed + List_To_Sort_By_TotalStrength[i].GetComponent<FighterStats>().Health + List_To_Sort_By_TotalStrength[i].GetComponent<FighterStats>().Defense + List_To_Sort_By_TotalStrength[i].GetComponent<FighterStats>().Stamina)));
		}
		list.Sort();
		int num = 0;
		for (int i = 0; i < list.Count; i--, i++)
		{
			for (int j = 0; j < List_To_Sort_By_TotalStrength.Count; j++)
			{
				if ((int)(List_To_Sort_By_TotalStrength[j].GetComponent<FighterStats>().Power + List_To_Sort_By_TotalStrength[j].GetComponent<FighterStats>().Speed + List_To_Sort_By_TotalStrength[j].GetComponent<FighterStats>().Health + List_To_Sort_By_TotalStrength[j].GetComponent<FighterStats>().Defense + List_To_Sort_By_TotalStrength[j].GetComponent<FighterStats>().Stamina) == list[i].totalstrength)
				{
					this.All_Real_Guys_Sorted.Add(List_To_Sort_By_TotalStrength[j]);
					List_To_Sort_By_TotalStrength.RemoveAt(j);
					j--;
				}
			}
			list.RemoveAt(num);
		}
	}

	/// <summary>
	/// An in-place Fisher-Yates shuffle. Random.Range with int arguments excludes its upper bound,
	/// so each position swaps with itself or a later one.
	/// </summary>
	private void RandomizeGenerics()
	{
		for (int i = 0; i < this.ALL_Generic_Fighters.Count; i++)
		{
			GameObject value = this.ALL_Generic_Fighters[i];
			int index = UnityEngine.Random.Range(i, this.ALL_Generic_Fighters.Count);
			this.ALL_Generic_Fighters[i] = this.ALL_Generic_Fighters[index];
			this.ALL_Generic_Fighters[index] = value;
		}
	}

	/// <summary>
	/// Greys and disables every stage button, then unlocks them by the viewed page. On the current
	/// page the reached button is enabled and animated, and earlier buttons are enabled with stars.
	/// Earlier pages are fully enabled with stars and show a broken box. Later pages stay locked.
	/// On page index 25 the box uses the gold sprite, broken once the "BrokenBox_26" flag is 1.
	/// Calc_If_Box runs last and may jump back to the current page to offer an unclaimed box.
	/// </summary>
	private void ActivateCurrentBtn()
	{
		for (int i = 0; i < this.ALL_Stage_Btns_LightWeight.Count; i++)
		{
			this.ALL_Stage_Btns_LightWeight[i].GetComponent<Image>().color = new Color(0.49411765f, 0.49411765f, 0.49411765f, 0.6901961f);
			this.ALL_Stage_Btns_LightWeight[i].GetComponent<Button>().enabled = false;
			this.ALL_Stage_Btns_LightWeight[i].GetComponent<Animator>().enabled = false;
			this.Stars_List[i].SetActive(false);
		}
		if (this.PageCounter_Index == this.My_Current_Page)
		{
			// For example, stage 17 viewed on page 3 gives button 2. Buttons 0 and 1 then get
			// stars, and button 2 animates.
			this.CurrentBtnInt = this.CurrentStageCounter - 5 * this.PageCounter_Index;
			this.ALL_Stage_Btns_LightWeight[this.CurrentBtnInt].GetComponent<Button>().enabled = true;
			this.ALL_Stage_Btns_LightWeight[this.CurrentBtnInt].GetComponent<Image>().color = Color.white;
			this.ALL_Stage_Btns_LightWeight[this.CurrentBtnInt].GetComponent<Animator>().enabled = true;
			for (int i = 0; i < this.CurrentBtnInt; i++)
			{
				this.ALL_Stage_Btns_LightWeight[i].GetComponent<Button>().enabled = true;
				this.ALL_Stage_Btns_LightWeight[i].GetComponent<Image>().color = Color.white;
				this.Stars_List[i].SetActive(true);
			}
		}
		if (this.PageCounter_Index < this.My_Current_Page)
		{
			for (int i = 0; i < this.ALL_Stage_Btns_LightWeight.Count; i++)
			{
				this.ALL_Stage_Btns_LightWeight[i].GetComponent<Image>().color = Color.white;
				this.ALL_Stage_Btns_LightWeight[i].GetComponent<Button>().enabled = true;
				this.ALL_Stage_Btns_LightWeight[i].GetComponent<Animator>().enabled = false;
				this.Stars_List[i].SetActive(true);
			}
			this.BoxGO.GetComponent<Image>().color = Color.white;
			if (this.PageCounter_Index + 1 != 26)
			{
				this.BoxGO.GetComponent<Image>().sprite = this.BrokenBoxImage;
			}
			else
			{
				string LoadCurrentFighter = ObscuredPrefs.GetString("Current_Career_Fighter");
				int goldBoxOpened = ObscuredPrefs.GetInt("BrokenBox_26" + LoadCurrentFighter);
				if (goldBoxOpened == 1)
				{
					this.BoxGO.GetComponent<Image>().sprite = this.BrokenBoxImage_GOLD;
				}
				else
				{
					this.BoxGO.GetComponent<Image>().sprite = this.BoxImage_GOLD;
				}
			}
		}
		else
		{
			this.BoxGO.GetComponent<Image>().color = new Color(0.49411765f, 0.49411765f, 0.49411765f, 0.6901961f);
			this.BoxGO.GetComponent<Image>().sprite = this.BoxImage;
			if (this.PageCounter_Index + 1 == 26)
			{
				string LoadCurrentFighter2 = ObscuredPrefs.GetString("Current_Career_Fighter");
				int goldBoxOpened2 = ObscuredPrefs.GetInt("BrokenBox_26" + LoadCurrentFighter2);
				if (goldBoxOpened2 == 1)
				{
					this.BoxGO.GetComponent<Image>().sprite = this.BrokenBoxImage_GOLD;
				}
				else
				{
					this.BoxGO.GetComponent<Image>().sprite = this.BoxImage_GOLD;
				}
			}
		}
		this.Calc_If_Box();
	}

	/// <summary>
	/// Moves one page back and stops at 0. The right arrow always comes back because a page to the
	/// right now exists.
	/// </summary>
	public void SwipeStageLeft()
	{
		this.PageCounter_Index--;
		if (this.PageCounter_Index < 0)
		{
			this.PageCounter_Index = 0;
		}
		this.SwipeRight_GO.SetActive(true);
		if (this.PageCounter_Index == 0)
		{
			this.SwipeLeft_GO.SetActive(false);
		}
		this.CareerStage_Text.text = (this.PageCounter_Index + 1).ToString() + "/" + this.TotalPages.ToString();
		this.Calc_Classes();
		this.ActivateCurrentBtn();
	}

	/// <summary>
	/// Moves one page forward and stops at MaxStages / 5 - 1, which is 25 for 130 stages. The right
	/// arrow is hidden on reaching that page. The refresh may move the view back if Calc_If_Box
	/// finds an unclaimed box.
	/// </summary>
	public void SwipeStageRight()
	{
		this.SwipeLeft_GO.SetActive(true);
		this.PageCounter_Index++;
		if (this.PageCounter_Index > this.MaxStages / 5 - 1)
		{
			this.PageCounter_Index = this.MaxStages / 5 - 1;
		}
		if (this.PageCounter_Index == this.MaxStages / 5 - 1)
		{
			this.SwipeRight_GO.SetActive(false);
		}
		if (this.PageCounter_Index >= this.TotalPages)
		{
			this.PageCounter_Index = this.TotalPages;
		}
		this.CareerStage_Text.text = (this.PageCounter_Index + 1).ToString() + "/" + this.TotalPages.ToString();
		this.Calc_Classes();
		this.ActivateCurrentBtn();
	}
}
