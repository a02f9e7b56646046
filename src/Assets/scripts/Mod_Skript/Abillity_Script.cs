/*
 * Sorts the available fighters into lightweight, middleweight and heavyweight lists, shows one of
 * them as a 3D model with stat texts and bars, and lets the player spend ability points on its
 * five attributes. Start builds a table of shrinking gain factors. In single player it also fills
 * the lists, sizes the bars and shows a first fighter. The swipe methods then move Player1Counter
 * through the list chosen by WeightClass_Counter and call CreatePlayer1. Each ADD_ method reads
 * the point balance and picks a step size from it. It raises one attribute of
 * Script_Prefab_Player1 toward its Resources prefab value, saves the result and refreshes the
 * labels and bar.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class Abillity_Script : MonoBehaviour
{
    /// <summary>
    /// Shown when a multiplayer upgrade is pressed while the point balance is zero or below.
    /// </summary>
    public GameObject MP_Points_GO;

    /// <summary>
    /// Switches several paths at once. Points come from the MultiplayerAbillityPoints key and the
    /// fighter comes from ShowMultiplayerFighter.DummyFighter. Start skips list building, bar
    /// sizing and model creation, and Re_Calc_Bars leaves bar widths alone.
    /// </summary>
    public bool MultiplayerBool;

    /// <summary>
    /// Anchor for the model. CreatePlayer1 scales it by the fighter's height, spawns the model at
    /// its position and rotation, and parents the model to it.
    /// </summary>
    public GameObject Player1GO;
	/// <summary>
	/// Fighter whose stats are shown and raised. Every ADD_ and Recalc_ method reads and writes
	/// through this reference, and CreatePlayer1 replaces it with the chosen list fighter's
	/// component.
	/// </summary>
	public FighterStats Script_Prefab_Player1;
	/// <summary>
	/// Index of the shown fighter inside the list chosen by WeightClass_Counter. The swipe methods
	/// wrap it at both ends, and ChangeWeightClass resets it to 0.
	/// </summary>
	public int Player1Counter;
    /// <summary>
    /// Model spawned by the last CreatePlayer1 call. It is destroyed before the next model is
    /// spawned, so only one model stays under the anchor.
    /// </summary>
    public GameObject PreviousPlayer1GO;
    public GameObject PreviousPlayer2GO;

    public GameObject Light_Weight;

    /// <summary>
    /// Shown when the chosen attribute already equals the value on the fighter's Resources prefab.
    /// </summary>
    public GameObject MAX_AbillityPointsBorderGO;
/// <summary>
/// Shown when the five current attributes add up to at least the sum of the prefab's five
/// attributes.
/// </summary>
public GameObject Max_PermanentBorderGO;

    public Text Player1Name;
    public Text Player1SurName;
    public Text Player1Power;
    public Text Player1Health;
    public Text Player1Speed;
    public Text Player1Stamina;
	public Text Player1Defence;
	public Text Player1TotalStrength;

    public Text Player1Country;
    public Text Player1Style;
    public Image Player1WeightClassImage;
    public Image Player1FlagImage;
    /// <summary>
    /// Bars whose width Re_Calc_Bars sets from one attribute value each; only the health bar's
    /// starting width is measured.
    /// </summary>
    public Image HealthBar_Image;
    public Image PowerBar_Image;
    public Image StaminaBar_Image;
    public Image SpeedBar_Image;
    public Image Defence_Image;
    /// <summary>
    /// Width of the health bar as laid out when Start runs; it stands for an attribute value of
    /// 2000.
    /// </summary>
    public float BarStartSize;
    /// <summary>
    /// Width per attribute point, BarStartSize / 2000. A 400-wide bar gives 0.2, so an attribute of
    /// 1000 draws 200 wide. Start sets it only in single player.
    /// </summary>
    public float Bar_Multiplikator;

    public List<GameObject> AllFighters = new List<GameObject>();
    /// <summary>
    /// Single-player source list, copied from LoadCustomPlayers in Start and then split by weight
    /// class.
    /// </summary>
    public List<GameObject> AllAvaibleFighters = new List<GameObject>();
    /// <summary>
    /// Quick-fight fighters per class. The swipe methods index these with Player1Counter, so a list
    /// being browsed must hold at least one fighter or the lookup fails.
    /// </summary>
    public List<GameObject> Light_Weight_list = new List<GameObject>();
    public List<GameObject> Middle_Weight_list = new List<GameObject>();
    public List<GameObject> Heavy_Weight_list = new List<GameObject>();

    /// <summary>
    /// Class highlight images, indexed 0 light, 1 middle, 2 heavy to match WeightClass_Counter. The
    /// chosen one is white and the rest gray, and at least three entries are needed.
    /// </summary>
    public List<Image> Weight_Clasees_image = new List<Image>();

    /// <summary>
    /// Raised by one for each class list in which Start finds the stored career fighter.
    /// </summary>
    public int Career_Fist_Time_Int;

    /// <summary>
    /// Carries the component that redraws the point balance: GlobalAbillityPoints in single player,
    /// GlobalMultiplayerAttributes in multiplayer.
    /// </summary>
    public GameObject Global_AbillityPointsGO;

    public GameObject BeepSoundGO;
    public GameObject Add_AbillitySound_GO;
    /// <summary>
    /// Points spent per press and the base size of the gain. Each ADD_ method sets it from the
    /// balance before using it.
    /// </summary>
    int ToBoostInt;
    /// <summary>
    /// Balance read from ObscuredPrefs at the start of each ADD_ method and written back after the
    /// deduction.
    /// </summary>
    int GetCurrentAbillityPoints;
    /// <summary>
    /// Name on the prefab saved as the current career fighter. Start matches it against the class
    /// lists.
    /// </summary>
    string nameOfMyCurrentCareerFighter;

    int pressedCounter;
    /// <summary>
    /// 0, 1 or 2 for light, middle or heavy. It picks the list the swipe methods walk and the image
    /// that is highlighted.
    /// </summary>
    int WeightClass_Counter;
    /// <summary>
    /// Gain factors that shrink as an attribute grows. An attribute's table index is how many whole
    /// hundreds it lies above 100.
    /// </summary>
    public List<float> Attribute_Multiplier = new List<float>();

    /// <summary>
    /// Runs the setup once. In multiplayer only the factor table and the DummyFighter reference are
    /// set, because everything after that sits inside the single-player branch.
    /// </summary>
    void Start()
	{

        // Entry 0 is 1.0 and the loop appends 20 more, each 0.91 of the one before: 0.91, 0.8281
        // and so on, down to about 0.1516 at entry 20. Any ADD_ call or Recalc_Health indexes this
        // table, so it must be filled first.
        Attribute_Multiplier.Add(1.00f);
        for (int i = 0; i < 20; i++)
        {
            Attribute_Multiplier.Add(Attribute_Multiplier[i] * 0.91f);

        }
    


if(MultiplayerBool == false)
{ 
        // Copies each custom fighter offered by the LoadCustomPlayers component on the same
        // object.
        for (int i = 0; i < GetComponent<LoadCustomPlayers>().All_MY_Avaible_CustomFighters.Count; i++)
        {
            AllAvaibleFighters.Add(GetComponent<LoadCustomPlayers>().All_MY_Avaible_CustomFighters[i]);

        }
}
else
{
    // Multiplayer edits a single dummy fighter instead of browsing class lists.
    Script_Prefab_Player1 = GetComponent<ShowMultiplayerFighter>().DummyFighter;

}


        if (MultiplayerBool == false)
        { 
        for (int i = 0; i < AllAvaibleFighters.Count; i++)
        {
            // Weight_Classes is called before WeightClassString is compared. Only fighters flagged
            // QuickFight are sorted, and a class string matching none of the three names puts the
            // fighter in no list.
            FighterStats Player1_Script_Super = AllAvaibleFighters[i].GetComponent<FighterStats>();
            Player1_Script_Super.Weight_Classes();
            if (Player1_Script_Super.QuickFight == true && Player1_Script_Super.WeightClassString == "Lightweight")
            {
                Light_Weight_list.Add(AllAvaibleFighters[i]);

            }

            if (Player1_Script_Super.QuickFight == true && Player1_Script_Super.WeightClassString == "Middleweight")
            {
                Middle_Weight_list.Add(AllAvaibleFighters[i]);

            }

            if (Player1_Script_Super.QuickFight == true && Player1_Script_Super.WeightClassString == "Heavyweight")
            {
                Heavy_Weight_list.Add(AllAvaibleFighters[i]);

            }

        }

        // The health bar's width becomes the reference for all five bars, so the bars should start
        // at the same width.
        RectTransform rectTransform_1 = HealthBar_Image.GetComponent(typeof(RectTransform)) as RectTransform;
        BarStartSize = rectTransform_1.sizeDelta.x;
        Bar_Multiplikator = BarStartSize / 2000;

         // Every class image starts gray; the search below turns the stored fighter's class white.
         for (int i = 0; i < Weight_Clasees_image.Count ; i++)
                {
                        Weight_Clasees_image[i].color = Color.gray;
                }

                                // Name written by the last single-player CreatePlayer1. The prefab
                                // under that name in Resources/Fighters identifies the career
                                // fighter.
                                string LastSelectedCareerFighter = ObscuredPrefs.GetString("Current_Career_Fighter");
            GameObject MyFighterGO = Resources.Load("Fighters/" + LastSelectedCareerFighter) as GameObject;
            if (MyFighterGO)
            {

                nameOfMyCurrentCareerFighter = MyFighterGO.GetComponent<FighterStats>().Name;

    // Each of the three searches shows the matching fighter and counts the match. Setting i to
    // 1000 stops the loop at the first match in any list shorter than that.
    for (int i = 0; i < Light_Weight_list.Count ; i++)
    {
        if (Light_Weight_list[i].GetComponent<FighterStats>().Name == nameOfMyCurrentCareerFighter)
        {
            CreatePlayer1(Light_Weight_list[i], Player1GO);
            i = 1000;
            Career_Fist_Time_Int += 1;
        }
    }

    for (int i = 0; i < Middle_Weight_list.Count; i++)
    {
        if (Middle_Weight_list[i].GetComponent<FighterStats>().Name == nameOfMyCurrentCareerFighter)
        {
            CreatePlayer1(Middle_Weight_list[i], Player1GO);
            i = 1000;
                        Career_Fist_Time_Int += 1;
        }
    }

    for (int i = 0; i < Heavy_Weight_list.Count; i++)
    {
        if (Heavy_Weight_list[i].GetComponent<FighterStats>().Name == nameOfMyCurrentCareerFighter)
        {
            CreatePlayer1(Heavy_Weight_list[i], Player1GO);
            i = 1000;
                        Career_Fist_Time_Int += 1;
        }
    }
   }

                // Empty when no prefab exists under the stored name, which sends control to the
                // fallback at the end. Otherwise the same name drives a second lookup.
                string PlayerName = MyFighterGO ? MyFighterGO.GetComponent<FighterStats>().Name : string.Empty;
   if(PlayerName != string.Empty)
            {
                // The second pass reloads the prefab to read its class, then finds the fighter's
                // index in that class list. WeightClass_Counter, Player1Counter and the white
                // class image then match the shown fighter, and later swipes continue from its
                // neighbours. A fighter already shown by a search above is built a second time
                // here.
                GameObject Player1_GO_Ressource = Resources.Load("Fighters/" + PlayerName) as GameObject;        
                FighterStats Player1_Script = Player1_GO_Ressource.GetComponent<FighterStats>();

                Player1_Script.Weight_Classes();

    if (Player1_Script.WeightClassString == "Lightweight")
    {
        for (int i = 0; i < Light_Weight_list.Count; i++)
        {
            if (Light_Weight_list[i].GetComponent<FighterStats>().Name == PlayerName)
            {
                CreatePlayer1(Light_Weight_list[i], Player1GO);
                                        // Lightweight is class 0. The index i is kept so
                                        // Player1SwipeL and Player1SwipeR step to this fighter's
                                        // neighbours.
                                        WeightClass_Counter = 0;
                                        Player1Counter = i;
                                        Weight_Clasees_image[0].color = Color.white;

            }

        }
    }

    if (Player1_Script.WeightClassString == "Middleweight")
    {
        for (int i = 0; i < Middle_Weight_list.Count; i++)
        {
            if (Middle_Weight_list[i].GetComponent<FighterStats>().Name == PlayerName)
            {
                CreatePlayer1(Middle_Weight_list[i], Player1GO);
                                        WeightClass_Counter = 1;
                                        Player1Counter = i;
                                        Weight_Clasees_image[1].color = Color.white;

            }
        }
    }

    if (Player1_Script.WeightClassString == "Heavyweight")
    {
        for (int i = 0; i < Heavy_Weight_list.Count; i++)
        {
            if (Heavy_Weight_list[i].GetComponent<FighterStats>().Name == PlayerName)
            {
                CreatePlayer1(Heavy_Weight_list[i], Player1GO);
                                        WeightClass_Counter = 2;
                                        Player1Counter = i;
                                        Weight_Clasees_image[2].color = Color.white;
            }
        }
    }
 }
else
{
 // Fallback when no career fighter is stored: the first lightweight fighter, which needs
 // Light_Weight_list to be non-empty. No class image is turned white here.
 CreatePlayer1(Light_Weight_list[0], Player1GO);

}

        }


    }

    /// <summary>
    /// Sets a bar's width to the attribute times Bar_Multiplikator and keeps its height; 750 with a
    /// multiplier of 0.2 gives 150. In multiplayer it leaves the bar as it is.
    /// </summary>
    void Re_Calc_Bars(Image Bar_Iamge,float Current_Attribute_Value)
    {
        if(MultiplayerBool == false)
        {
        RectTransform rectTransform2 = (Bar_Iamge.GetComponent(typeof(RectTransform)) as RectTransform);
        rectTransform2.sizeDelta = new Vector2(Current_Attribute_Value * Bar_Multiplikator, rectTransform2.sizeDelta.y);

        }
    }


    /// <summary>
    /// Adds HealthF, scaled by the table, but only while Health is below the Resources prefab's
    /// Health. It spends no points, applies no TrainingBoost and caps at 2000 instead of at the
    /// prefab value.
    /// </summary>
    public void Recalc_Health(float HealthF)
    {

        GameObject Player1_GO_Ressource = Resources.Load("Fighters/" + Script_Prefab_Player1.Name) as GameObject;
        if (Script_Prefab_Player1.Health < Player1_GO_Ressource.GetComponent<FighterStats>().Health)
        {
           
            // Table index: (Health − 100) / 100, truncated toward zero. So 350 gives 2.5, then 2,
            // then factor 0.8281, and values just above 0 up to 199 use 1.0. The index stays
            // inside the 21 entries only for values above 0 and below 2200.
            float Rounded_Power = (Script_Prefab_Player1.Health - 100) / 100;
            int Rounds_Power = (int)Rounded_Power;
            Script_Prefab_Player1.Health += HealthF * Attribute_Multiplier[Rounds_Power];

             // The permanent boost is a stored percentage per fighter. Labels and totals show
             // value + value × boost / 100 in float math, so 1200 with a boost of 10 reads 1320.
             int Current_PermanentBoost = ObscuredPrefs.GetInt("PermanentBoost" + Script_Prefab_Player1.Name);
             float TotalFighterStrength = Script_Prefab_Player1.Health + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Power + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Speed;
             TotalFighterStrength = TotalFighterStrength + (TotalFighterStrength * Current_PermanentBoost / 100);
             // The total is formatted without decimals and is summed before the 2000 cap that
             // follows.
             Player1TotalStrength.text = TotalFighterStrength.ToString("0");

            
            if(Script_Prefab_Player1.Health >= 2000)
            {
            Script_Prefab_Player1.Health = 2000;
            }
            // Saved through ES2 under the fighter's name with the attribute as tag. Because it is
            // written after the cap, the stored value is at most 2000.
            ES2.Save(Script_Prefab_Player1.Health, Script_Prefab_Player1.Name + ".txt?tag" + "=" + "Health");
            Player1Health.text = (Script_Prefab_Player1.Health + (Script_Prefab_Player1.Health * Current_PermanentBoost / 100)).ToString("0.0");
            Re_Calc_Bars(HealthBar_Image, Script_Prefab_Player1.Health);
        }

    }

    /// <summary>
    /// Power counterpart of Recalc_Health, except that PowerF is added as given, with no table
    /// factor.
    /// </summary>
    public void Recalc_Power(float PowerF)
    {

        GameObject Player1_GO_Ressource = Resources.Load("Fighters/" + Script_Prefab_Player1.Name) as GameObject;
        if (Script_Prefab_Player1.Power < Player1_GO_Ressource.GetComponent<FighterStats>().Power)
        {
            Script_Prefab_Player1.Power += PowerF;
             int Current_PermanentBoost = ObscuredPrefs.GetInt("PermanentBoost" + Script_Prefab_Player1.Name);
             float TotalFighterStrength = Script_Prefab_Player1.Health + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Power + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Speed;
             TotalFighterStrength = TotalFighterStrength + (TotalFighterStrength * Current_PermanentBoost / 100);
             Player1TotalStrength.text = TotalFighterStrength.ToString("0");

            if(Script_Prefab_Player1.Power >= 2000)
            {
            Script_Prefab_Player1.Power = 2000;
            }
            ES2.Save(Script_Prefab_Player1.Power, Script_Prefab_Player1.Name + ".txt?tag" + "=" + "Power");
            Player1Power.text = (Script_Prefab_Player1.Power + (Script_Prefab_Player1.Power * Current_PermanentBoost / 100)).ToString("0.0");
            Re_Calc_Bars(PowerBar_Image, Script_Prefab_Player1.Power);


        }

    }

    /// <summary>
    /// Stamina counterpart of Recalc_Power: adds StaminaF unscaled while Stamina is below the
    /// prefab's value, then caps at 2000, saves, relabels and resizes the bar.
    /// </summary>
    public void Recalc_Stamina(float StaminaF)
    {

        GameObject Player1_GO_Ressource = Resources.Load("Fighters/" + Script_Prefab_Player1.Name) as GameObject;
        if (Script_Prefab_Player1.Stamina < Player1_GO_Ressource.GetComponent<FighterStats>().Stamina)
        {
            Script_Prefab_Player1.Stamina += StaminaF;
             int Current_PermanentBoost = ObscuredPrefs.GetInt("PermanentBoost" + Script_Prefab_Player1.Name);
             float TotalFighterStrength = Script_Prefab_Player1.Health + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Power + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Speed;
             TotalFighterStrength = TotalFighterStrength + (TotalFighterStrength * Current_PermanentBoost / 100);
             Player1TotalStrength.text = TotalFighterStrength.ToString("0");

            if(Script_Prefab_Player1.Stamina >= 2000)
            {
            Script_Prefab_Player1.Stamina = 2000;
            }
            ES2.Save(Script_Prefab_Player1.Stamina, Script_Prefab_Player1.Name + ".txt?tag" + "=" + "Stamina");
            Player1Stamina.text = (Script_Prefab_Player1.Stamina + (Script_Prefab_Player1.Stamina * Current_PermanentBoost / 100)).ToString("0.0");
            Re_Calc_Bars(StaminaBar_Image, Script_Prefab_Player1.Stamina);


        }

    }

    /// <summary>
    /// Speed counterpart of Recalc_Power, with the same prefab gate, unscaled addition and 2000
    /// cap.
    /// </summary>
    public void Recalc_Speed(float SpeedF)
    {

        GameObject Player1_GO_Ressource = Resources.Load("Fighters/" + Script_Prefab_Player1.Name) as GameObject;
        if (Script_Prefab_Player1.Speed < Player1_GO_Ressource.GetComponent<FighterStats>().Speed)
        {
            Script_Prefab_Player1.Speed += SpeedF;
             int Current_PermanentBoost = ObscuredPrefs.GetInt("PermanentBoost" + Script_Prefab_Player1.Name);
             float TotalFighterStrength = Script_Prefab_Player1.Health + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Power + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Speed;
             TotalFighterStrength = TotalFighterStrength + (TotalFighterStrength * Current_PermanentBoost / 100);
             Player1TotalStrength.text = TotalFighterStrength.ToString("0");

            if(Script_Prefab_Player1.Speed >= 2000)
            {
            Script_Prefab_Player1.Speed = 2000;
            }

            ES2.Save(Script_Prefab_Player1.Speed, Script_Prefab_Player1.Name + ".txt?tag" + "=" + "Speed");
            Player1Speed.text = (Script_Prefab_Player1.Speed + (Script_Prefab_Player1.Speed * Current_PermanentBoost / 100)).ToString("0.0");
            Re_Calc_Bars(SpeedBar_Image, Script_Prefab_Player1.Speed);


        }

    }

    /// <summary>
    /// Defense counterpart of Recalc_Power. Its label field and bar are Player1Defence and
    /// Defence_Image, and the ES2 tag is Defense.
    /// </summary>
    public void Recalc_Defence(float DefenceF)
    {

        GameObject Player1_GO_Ressource = Resources.Load("Fighters/" + Script_Prefab_Player1.Name) as GameObject;
        if (Script_Prefab_Player1.Defense < Player1_GO_Ressource.GetComponent<FighterStats>().Defense)
        {
            Script_Prefab_Player1.Defense += DefenceF;
             int Current_PermanentBoost = ObscuredPrefs.GetInt("PermanentBoost" + Script_Prefab_Player1.Name);
             float TotalFighterStrength = Script_Prefab_Player1.Health + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Power + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Speed;
             TotalFighterStrength = TotalFighterStrength + (TotalFighterStrength * Current_PermanentBoost / 100);
             Player1TotalStrength.text = TotalFighterStrength.ToString("0");

            if(Script_Prefab_Player1.Defense >= 2000)
            {
            Script_Prefab_Player1.Defense = 2000;
            }
            ES2.Save(Script_Prefab_Player1.Defense, Script_Prefab_Player1.Name + ".txt?tag" + "=" + "Defense");
            Player1Defence.text = (Script_Prefab_Player1.Defense + (Script_Prefab_Player1.Defense * Current_PermanentBoost / 100)).ToString("0.0");
            Re_Calc_Bars(Defence_Image, Script_Prefab_Player1.Defense);


        }

    }

    /// <summary>
    /// Spends points on Power. It reads the balance, picks a step and, in multiplayer, refreshes
    /// the fighter reference. Then it tests three gates in turn: the sum of attributes below the
    /// prefab's sum, Power below the prefab's Power, and a positive balance. A failing gate beeps
    /// and shows its indicator. Only when all three pass are points deducted and Power raised.
    /// </summary>
    public void ADD_Abillity_Points_Power()
    {
        if(MultiplayerBool == false)
        {
        GetCurrentAbillityPoints = ObscuredPrefs.GetInt("AbillityPoints");
        }
        else
        {
        GetCurrentAbillityPoints = ObscuredPrefs.GetInt("MultiplayerAbillityPoints");
        }

       // Step size by balance: 100 or less gives 1, 101–199 gives 5, 200–499 gives 10, and 500 or
       // more gives 25. Each step is no larger than any balance in its band, so a deduction after
       // the > 0 check below never drives the balance negative.
       if (GetCurrentAbillityPoints > 100)
           {
               if (GetCurrentAbillityPoints < 200)
                   {
                       ToBoostInt = 5;
                   }
                   else if (GetCurrentAbillityPoints < 500)
                   {
                       ToBoostInt = 10;
                   }
                   else
                   {
                       ToBoostInt = 25;
                   }
           }
           else
           {
               ToBoostInt = 1;
           }

       // In multiplayer the dummy is fetched again on each press, so the edit goes to the dummy
       // ShowMultiplayerFighter holds at that moment.
       if(MultiplayerBool == true)
       {
       Script_Prefab_Player1 = GetComponent<ShowMultiplayerFighter>().DummyFighter;
       }

        // The prefab stored under the fighter's name in Resources/Fighters holds the ceiling for
        // each attribute and for their sum.
        GameObject Player1_GO_Ressource = Resources.Load("Fighters/" + Script_Prefab_Player1.Name) as GameObject;
        float TotalFighterStrength = Script_Prefab_Player1.Power + Script_Prefab_Player1.Health + Script_Prefab_Player1.Speed + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Stamina;

        FighterStats Player1_script = Player1_GO_Ressource.GetComponent<FighterStats>();
        float TotalCurrentStrength = Player1_script.Power + Player1_script.Health + Player1_script.Speed + Player1_script.Defense + Player1_script.Stamina;
        // Sum gate. When the current five attributes add up to at least the prefab's sum, the
        // press only beeps and shows Max_PermanentBorderGO.
        if (TotalFighterStrength < TotalCurrentStrength)
        {
            if (Script_Prefab_Player1.Power < Player1_GO_Ressource.GetComponent<FighterStats>().Power)
            {
                if (GetCurrentAbillityPoints > 0)
                {

               // The new balance is saved and the display redraws it, by calling
               // CalcAbillityPoints with 0, before the attribute itself changes.
               GetCurrentAbillityPoints = GetCurrentAbillityPoints - ToBoostInt;

                   if(MultiplayerBool == false)
                   {           
                ObscuredPrefs.SetInt("AbillityPoints", GetCurrentAbillityPoints);
                Global_AbillityPointsGO.GetComponent<GlobalAbillityPoints>().CalcAbillityPoints(0);
                   }
                   else
                   {            
                ObscuredPrefs.SetInt("MultiplayerAbillityPoints", GetCurrentAbillityPoints);
                Global_AbillityPointsGO.GetComponent<GlobalMultiplayerAttributes>().CalcAbillityPoints(0);
                   }


            // Same table index as in Recalc_Health, taken from the current Power.
            float Rounded_Power = (Script_Prefab_Player1.Power - 100) / 100;
            int Rounds_Power = (int)Rounded_Power;

                    // Gain = step × table factor × TrainingBoost. With 250 points (step 10), Power
                    // 350 (factor 0.8281) and TrainingBoost 1 this adds 8.281, and the result is
                    // then held at the prefab's Power.
                    Script_Prefab_Player1.Power += ToBoostInt * Attribute_Multiplier[Rounds_Power] * Script_Prefab_Player1.TrainingBoost;
                    if (Script_Prefab_Player1.Power >= Player1_GO_Ressource.GetComponent<FighterStats>().Power)
                    {
                        Script_Prefab_Player1.Power = Player1_GO_Ressource.GetComponent<FighterStats>().Power;
                    }

                    // The total and the label include the permanent boost percentage; the bar
                    // below uses the raw Power.
                    int Current_PermanentBoost = ObscuredPrefs.GetInt("PermanentBoost" + Script_Prefab_Player1.Name);
                    float TotalFighterStrength_2 = Script_Prefab_Player1.Health + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Power + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Speed;

                    TotalFighterStrength_2 = TotalFighterStrength_2 + (TotalFighterStrength_2 * Current_PermanentBoost / 100);
                    Player1TotalStrength.text = TotalFighterStrength_2.ToString("0");

                    if(Script_Prefab_Player1.Power >= 2000)
            {
            Script_Prefab_Player1.Power = 2000;
            }
                    // Saved after both caps, the prefab value and 2000.
                    ES2.Save(Script_Prefab_Player1.Power, Script_Prefab_Player1.Name + ".txt?tag" + "=" + "Power");
                    Player1Power.text = (Script_Prefab_Player1.Power + (Script_Prefab_Player1.Power * Current_PermanentBoost / 100)).ToString("0.0");
                    Re_Calc_Bars(PowerBar_Image, Script_Prefab_Player1.Power);

                Add_AbillitySound_GO.GetComponent<PlaySingleAudio>().SucessSound();

                }
                else
                {
                // Out of points: a beep and, in multiplayer, MP_Points_GO. Nothing is deducted.
                BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
                    if(MultiplayerBool == true)
                    {    
                    MP_Points_GO.SetActive(true);
                    }

                }

            }
            else
            {

               
                // Power already equals the prefab's Power, so the max border is shown and no
                // points are spent.
                ShowMax_Border ();
                BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
                
            }
         }
         else
         {
               BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
                Max_PermanentBorderGO.SetActive(true);

         }

    }


    /// <summary>
    /// Reveals the per-attribute max indicator used by all five ADD_ methods.
    /// </summary>
    void ShowMax_Border ()
    {
        MAX_AbillityPointsBorderGO.SetActive(true);
    }

    /// <summary>
    /// Same gates, step sizes and point handling as the Power version, for Health. Here the 2000
    /// cap runs before the total is summed, so the total and the label both use the capped value.
    /// </summary>
    public void ADD_Abillity_Points_Health()
    {
       if(MultiplayerBool == false)
        {
        GetCurrentAbillityPoints = ObscuredPrefs.GetInt("AbillityPoints");
        }
        else
        {
        GetCurrentAbillityPoints = ObscuredPrefs.GetInt("MultiplayerAbillityPoints");
        }

       if (GetCurrentAbillityPoints > 100)
           {
               if (GetCurrentAbillityPoints < 200)
                   {
                       ToBoostInt = 5;
                   }
                   else if (GetCurrentAbillityPoints < 500)
                   {
                       ToBoostInt = 10;
                   }
                   else
                   {
                       ToBoostInt = 25;
                   }
           }
           else
           {
               ToBoostInt = 1;
           }

       if(MultiplayerBool == true)
       {
       Script_Prefab_Player1 = GetComponent<ShowMultiplayerFighter>().DummyFighter;
       }


        GameObject Player1_GO_Ressource = Resources.Load("Fighters/" + Script_Prefab_Player1.Name) as GameObject;
        float TotalFighterStrength = Script_Prefab_Player1.Power + Script_Prefab_Player1.Health + Script_Prefab_Player1.Speed + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Stamina;

        FighterStats Player1_script = Player1_GO_Ressource.GetComponent<FighterStats>();
        float TotalCurrentStrength = Player1_script.Power + Player1_script.Health + Player1_script.Speed + Player1_script.Defense + Player1_script.Stamina;
        if (TotalFighterStrength < TotalCurrentStrength)
        {
            if (Script_Prefab_Player1.Health < Player1_GO_Ressource.GetComponent<FighterStats>().Health)
            {
                if (GetCurrentAbillityPoints > 0)
                {
               GetCurrentAbillityPoints = GetCurrentAbillityPoints - ToBoostInt;

                   if(MultiplayerBool == false)
                   {           
                ObscuredPrefs.SetInt("AbillityPoints", GetCurrentAbillityPoints);
                Global_AbillityPointsGO.GetComponent<GlobalAbillityPoints>().CalcAbillityPoints(0);
                   }
                   else
                   {            
                ObscuredPrefs.SetInt("MultiplayerAbillityPoints", GetCurrentAbillityPoints);
                Global_AbillityPointsGO.GetComponent<GlobalMultiplayerAttributes>().CalcAbillityPoints(0);
                   }

            // Table index from the current Health; Health 1000 gives 9, with factor 0.91^9 ≈
            // 0.4279.
            float Rounded_Power = (Script_Prefab_Player1.Health - 100) / 100;
            int Rounds_Power = (int)Rounded_Power;


                    // With 150 points (step 5), Health 1000 and TrainingBoost 1, Health gains
                    // about 5 × 0.4279 ≈ 2.14 before the prefab cap.
                    Script_Prefab_Player1.Health += ToBoostInt * Attribute_Multiplier[Rounds_Power] * Script_Prefab_Player1.TrainingBoost;
                    if (Script_Prefab_Player1.Health >= Player1_GO_Ressource.GetComponent<FighterStats>().Health)
                    {
                        Script_Prefab_Player1.Health = Player1_GO_Ressource.GetComponent<FighterStats>().Health;
                    }
                    if(Script_Prefab_Player1.Health >= 2000)
            {
            Script_Prefab_Player1.Health = 2000;
            }

                    int Current_PermanentBoost = ObscuredPrefs.GetInt("PermanentBoost" + Script_Prefab_Player1.Name);
                    float TotalFighterStrength_2 = Script_Prefab_Player1.Health + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Power + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Speed;
                    TotalFighterStrength_2 = TotalFighterStrength_2 + (TotalFighterStrength_2 * Current_PermanentBoost / 100);
                    Player1TotalStrength.text = TotalFighterStrength_2.ToString("0");

                    ES2.Save(Script_Prefab_Player1.Health, Script_Prefab_Player1.Name + ".txt?tag" + "=" + "Health");
                    Player1Health.text = (Script_Prefab_Player1.Health + (Script_Prefab_Player1.Health * Current_PermanentBoost / 100)).ToString("0.0");
                    Re_Calc_Bars(HealthBar_Image, Script_Prefab_Player1.Health);

                    Add_AbillitySound_GO.GetComponent<PlaySingleAudio>().SucessSound();
                }
                else
                {
                // No points left, so a beep and, in multiplayer, the points indicator; Health is
                // untouched.
                BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
                    if(MultiplayerBool == true)
                   {    
                    MP_Points_GO.SetActive(true);
                   }
                }

            }
            else
            {
                ShowMax_Border ();
                BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
            }
         }
         else
         {
             BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
                Max_PermanentBorderGO.SetActive(true);

         }

    }


    /// <summary>
    /// Stamina version of the upgrade, in the same order as the Health version: prefab cap, then
    /// 2000 cap, then the total and label.
    /// </summary>
    public void ADD_Abillity_Points_Stamina()
    {
        if(MultiplayerBool == false)
        {
        GetCurrentAbillityPoints = ObscuredPrefs.GetInt("AbillityPoints");
        }
        else
        {
        GetCurrentAbillityPoints = ObscuredPrefs.GetInt("MultiplayerAbillityPoints");
        }

       if (GetCurrentAbillityPoints > 100)
           {
               if (GetCurrentAbillityPoints < 200)
                   {
                       ToBoostInt = 5;
                   }
                   else if (GetCurrentAbillityPoints < 500)
                   {
                       ToBoostInt = 10;
                   }
                   else
                   {
                       ToBoostInt = 25;
                   }
           }
           else
           {
               ToBoostInt = 1;
           }

       if(MultiplayerBool == true)
       {
       Script_Prefab_Player1 = GetComponent<ShowMultiplayerFighter>().DummyFighter;
       }

        GameObject Player1_GO_Ressource = Resources.Load("Fighters/" + Script_Prefab_Player1.Name) as GameObject;
        float TotalFighterStrength = Script_Prefab_Player1.Power + Script_Prefab_Player1.Health + Script_Prefab_Player1.Speed + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Stamina;

        FighterStats Player1_script = Player1_GO_Ressource.GetComponent<FighterStats>();
        float TotalCurrentStrength = Player1_script.Power + Player1_script.Health + Player1_script.Speed + Player1_script.Defense + Player1_script.Stamina;
        if (TotalFighterStrength < TotalCurrentStrength)
        {
            if (Script_Prefab_Player1.Stamina < Player1_GO_Ressource.GetComponent<FighterStats>().Stamina)
            {
                if (GetCurrentAbillityPoints > 0)
                {

               GetCurrentAbillityPoints = GetCurrentAbillityPoints - ToBoostInt;

                   if(MultiplayerBool == false)
                   {           
                ObscuredPrefs.SetInt("AbillityPoints", GetCurrentAbillityPoints);
                Global_AbillityPointsGO.GetComponent<GlobalAbillityPoints>().CalcAbillityPoints(0);
                   }
                   else
                   {            
                ObscuredPrefs.SetInt("MultiplayerAbillityPoints", GetCurrentAbillityPoints);
                Global_AbillityPointsGO.GetComponent<GlobalMultiplayerAttributes>().CalcAbillityPoints(0);
                   }

            // Any Stamina from just above 0 up to 199 maps to index 0 and the full factor 1.0.
            float Rounded_Power = (Script_Prefab_Player1.Stamina - 100) / 100;
            int Rounds_Power = (int)Rounded_Power;

                    // Stamina 150 with 600 points (step 25) and TrainingBoost 1 gains 25; a
                    // TrainingBoost of 2 doubles that to 50.
                    Script_Prefab_Player1.Stamina += ToBoostInt * Attribute_Multiplier[Rounds_Power] * Script_Prefab_Player1.TrainingBoost;
                    if (Script_Prefab_Player1.Stamina >= Player1_GO_Ressource.GetComponent<FighterStats>().Stamina)
                    {
                        Script_Prefab_Player1.Stamina = Player1_GO_Ressource.GetComponent<FighterStats>().Stamina;
                    }

                    if(Script_Prefab_Player1.Stamina >= 2000)
            {
            Script_Prefab_Player1.Stamina = 2000;
            }
                    int Current_PermanentBoost = ObscuredPrefs.GetInt("PermanentBoost" + Script_Prefab_Player1.Name);
                    float TotalFighterStrength_2 = Script_Prefab_Player1.Health + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Power + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Speed;
                    TotalFighterStrength_2 = TotalFighterStrength_2 + (TotalFighterStrength_2 * Current_PermanentBoost / 100);
                    Player1TotalStrength.text = TotalFighterStrength_2.ToString("0");

                    ES2.Save(Script_Prefab_Player1.Stamina, Script_Prefab_Player1.Name + ".txt?tag" + "=" + "Stamina");
                    Player1Stamina.text = (Script_Prefab_Player1.Stamina + (Script_Prefab_Player1.Stamina  * Current_PermanentBoost / 100)).ToString("0.0");
                    Re_Calc_Bars(StaminaBar_Image, Script_Prefab_Player1.Stamina);

                    Add_AbillitySound_GO.GetComponent<PlaySingleAudio>().SucessSound();
                }
                else
                {
                // Zero or negative balance, so only the beep and, in multiplayer, the points
                // indicator.
                BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
                    if(MultiplayerBool == true)
                   {    
                    MP_Points_GO.SetActive(true);
                   }
                }

            }
            else
            {
                ShowMax_Border ();
                BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
            }
         }
         else
         {
             BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
                Max_PermanentBorderGO.SetActive(true);
         }

    }


    /// <summary>
    /// Speed version of the upgrade, in the same order as Stamina: prefab cap and 2000 cap before
    /// the total and label.
    /// </summary>
    public void ADD_Abillity_Points_Speed()
    {
        if(MultiplayerBool == false)
        {
        GetCurrentAbillityPoints = ObscuredPrefs.GetInt("AbillityPoints");
        }
        else
        {
        GetCurrentAbillityPoints = ObscuredPrefs.GetInt("MultiplayerAbillityPoints");
        }

       if (GetCurrentAbillityPoints > 100)
           {
               if (GetCurrentAbillityPoints < 200)
                   {
                       ToBoostInt = 5;
                   }
                   else if (GetCurrentAbillityPoints < 500)
                   {
                       ToBoostInt = 10;
                   }
                   else
                   {
                       ToBoostInt = 25;
                   }
           }
           else
           {
               ToBoostInt = 1;
           }

       if(MultiplayerBool == true)
       {
       Script_Prefab_Player1 = GetComponent<ShowMultiplayerFighter>().DummyFighter;
       }

        GameObject Player1_GO_Ressource = Resources.Load("Fighters/" + Script_Prefab_Player1.Name) as GameObject;
        float TotalFighterStrength = Script_Prefab_Player1.Power + Script_Prefab_Player1.Health + Script_Prefab_Player1.Speed + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Stamina;

        FighterStats Player1_script = Player1_GO_Ressource.GetComponent<FighterStats>();
        float TotalCurrentStrength = Player1_script.Power + Player1_script.Health + Player1_script.Speed + Player1_script.Defense + Player1_script.Stamina;
        if (TotalFighterStrength < TotalCurrentStrength)
        {
            if (Script_Prefab_Player1.Speed < Player1_GO_Ressource.GetComponent<FighterStats>().Speed)
            {
                if (GetCurrentAbillityPoints > 0)
                {

               GetCurrentAbillityPoints = GetCurrentAbillityPoints - ToBoostInt;

                   if(MultiplayerBool == false)
                   {           
                ObscuredPrefs.SetInt("AbillityPoints", GetCurrentAbillityPoints);
                Global_AbillityPointsGO.GetComponent<GlobalAbillityPoints>().CalcAbillityPoints(0);
                   }
                   else
                   {            
                ObscuredPrefs.SetInt("MultiplayerAbillityPoints", GetCurrentAbillityPoints);
                Global_AbillityPointsGO.GetComponent<GlobalMultiplayerAttributes>().CalcAbillityPoints(0);
                   }

            // Speed 1950 gives (1850 / 100) = 18.5, truncated to 18, with factor about 0.1831, so
            // a 1-point step adds about 0.18.
            float Rounded_Power = (Script_Prefab_Player1.Speed - 100) / 100;
            int Rounds_Power = (int)Rounded_Power;

                    // The factor shrinks the gain as Speed rises, so the same step buys less at
                    // higher values.
                    Script_Prefab_Player1.Speed += ToBoostInt * Attribute_Multiplier[Rounds_Power] * Script_Prefab_Player1.TrainingBoost;
                    if (Script_Prefab_Player1.Speed >= Player1_GO_Ressource.GetComponent<FighterStats>().Speed)
                    {
                        Script_Prefab_Player1.Speed = Player1_GO_Ressource.GetComponent<FighterStats>().Speed;
                    }

                    if(Script_Prefab_Player1.Speed >= 2000)
            {
            Script_Prefab_Player1.Speed = 2000;
            }
                    int Current_PermanentBoost = ObscuredPrefs.GetInt("PermanentBoost" + Script_Prefab_Player1.Name);
                    float TotalFighterStrength_2 = Script_Prefab_Player1.Health + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Power + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Speed;
                    TotalFighterStrength_2 = TotalFighterStrength_2 + (TotalFighterStrength_2 * Current_PermanentBoost / 100);
                    Player1TotalStrength.text = TotalFighterStrength_2.ToString("0");

                    ES2.Save(Script_Prefab_Player1.Speed, Script_Prefab_Player1.Name + ".txt?tag" + "=" + "Speed");
                    Player1Speed.text = (Script_Prefab_Player1.Speed + (Script_Prefab_Player1.Speed * Current_PermanentBoost / 100)).ToString("0.0");
                    Re_Calc_Bars(SpeedBar_Image, Script_Prefab_Player1.Speed);

                    Add_AbillitySound_GO.GetComponent<PlaySingleAudio>().SucessSound();

                }
                else
                {
                BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
                    if(MultiplayerBool == true)
                   {    
                    MP_Points_GO.SetActive(true);
                   }
                }

            }
            else
            {
                ShowMax_Border ();
                BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
            }
         }
         else
         {
               BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
            Max_PermanentBorderGO.SetActive(true);
         }

    }


    /// <summary>
    /// Defense version of the upgrade. As in the Power version, the total is summed after the
    /// prefab cap but before the 2000 cap.
    /// </summary>
    public void ADD_Abillity_Points_Defense()
    {
        if(MultiplayerBool == false)
        {
        GetCurrentAbillityPoints = ObscuredPrefs.GetInt("AbillityPoints");
        }
        else
        {
        GetCurrentAbillityPoints = ObscuredPrefs.GetInt("MultiplayerAbillityPoints");
        }

       if (GetCurrentAbillityPoints > 100)
           {
               if (GetCurrentAbillityPoints < 200)
                   {
                       ToBoostInt = 5;
                   }
                   else if (GetCurrentAbillityPoints < 500)
                   {
                       ToBoostInt = 10;
                   }
                   else
                   {
                       ToBoostInt = 25;
                   }
           }
           else
           {
               ToBoostInt = 1;
           }

       if(MultiplayerBool == true)
       {
       Script_Prefab_Player1 = GetComponent<ShowMultiplayerFighter>().DummyFighter;
       }

        GameObject Player1_GO_Ressource = Resources.Load("Fighters/" + Script_Prefab_Player1.Name) as GameObject;
        float TotalFighterStrength = Script_Prefab_Player1.Power + Script_Prefab_Player1.Health + Script_Prefab_Player1.Speed + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Stamina;

        FighterStats Player1_script = Player1_GO_Ressource.GetComponent<FighterStats>();
        float TotalCurrentStrength = Player1_script.Power + Player1_script.Health + Player1_script.Speed + Player1_script.Defense + Player1_script.Stamina;
        if (TotalFighterStrength < TotalCurrentStrength)
        {
            if (Script_Prefab_Player1.Defense < Player1_GO_Ressource.GetComponent<FighterStats>().Defense)
            {
                if (GetCurrentAbillityPoints > 0)
                {

               GetCurrentAbillityPoints = GetCurrentAbillityPoints - ToBoostInt;

                   if(MultiplayerBool == false)
                   {           
                ObscuredPrefs.SetInt("AbillityPoints", GetCurrentAbillityPoints);
                Global_AbillityPointsGO.GetComponent<GlobalAbillityPoints>().CalcAbillityPoints(0);
                   }
                   else
                   {            
                ObscuredPrefs.SetInt("MultiplayerAbillityPoints", GetCurrentAbillityPoints);
                Global_AbillityPointsGO.GetComponent<GlobalMultiplayerAttributes>().CalcAbillityPoints(0);
                   }

            // Table index from the current Defense, computed as for the other attributes.
            float Rounded_Power = (Script_Prefab_Player1.Defense - 100) / 100;
            int Rounds_Power = (int)Rounded_Power;

                    // Gain is step × factor × TrainingBoost, then held at the prefab's Defense.
                    Script_Prefab_Player1.Defense += ToBoostInt * Attribute_Multiplier[Rounds_Power] * Script_Prefab_Player1.TrainingBoost;
                    if (Script_Prefab_Player1.Defense >= Player1_GO_Ressource.GetComponent<FighterStats>().Defense)
                    {
                        Script_Prefab_Player1.Defense = Player1_GO_Ressource.GetComponent<FighterStats>().Defense;
                    }

                    int Current_PermanentBoost = ObscuredPrefs.GetInt("PermanentBoost" + Script_Prefab_Player1.Name);
                    float TotalFighterStrength_2 = Script_Prefab_Player1.Health + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Power + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Speed;
                    TotalFighterStrength_2 = TotalFighterStrength_2 + (TotalFighterStrength_2 * Current_PermanentBoost / 100);
                    Player1TotalStrength.text = TotalFighterStrength_2.ToString("0");

                    if(Script_Prefab_Player1.Defense >= 2000)
            {
            Script_Prefab_Player1.Defense = 2000;
            }
                    ES2.Save(Script_Prefab_Player1.Defense, Script_Prefab_Player1.Name + ".txt?tag" + "=" + "Defense");
                    Player1Defence.text = (Script_Prefab_Player1.Defense + (Script_Prefab_Player1.Defense * Current_PermanentBoost / 100)).ToString("0.0");
                    Re_Calc_Bars(Defence_Image, Script_Prefab_Player1.Defense);

                    Add_AbillitySound_GO.GetComponent<PlaySingleAudio>().SucessSound();

                }
                else
                {
                // No points left, so a beep and, in multiplayer, MP_Points_GO.
                BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
                    if(MultiplayerBool == true)
                   {    
                    MP_Points_GO.SetActive(true);
                   }
                }

            }
            else
            {
                ShowMax_Border ();
                BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
            }
         }
         else
         {
             BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
                Max_PermanentBorderGO.SetActive(true);
         }

    }



	/// <summary>
	/// Dresses a freshly spawned model from the fighter's data. The body material gets skin,
	/// normal, specular and optional tattoo textures, and the Base meshes get body blend shapes.
	/// For Base, BasePants or an empty mesh name it then sets gloves, hair, beard and shorts. Each
	/// texture is loaded from a Resources folder by a name stored on the fighter.
	/// </summary>
	void ChangeTextures(SkinnedMeshRenderer PlayerMesh, FighterStats Playerer_Script, GameObject PlayerGO)
	{

        // Renderer.materials gives this renderer its own material instances, so these texture
        // changes affect only this model, not the shared material asset.
        PlayerMesh.materials[0].SetTexture("_DiffuseBase", Resources.Load("Skins/" + Playerer_Script.Skin_Name) as Texture);

        PlayerMesh.materials[0].SetTexture("_NormalMap", Resources.Load("Normalmap/" + Playerer_Script.NormalMap_Name) as Texture);
        PlayerMesh.materials[0].SetTexture("_Spec", Resources.Load("SpecularMap/" + Playerer_Script.SpecularMap_Name) as Texture);
	// The tattoo overlay is set only when a tattoo name is present.
	if(Playerer_Script.Tattoo_Name != string.Empty)
	{
 PlayerMesh.materials[0].SetTexture("_Overlay_copy", Resources.Load("Tattoos/" + Playerer_Script.Tattoo_Name) as Texture);

	}


        // Blend shape slots 2, 3, 5 and 6 of the Base meshes receive Fat, Muscle, Afrof and
        // Chinesef.
        if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants")
        {
            PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(2, Playerer_Script.Fat);
            PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(3, Playerer_Script.Muscle);
            PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(5, Playerer_Script.Afrof);
            PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(6, Playerer_Script.Chinesef);
        }

        // An empty mesh name is accepted here but not in the blend-shape block above, so such a
        // mesh gets clothing and hair without body shaping.
        if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == string.Empty || Playerer_Script.Prefab_MeshName == "BasePants")
        {

            // The second material slot takes the gloves texture.
            PlayerMesh.materials[1].mainTexture = Resources.Load("Gloves/" + Playerer_Script.Gloves_Name) as Texture;

            // Hair and beard meshes sit under the head bone. foreach over a Transform visits its
            // direct children, and each child whose name matches is activated and tinted.
            Transform Hairsource = PlayerGO.transform.FindDeepChild("Bip001 Head");

            foreach (Transform t in Hairsource)
            {
                if (t.name == Playerer_Script.Hair_Name)
                {
                    t.gameObject.SetActive(true);
                    // HairColorSwitch and ColorSwitchFunc run before HairColorSetup is read for
                    // the tint.
                    Playerer_Script.HairColorSwitch();
                    Playerer_Script.ColorSwitchFunc();
                    t.gameObject.GetComponent<MeshRenderer>().material.color = Playerer_Script.HairColorSetup;

                }
            }

            foreach (Transform t in Hairsource)
            {
                if (t.name == Playerer_Script.Beard_Name)
                {
                    t.gameObject.SetActive(true);
                    Playerer_Script.HairColorSwitch();
                    Playerer_Script.ColorSwitchFunc();

                    // A beard may carry a MeshRenderer or a SkinnedMeshRenderer; each one present
                    // is tinted.
                    if (t.gameObject.GetComponent<MeshRenderer>())
                    {
                        t.gameObject.GetComponent<MeshRenderer>().material.color = Playerer_Script.HairColorSetup;
                    }
                    if (t.gameObject.GetComponent<SkinnedMeshRenderer>())
                    {
                        t.gameObject.GetComponent<SkinnedMeshRenderer>().material.color = Playerer_Script.HairColorSetup;

                        // The skinned beard named Beard Wood follows the body's Fat value through
                        // its blend shape 1.
                        if (t.gameObject.name == "Beard Wood")
                        {
                            t.gameObject.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(1, Playerer_Script.Fat);
                        }

                    }
                }
            }


            // Fighters with pants lose the Shorts child entirely. Otherwise the shorts are
            // retextured only when a shorts name is set, and on the Base meshes they are reshaped
            // by Fat and Muscle.
            if (Playerer_Script.PantsBool == true)
            {
                Transform ShortSource = PlayerGO.transform.FindDeepChild("Shorts");
                Destroy(ShortSource.gameObject);
            }
            if (Playerer_Script.PantsBool == false)
            {
                if (Playerer_Script.Shorts_Name != string.Empty)
                {
                    Transform ShortSource = PlayerGO.transform.FindDeepChild("Shorts");
                    ShortSource.GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture = Resources.Load("Shorts/" + Playerer_Script.Shorts_Name) as Texture;
                    if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants")
                    {
                        ShortSource.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, Playerer_Script.Fat);
                        ShortSource.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(1, Playerer_Script.Muscle);
                    }

                }
            }

            PlayerMesh.materials[0].mainTexture = Resources.Load("Gloves/" + Playerer_Script.Gloves_Name) as Texture;

        }


    }



	/// <summary>
	/// Makes the given list fighter the current one and rebuilds everything shown for it: texts,
	/// bars, flag and class sprites, and a new model under Player_GO that replaces the previous
	/// one. In single player it also records the fighter as the career fighter, which Start reads
	/// on the next load.
	/// </summary>
	void CreatePlayer1(GameObject List_Player, GameObject Player_GO)
	{ 

		Script_Prefab_Player1 = List_Player.GetComponent<FighterStats>();

                if(MultiplayerBool == false)
        {
               ObscuredPrefs.SetString("Current_Career_Fighter", Script_Prefab_Player1.Name);

        }

        // Height scaling of the anchor is 0.16438356 × Height, so a Height of 182.5 gives 30, the
        // same as the fixed x and z scale.
        float calc_height = 0.16438356f * Script_Prefab_Player1.Height;

        Player_GO.transform.localScale = new Vector3(30f, calc_height, 30f);


        
        // Each label shows value plus the permanent boost percentage, while each bar uses the raw
        // value. A Health of 800 with a boost of 5 reads 840.0.
        int Current_PermanentBoost = ObscuredPrefs.GetInt("PermanentBoost" + Script_Prefab_Player1.Name);
        Player1Health.text = (Script_Prefab_Player1.Health + (Script_Prefab_Player1.Health * Current_PermanentBoost / 100)).ToString("0.0");
        Re_Calc_Bars(HealthBar_Image, Script_Prefab_Player1.Health);

        Player1Stamina.text = (Script_Prefab_Player1.Stamina + (Script_Prefab_Player1.Stamina * Current_PermanentBoost / 100)).ToString("0.0");
        Re_Calc_Bars(StaminaBar_Image, Script_Prefab_Player1.Stamina);

        Player1Power.text = (Script_Prefab_Player1.Power + (Script_Prefab_Player1.Power * Current_PermanentBoost / 100)).ToString("0.0");
        Re_Calc_Bars(PowerBar_Image, Script_Prefab_Player1.Power);

        Player1Defence.text = (Script_Prefab_Player1.Defense + (Script_Prefab_Player1.Defense * Current_PermanentBoost / 100)).ToString("0.0");
        Re_Calc_Bars(Defence_Image, Script_Prefab_Player1.Defense);

        Player1Speed.text = (Script_Prefab_Player1.Speed + (Script_Prefab_Player1.Speed * Current_PermanentBoost / 100)).ToString("0.0");
        Re_Calc_Bars(SpeedBar_Image, Script_Prefab_Player1.Speed);
        
        // The total strength uses the same boost formula on the sum of the five attributes and
        // shows no decimals.
        float TotalFighterStrength = Script_Prefab_Player1.Health + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Power + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Speed;
        TotalFighterStrength = TotalFighterStrength + (TotalFighterStrength * Current_PermanentBoost / 100);
        Player1TotalStrength.text = TotalFighterStrength.ToString("0");

        Player1Country.text = Script_Prefab_Player1.CountryName;
        // Fighting_Style runs before FightinStyle_String is read.
        Script_Prefab_Player1.Fighting_Style();
        Player1Style.text = Script_Prefab_Player1.FightinStyle_String;


		// The name texts are optional and are filled only when assigned.
		if(Player1Name)
		{
		Player1Name.text = Script_Prefab_Player1.ShownName;
		}

		if(Player1SurName)
		{
		Player1SurName.text = Script_Prefab_Player1.Surname;
		}

		// Flag and class sprites come from Resources by country name and class string;
		// Weight_Classes runs first so the class string is current.
		Player1FlagImage.sprite = Resources.Load<Sprite>("Flags/" + Script_Prefab_Player1.CountryName);
		Script_Prefab_Player1.Weight_Classes();
		Player1WeightClassImage.sprite = Resources.Load<Sprite>("Weights/" + Script_Prefab_Player1.WeightClassString);

		if (ES2.Exists ("ALL_MY_FIGHTERS.txt?tag" + "=" + Script_Prefab_Player1.Name) == false & Script_Prefab_Player1.ChallengeUnlock == true)
		{
		}

	 



		Script_Prefab_Player1.Fighting_Style();
		Script_Prefab_Player1.Weight_Classes();

        // The previous model is destroyed before spawning, so repeated swipes leave one model on
        // screen.
        if (PreviousPlayer1GO)
        {
        Destroy(PreviousPlayer1GO);
        }

        // Spawned from Resources/PrefabMeshes by the fighter's mesh name, at the anchor's position
        // and rotation.
        GameObject Player1 = Instantiate(Resources.Load("PrefabMeshes/" + Script_Prefab_Player1.Prefab_MeshName, typeof(GameObject)), Player_GO.transform.position, Player_GO.transform.rotation) as GameObject;

        PreviousPlayer1GO = Player1;
        Transform Mesh_1 = Player1.transform.FindDeepChild("Mesh");
        // Scales the model by screen aspect relative to 16:9: 30 on a 16:9 screen, and 30 / 1.778
        // × 1.333 = 22.5 on 4:3. The scale is set before parenting. SetParent below keeps world
        // scale by default, so the anchor's height scaling does not stack onto the model.
        float targetaspect = 16.0f / 9.0f;
        float windowaspect = (float)Screen.width / (float)Screen.height;

        Player1.transform.localScale = (new Vector3(30f, 30f, 30f) / targetaspect) * windowaspect;

        // Mesh_1 is the child named Mesh, whose SkinnedMeshRenderer carries the body materials
        // ChangeTextures edits.
        ChangeTextures(Mesh_1.GetComponent<SkinnedMeshRenderer>(), Script_Prefab_Player1, Player1);




        // The selection animator controller is assigned before the Animator is enabled.
        Player1.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("SelectionAnimP1", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;

        Player1.GetComponent<Animator>().enabled = true;

        Player1.transform.SetParent(Player_GO.transform);

        // The anchor's Animator is rebound after the new model is attached, so its bindings
        // include the new child's transforms.
        Player_GO.GetComponent<Animator>().Rebind();

        // Stored in both modes, unlike Current_Career_Fighter, which is written only in single
        // player.
        ObscuredPrefs.SetString("Player1", Script_Prefab_Player1.Name);

	}


 



    /// <summary>
    /// Steps to the previous fighter of the current class and rebuilds the display.
    /// </summary>
    public void Player1SwipeL()
    {
        Check_WeightClass_Left(WeightClass_Counter);
    }

    /// <summary>
    /// Steps to the next fighter of the current class and rebuilds the display.
    /// </summary>
    public void Player1SwipeR()
    {
        Check_WeightClass_Right(WeightClass_Counter);

    }

    /// <summary>
    /// Switches the class, resets the index to 0 and moves the white highlight, but does not
    /// rebuild the shown fighter. The next swipe does that, showing index 1 after a right swipe or
    /// the last entry after a left swipe. Weight_C_Counter must be a valid index into
    /// Weight_Clasees_image.
    /// </summary>
    public void ChangeWeightClass(int Weight_C_Counter)
    {
        WeightClass_Counter = Weight_C_Counter;
        Player1Counter = 0;

        for (int i = 0; i < Weight_Clasees_image.Count; i++)
        {
            Weight_Clasees_image[i].color = Color.gray;
        }
        Weight_Clasees_image[Weight_C_Counter].color = Color.white;

    }

    /// <summary>
    /// Moves back one place, wrapping from 0 to the last index; with four fighters, index 0 goes to
    /// 3. Values other than 0, 1 and 2 change nothing.
    /// </summary>
    public void Check_WeightClass_Left(int Weight_C_Counter)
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

            default:
                break;
        }


    }

    /// <summary>
    /// Moves forward one place, wrapping past the last index to 0; with four fighters, index 3 goes
    /// to 0. Values other than 0, 1 and 2 change nothing.
    /// </summary>
    public void Check_WeightClass_Right(int Weight_C_Counter)
    {
        switch (Weight_C_Counter)
        {
            case 0:
                Player1Counter++;
                if (Player1Counter > Light_Weight_list.Count - 1)
                {
                    Player1Counter = 0;
                }
                CreatePlayer1(Light_Weight_list[Player1Counter], Player1GO);
                break;

            case 1:
                Player1Counter++;
                if (Player1Counter > Middle_Weight_list.Count - 1)
                {
                    Player1Counter = 0;
                }
                CreatePlayer1(Middle_Weight_list[Player1Counter], Player1GO);
                break;

            case 2:
                Player1Counter++;
                if (Player1Counter > Heavy_Weight_list.Count - 1)
                {
                    Player1Counter = 0;
                }
                CreatePlayer1(Heavy_Weight_list[Player1Counter], Player1GO);
                break;

            default:
                break;

        }

    }


}
