/*
 * Drives a fighter move-selection screen. It picks the displayed fighter from weight-class lists
 * and shows that fighter's stand-up moves for the selected fighting style. It previews a move's
 * attack animation, lets the player buy styles with silver, and upgrades move levels with gold.
 * Start fills the fighter lists, loads every move prefab and sprite from Resources, and calls
 * CreatePlayer1, which spawns the model and then calls either SwipeStyleL (fighters the player
 * built) or Show_Custom_Fighter_Btns (other fighters) to fill the buttons; both paths end in
 * Move_StandUp_Btn_Pressed(0). Style ownership and move levels are read from and written to ES2
 * keys built from the fighter's Name, gold and silver balances live in ObscuredPrefs, and ground
 * moves are handed to a GroundMoves component that is kept in step on every style swipe.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Methods here fetch PlaySingleAudio, GroundMoves and, outside multiplayer, LoadCustomPlayers with
/// GetComponent, so those components must sit on the same GameObject. Several Inspector lists are
/// used in parallel by index and must stay aligned: AllStyles with ALL_Styles_Images, and
/// All_StandUp_Btns with All_Moves_LevelText and AllBtns_Sequences.
/// </summary>
public class Moves_Custom : MonoBehaviour {


    /// <summary>
    /// Chooses between two save layouts. When true, style ownership uses the
    /// ALL_MY_COACHES_Multiplayer key prefix, and Start builds one fighter from the
    /// My_Multiplayer_Fighter save file instead of browsing the weight-class lists.
    /// </summary>
    public bool Multiplayerbool;


    public GameObject SequenceGO;
    public GameObject ShowUnlockBorderGO;
    public GameObject GOld_Price_GeneralGO;
    public Text GoldPriceText;
    public GameObject Hired_Sequence;
    public GameObject HiredBtnGO;
    public GameObject Bloacked_BorderGO;


    public GameObject Player1GO;
    public FighterStats Script_Prefab_Player1;
    /// <summary>
    /// Filled by Start with the LoadCustomPlayers fighters whose QuickFight is set, split by
    /// WeightClassString. Player1Counter indexes whichever list WeightClass_Counter selects. A
    /// fighter whose class string matches none of the three names is left out of all three lists.
    /// </summary>
    public List<GameObject> Light_Weight_list = new List<GameObject>();
    public List<GameObject> Middle_Weight_list = new List<GameObject>();
    public List<GameObject> Heavy_Weight_list = new List<GameObject>();
    /// <summary>
    /// Index of the shown fighter inside the current weight-class list. The Check_WeightClass
    /// methods wrap it at both ends, and ChangeWeightClass resets it to 0.
    /// </summary>
    public int Player1Counter = 0;
    /// <summary>
    /// The model instance spawned by the last CreatePlayer1 call. It is destroyed before the next
    /// model spawns, and its Animator receives the move previews.
    /// </summary>
    public GameObject PreviousPlayer1GO;
    public Text Player1Name;
    public Text Player1SurName;
    public Text Player1Country;
    public Text Player1Style;
    public Image Player1WeightClassImage;
    public Image Player1FlagImage;

    public GameObject GroundMovesGO;
    public GameObject StandupMovesGO;

    /// <summary>
    /// True while the ground tab is shown. UpgradeMove and the swipe handlers use it to send work
    /// to GroundMoves instead of the stand-up logic here.
    /// </summary>
    public bool GroundBool = false;
    public GameObject GroundBtnGO;
    public GameObject StandupBtnGO;
    public GameObject GlobalSilverGo;

    /// <summary>
    /// Counts how many weight-class lists contained the saved career fighter's name during Start.
    /// Zero means no list matched, and the first lightweight is shown instead.
    /// </summary>
    private int Career_Fist_Time_Int; 

    public GameObject BeepSoundGO;

    /// <summary>
    /// Indexed by StyleCounterInt, so it needs one sprite per AllStyles entry in the same order. It
    /// supplies the picture on the locked-style overlay.
    /// </summary>
    public List<Sprite> ALL_Styles_Images = new List<Sprite>();

    /// <summary>
    /// Index of the selected AllStyles entry. The switch statements also map values 0 to 11 to a
    /// FighterStats.FightingStyle in the order Boxing, Kickboxing, Wrestling, Brawling, BJJ,
    /// Karate, Sambo, Judo, Teakwondo, Muay_Thai, Capoeira, Jeet_Kune_Do, so AllStyles must follow
    /// that order for the saved text and enum to agree.
    /// </summary>
    public int StyleCounterInt = 0;
    public Text Fighting_Style_Text;

    public GameObject GlobalGold_GO;

    /// <summary>
    /// Copy of LoadCustomPlayers.All_MY_Avaible_CustomFighters made in Start; it is only filled
    /// outside multiplayer.
    /// </summary>
    public List<GameObject> AllAvaibleFighters = new List<GameObject>();
    /// <summary>
    /// UpgradeBtnGO and Max_Upgrade_GO are shown one at a time depending on the move level, and
    /// Clinch_Btn_GO replaces both when a clinch move is selected.
    /// </summary>
    public GameObject UpgradeBtnGO;
    public GameObject Clinch_Btn_GO;
    public GameObject Max_Upgrade_GO;

    /// <summary>
    /// One-shot guard read by Move_StandUp_Btn_Pressed. Callers set it to true just before
    /// selecting button 0 from code, so the preview attack is skipped, and that method clears it
    /// again so the next real press animates.
    /// </summary>
    bool Do_Not_Perform_The_Move = false;

    /// <summary>
    /// Number of super punch and kick moves that Show_Custom_Fighter_Btns placed on buttons. It is
    /// also the slot where that method writes the extra style move.
    /// </summary>
    public int CounterInt = 0;
    /// <summary>
    /// All_Moves and All_Move_Images are loaded from two different Resources folders and then used
    /// as parallel lists, so index u of both must describe the same move. Style move lists are
    /// matched against this list by object reference.
    /// </summary>
    public List<GameObject> All_Moves = new List<GameObject>();
    public List<Sprite> All_Move_Images = new List<Sprite>();
    public List<GameObject> AllStyles = new List<GameObject>();
    /// <summary>
    /// Button images by slot; All_Moves_LevelText and AllBtns_Sequences are indexed by the same
    /// slot number.
    /// </summary>
    public List<Image> All_StandUp_Btns = new List<Image>();
    public List<GameObject> AllBtns_Sequences = new List<GameObject>();

    /// <summary>
    /// Saved level of each move, parallel to All_Moves. It is rebuilt from ES2 in Start, on each
    /// style swipe and in Show_Custom_Fighter_Btns, and 1 is used for a move with no saved entry.
    /// </summary>
    public List<int> All_Moves_Level_int = new List<int>();
    public List<Text> All_Moves_LevelText = new List<Text>();

    /// <summary>
    /// Moves shown on the stand-up buttons, in button order, for a fighter the player did not
    /// build. Filled by Show_Custom_Fighter_Btns and indexed by Selected_StandupBtn in that mode.
    /// </summary>
    public List<GameObject> All_CustomStyles = new List<GameObject>();
    public Text Base_Damage_Text;
    public Text Move_Name_Text;
    /// <summary>
    /// Button slot last chosen. Move_StandUp_Btn_Pressed sets it, and UpgradeMove upgrades whatever
    /// move sits in this slot.
    /// </summary>
    int Selected_StandupBtn = 0;
    /// <summary>
    /// Level of the selected move, reloaded from ES2 on every button press and every upgrade. It
    /// drives the gold price (level times 10) and the damage shown.
    /// </summary>
    int load_Level_Move_Int;

    public Text GoldPrice_Move;
    /// <summary>
    /// Set by CreatePlayer1 when one of the Your_Customize_Fighter flags is true. It chooses
    /// between the AllStyles path, where styles can be swiped and bought, and the All_CustomStyles
    /// path built from the fighter's super moves.
    /// </summary>
    public bool MY_OwnFighters_Bool = false;

    public GameObject Swipe_StyleBtnL;
    public GameObject Swipe_StyleBtnR;

    /// <summary>
    /// One image per weight class, indexed 0 light, 1 middle, 2 heavy; the selected class is tinted
    /// white and the others gray.
    /// </summary>
    public List<Image> Weight_Clasees_image = new List<Image>();

    /// <summary>
    /// Weight class used by the Check_WeightClass methods: 0 means Light_Weight_list, 1
    /// Middle_Weight_list and 2 Heavy_Weight_list. Any other value makes those methods do nothing.
    /// </summary>
    int WeightClass_Counter = 0;


    /// <summary>
    /// Switches to the ground tab. The pressed tab's button is disabled so it cannot fire again,
    /// its image turns white and the other tab turns gray. The clinch button, which
    /// Move_StandUp_Btn_Pressed shows for Clinch and Knee Clinch, is hidden here.
    /// </summary>
    public void ActivateGround()
    {

        GroundBool = true;
        GroundMovesGO.SetActive(true);
        StandupMovesGO.SetActive(false);
        GroundBtnGO.GetComponent<Button>().enabled = false;
        StandupBtnGO.GetComponent<Button>().enabled = true;
        GroundBtnGO.GetComponent<Image>().color = Color.white;
        StandupBtnGO.GetComponent<Image>().color = Color.gray;


        Clinch_Btn_GO.SetActive(false);


    }


    /// <summary>
    /// Mirror of ActivateGround for the stand-up tab. It leaves Clinch_Btn_GO hidden; the button
    /// reappears only when Move_StandUp_Btn_Pressed next selects a clinch move.
    /// </summary>
    public void ActivateStandup()
    {
        GroundBool = false;
        GroundMovesGO.SetActive(false);
        StandupMovesGO.SetActive(true);
        GroundBtnGO.GetComponent<Button>().enabled = true;
        StandupBtnGO.GetComponent<Button>().enabled = false;
        GroundBtnGO.GetComponent<Image>().color = Color.gray;
        StandupBtnGO.GetComponent<Image>().color = Color.white;
    }

    /// <summary>
    /// Buys the style at StyleCounterInt with the silver balance from ObscuredPrefs. On success it
    /// deducts SilverPrice, stores the new balance, records ownership under an ES2 coach tag for
    /// this fighter, makes the style the fighter's current one and recomputes Unlocked for every
    /// style. If the balance is too low nothing is charged and only the beep plays. Example: 500
    /// silver and a price of 300 leaves 200 saved.
    /// </summary>
    public void Buy_New_Style()
    {
        // Holds the silver balance, read from the Silver key.
        int GoldAmount = ObscuredPrefs.GetInt("Silver");

        if (GoldAmount >= AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().SilverPrice)
        {


            GoldAmount -= AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().SilverPrice;
            // Hides the price and buy widgets and plays the hired stamp animation in their place.
            // Bloacked_BorderGO is the object the swipe methods activate over locked styles.
            GOld_Price_GeneralGO.SetActive(false);
            Hired_Sequence.SetActive(true);
            Hired_Sequence.GetComponent<Animator>().Play("StamAnimation");
            HiredBtnGO.SetActive(false);

            Bloacked_BorderGO.SetActive(false);

            // Stored before the CalcSilver(0) call below, so that call runs after the reduced
            // balance is in ObscuredPrefs.
            ObscuredPrefs.SetInt("Silver", GoldAmount);

            GlobalSilverGo.GetComponent<GlobalExpScript>().CalcSilver(0);

            GetComponent<PlaySingleAudio>().SucessSound();

            SequenceGO.GetComponent<UI_Sequence>().BlizzardFunc();

            Debug.Log("Save: " + AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().name);

            // Ownership is a tag named after the style's GameObject inside a per-fighter file,
            // with a separate file prefix in multiplayer; the unlock checks only test that the tag
            // exists. The style text is saved in the fighter's own file in both modes, and
            // CreatePlayer1 reads it back as the current style.
            if (Multiplayerbool == false)
            {
                ES2.Save(AllStyles[StyleCounterInt].name, "ALL_MY_COACHES" + Script_Prefab_Player1.Name + ".txt?tag=" + AllStyles[StyleCounterInt].name);
                ES2.Save(AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().FightingStyle, Script_Prefab_Player1.Name + ".txt?tag=fightingStyle");
            }
            else
            {

                ES2.Save(AllStyles[StyleCounterInt].name, "ALL_MY_COACHES_Multiplayer" + Script_Prefab_Player1.Name + ".txt?tag=" + AllStyles[StyleCounterInt].name);
                ES2.Save(AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().FightingStyle, Script_Prefab_Player1.Name + ".txt?tag=fightingStyle");
            }


            // Maps the AllStyles index to the enum. An index of 12 or more matches no case and
            // leaves fightingStyle unchanged, and its integer is still saved below.
            switch (StyleCounterInt)
            {
                case 0:
                    Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Boxing;
                    break;
                case 1:
                    Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Kickboxing;
                    break;
                case 2:
                    Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Wrestling;
                    break;
                case 3:
                    Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Brawling;
                    break;
                case 4:
                    Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.BJJ;
                    break;
                case 5:
                    Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Karate;
                    break;
                case 6:
                    Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Sambo;
                    break;
                case 7:
                    Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Judo;
                    break;
                case 8:
                    Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Teakwondo;
                    break;
                case 9:
                    Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Muay_Thai;
                    break;
                case 10:
                    Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Capoeira;
                    break;
                case 11:
                    Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Jeet_Kune_Do;
                    break;
            }
            // Load_Saved_PlayerStats_To_GO casts this integer back to FighterStats.FightingStyle.
            ES2.Save((int)Script_Prefab_Player1.fightingStyle, Script_Prefab_Player1.Name + ".txt?tag=fightingStyleInt");

            // A style counts as unlocked when its coach tag exists for this fighter or it is
            // marked AvaibleOnStart. Recomputing every entry refreshes the flags the swipe methods
            // test.
            for (int i = 0; i < AllStyles.Count; i++)
            {
                if (Multiplayerbool == false)
                {
                    if (ES2.Exists("ALL_MY_COACHES" + Script_Prefab_Player1.Name + ".txt?tag=" + AllStyles[i].name) || AllStyles[i].GetComponent<Fighting_Styles>().AvaibleOnStart)
                    {
                        Debug.Log(AllStyles[i].name);
                        AllStyles[i].GetComponent<Fighting_Styles>().Unlocked = true;
                    }
                    else
                    {

                        Debug.Log("Not owned: " + AllStyles[i].name);
                        AllStyles[i].GetComponent<Fighting_Styles>().Unlocked = false;
                    }
                }
                else
                {
                    if (ES2.Exists("ALL_MY_COACHES_Multiplayer" + Script_Prefab_Player1.Name + ".txt?tag=" + AllStyles[i].name) || AllStyles[i].GetComponent<Fighting_Styles>().AvaibleOnStart)
                    {
                        Debug.Log(AllStyles[i].name);
                        AllStyles[i].GetComponent<Fighting_Styles>().Unlocked = true;
                    }
                    else
                    {

                        Debug.Log("Not owned: " + AllStyles[i].name);
                        AllStyles[i].GetComponent<Fighting_Styles>().Unlocked = false;
                    }

                }
            }


        }
        else
        {
            // The beep object's SucessSound is the feedback for too little silver.
            BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
        }

    }

    // Use this for initialization
    void Start()
    {

        // Outside multiplayer the screen browses the quick-fight roster by weight class and starts
        // on the saved career fighter. In multiplayer it shows only the fighter rebuilt from the
        // My_Multiplayer_Fighter save file.
        if (Multiplayerbool == false)
        {
            for (int i = 0; i < GetComponent<LoadCustomPlayers>().All_MY_Avaible_CustomFighters.Count; i++)
            {
                AllAvaibleFighters.Add(GetComponent<LoadCustomPlayers>().All_MY_Avaible_CustomFighters[i]);

            }


            for (int i = 0; i < AllAvaibleFighters.Count; i++)
            {

                FighterStats CurrentFighterStats = AllAvaibleFighters[i].GetComponent<FighterStats>();

                // Weight_Classes is called before WeightClassString is read, the same order
                // CreatePlayer1 uses.
                CurrentFighterStats.Weight_Classes();


                if (CurrentFighterStats.QuickFight == true)
                {

                    if (CurrentFighterStats.WeightClassString == "Lightweight")
                    {
                        Light_Weight_list.Add(AllAvaibleFighters[i]);
                    }


                    if (CurrentFighterStats.WeightClassString == "Middleweight")
                    {
                        Middle_Weight_list.Add(AllAvaibleFighters[i]);
                    }


                    if (CurrentFighterStats.WeightClassString == "Heavyweight")
                    {
                        Heavy_Weight_list.Add(AllAvaibleFighters[i]);
                    }

                }
            }


            // Highlights the lightweight tab by default. ChangeWeightClass below moves the
            // highlight if the career fighter is found in another class.
            for (int i = 0; i < Weight_Clasees_image.Count; i++)
            {
                Weight_Clasees_image[i].color = Color.gray;
            }

            Weight_Clasees_image[0].color = Color.white;


            // Loads every prefab in Resources/MovesPrefab and every sprite in
            // Resources/MoveSprites. The two lists are matched by index, so both folders must
            // yield their entries in the same order.
            Object[] MovesListPrefab = Resources.LoadAll("MovesPrefab");
            for (int i = 0; i < MovesListPrefab.Length; i++)
            {
                All_Moves.Add(MovesListPrefab[i] as GameObject);
            }

            Object[] Move_Images = Resources.LoadAll<Sprite>("MoveSprites");
            for (int i = 0; i < Move_Images.Length; i++)
            {
                All_Move_Images.Add(Move_Images[i] as Sprite);
            }


            // CreatePlayer1 stores each shown fighter's Name under Current_Career_Fighter, and
            // that value is used here as a prefab name under Resources/Fighters. If no prefab has
            // that name, CurrentFighter is null and the GetComponent call fails.
            string FighterName_career = ObscuredPrefs.GetString("Current_Career_Fighter");
            GameObject CurrentFighter = Resources.Load("Fighters/" + FighterName_career) as GameObject;
            string FighterNameCareer = CurrentFighter.GetComponent<FighterStats>().Name;



            // Each weight list is searched for the career fighter. On a hit the fighter is created
            // and ChangeWeightClass selects the matching tab; Player1Counter is set to i only
            // afterwards, because ChangeWeightClass resets it to 0. Setting i to 1000 ends the
            // loop. The three searches are independent, so a name found in several lists is
            // created once per list and the last hit stays shown.
            for (int i = 0; i < Light_Weight_list.Count; i++)
            {

                if (Light_Weight_list[i].GetComponent<FighterStats>().Name == FighterNameCareer)
                {

                    CreatePlayer1(Light_Weight_list[i], Player1GO);

                    Career_Fist_Time_Int++;
                    ChangeWeightClass(0);
                    Player1Counter = i;
                    i = 1000;

                }

            }

            for (int i = 0; i < Middle_Weight_list.Count; i++)
            {

                if (Middle_Weight_list[i].GetComponent<FighterStats>().Name == FighterNameCareer)
                {

                    CreatePlayer1(Middle_Weight_list[i], Player1GO);

                    Career_Fist_Time_Int++;
                    ChangeWeightClass(1);
                    Player1Counter = i;
                    i = 1000;

                }

            }

            for (int i = 0; i < Heavy_Weight_list.Count; i++)
            {

                if (Heavy_Weight_list[i].GetComponent<FighterStats>().Name == FighterNameCareer)
                {

                    CreatePlayer1(Heavy_Weight_list[i], Player1GO);

                    Career_Fist_Time_Int++;
                    ChangeWeightClass(2);
                    Player1Counter = i;
                    i = 1000;


                }

            }



            if (Career_Fist_Time_Int == 0)
            {
                // No list held the career fighter, so the first lightweight is shown; this needs
                // Light_Weight_list to be non-empty. WeightClass_Counter keeps its default of 0,
                // which matches this list.
                CreatePlayer1(Light_Weight_list[0], Player1GO);
            }


            // The unlock pass runs after Script_Prefab_Player1 is set, because the coach keys are
            // built from that fighter's Name.
            for (int i = 0; i < AllStyles.Count; i++)
            {
                if (Multiplayerbool == false)
                {
                    if (ES2.Exists("ALL_MY_COACHES" + Script_Prefab_Player1.Name + ".txt?tag=" + AllStyles[i].name) || AllStyles[i].GetComponent<Fighting_Styles>().AvaibleOnStart)
                    {
                        AllStyles[i].GetComponent<Fighting_Styles>().Unlocked = true;
                    }
                    else
                    {
                        AllStyles[i].GetComponent<Fighting_Styles>().Unlocked = false;
                    }
                }
                else
                {
                    if (ES2.Exists("ALL_MY_COACHES_Multiplayer" + Script_Prefab_Player1.Name + ".txt?tag=" + AllStyles[i].name) || AllStyles[i].GetComponent<Fighting_Styles>().AvaibleOnStart)
                    {
                        AllStyles[i].GetComponent<Fighting_Styles>().Unlocked = true;
                    }
                    else
                    {
                        AllStyles[i].GetComponent<Fighting_Styles>().Unlocked = false;
                    }

                }
            }

            // Levels are keyed by fighter Name and move Name, so a move that appears in several
            // styles keeps a single level for that fighter.
            All_Moves_Level_int.Clear();
            for (int i = 0; i < All_Moves.Count; i++)
            {
                if (ES2.Exists("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_Moves[i].GetComponent<Moves>().Name) == true)
                {
                    int Saved_Level_Int = ES2.Load<int>("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_Moves[i].GetComponent<Moves>().Name);
                    All_Moves_Level_int.Add(Saved_Level_Int);
                }
                else
                {
                    All_Moves_Level_int.Add(1);
                }
            }
        }
        else
        {
            Object[] MovesListPrefab = Resources.LoadAll("MovesPrefab");
            for (int i = 0; i < MovesListPrefab.Length; i++)
            {
                All_Moves.Add(MovesListPrefab[i] as GameObject);
            }

            Object[] Move_Images = Resources.LoadAll<Sprite>("MoveSprites");
            for (int i = 0; i < Move_Images.Length; i++)
            {
                All_Move_Images.Add(Move_Images[i] as Sprite);
            }


            // The multiplayer prefab is instantiated and its FighterStats overwritten with saved
            // values before CreatePlayer1 reads them. CreatePlayer1 then spawns the visible model
            // from Prefab_MeshName.
            GameObject Curr_Fighter = Instantiate((GameObject)Resources.Load("Fighters/My_Multiplayer_Fighter", typeof(GameObject)), transform.position, transform.rotation) as GameObject;

            Load_Saved_PlayerStats_To_GO(Curr_Fighter, "My_Multiplayer_Fighter");
            CreatePlayer1(Curr_Fighter, Player1GO);

            // Same unlock pass as the single-player branch, evaluated for the multiplayer
            // fighter's Name.
            for (int i = 0; i < AllStyles.Count; i++)
            {


                if (Multiplayerbool == false)
                {
                    if (ES2.Exists("ALL_MY_COACHES" + Script_Prefab_Player1.Name + ".txt?tag=" + AllStyles[i].name) || AllStyles[i].GetComponent<Fighting_Styles>().AvaibleOnStart)
                    {
                        AllStyles[i].GetComponent<Fighting_Styles>().Unlocked = true;
                    }
                    else
                    {
                        AllStyles[i].GetComponent<Fighting_Styles>().Unlocked = false;
                    }
                }
                else
                {
                    if (ES2.Exists("ALL_MY_COACHES_Multiplayer" + Script_Prefab_Player1.Name + ".txt?tag=" + AllStyles[i].name) || AllStyles[i].GetComponent<Fighting_Styles>().AvaibleOnStart)
                    {
                        AllStyles[i].GetComponent<Fighting_Styles>().Unlocked = true;
                    }
                    else
                    {
                        AllStyles[i].GetComponent<Fighting_Styles>().Unlocked = false;
                    }

                }
            }

            All_Moves_Level_int.Clear();
            for (int i = 0; i < All_Moves.Count; i++)
            {
                if (ES2.Exists("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_Moves[i].GetComponent<Moves>().Name) == true)
                {
                    int Saved_Level_Int = ES2.Load<int>("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_Moves[i].GetComponent<Moves>().Name);
                    All_Moves_Level_int.Add(Saved_Level_Int);
                }
                else
                {
                    All_Moves_Level_int.Add(1);
                }
            }
        }

    }

    /// <summary>
    /// Copies a saved fighter from the ES2 file named by Player_SaveFileName onto PrefabGO's
    /// FighterStats, one tag per field. Every tag except Afro and Chinese is loaded without an
    /// Exists check, so the file is expected to hold all of them. PantsBool is loaded and then
    /// replaced by a rule on Shorts_Name. Fighters from any file other than My_Multiplayer_Fighter
    /// are flagged as the player's own quick-fight fighters.
    /// </summary>
    void Load_Saved_PlayerStats_To_GO(GameObject PrefabGO, string Player_SaveFileName)
    {


        PrefabGO.GetComponent<FighterStats>().Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Name");
        PrefabGO.GetComponent<FighterStats>().ShownName = ES2.Load<string>(Player_SaveFileName + ".txt?tag=ShownName");

        PrefabGO.GetComponent<FighterStats>().Skin_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Skin_Name");
        PrefabGO.GetComponent<FighterStats>().Surname = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Surname");
        PrefabGO.GetComponent<FighterStats>().CountryName = ES2.Load<string>(Player_SaveFileName + ".txt?tag=CountryName");
        PrefabGO.GetComponent<FighterStats>().Prefab_MeshName = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Prefab_MeshName");
        PrefabGO.GetComponent<FighterStats>().PantsBool = ES2.Load<bool>(Player_SaveFileName + ".txt?tag=PantsBool");
        PrefabGO.GetComponent<FighterStats>().Shorts_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Shorts_Name");


        // Afro and Chinese are optional; when a tag is absent, the field keeps the value the
        // prefab already had.
        if (ES2.Exists(Player_SaveFileName + ".txt?tag=Afro"))
        {
            PrefabGO.GetComponent<FighterStats>().Afrof = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Afro");
        }

            if (ES2.Exists(Player_SaveFileName + ".txt?tag=Chinese"))
            {
                PrefabGO.GetComponent<FighterStats>().Chinesef = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Chinese");
            }


        // Pants are worn when no shorts are named or the name is NoShorts; any other name means
        // shorts. ChangeTextures uses PantsBool to delete the Shorts child or to texture it.
        if (PrefabGO.GetComponent<FighterStats>().Shorts_Name == string.Empty)
        {
            PrefabGO.GetComponent<FighterStats>().PantsBool = true;
        }
        else
        {
            PrefabGO.GetComponent<FighterStats>().PantsBool = false;
        }

        if (PrefabGO.GetComponent<FighterStats>().Shorts_Name == "NoShorts")
        {
            PrefabGO.GetComponent<FighterStats>().PantsBool = true;
        }



        PrefabGO.GetComponent<FighterStats>().Gloves_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Gloves_Name");
        // Hair colour and fighting style are stored as enum integers and cast back. The fighting
        // style text is stored separately under the fightingStyle tag.
        int HairColorEnumInt = ES2.Load<int>(Player_SaveFileName + ".txt?tag=ColorEnum");
        PrefabGO.GetComponent<FighterStats>().haircolor = (FighterStats.HairColor)HairColorEnumInt;
        PrefabGO.GetComponent<FighterStats>().NormalMap_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=NormalMap_Name");
        PrefabGO.GetComponent<FighterStats>().SpecularMap_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=SpecularMap_Name");
        PrefabGO.GetComponent<FighterStats>().Tattoo_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Tattoo_Name");
        PrefabGO.GetComponent<FighterStats>().Hair_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Hair_Name");
        PrefabGO.GetComponent<FighterStats>().Beard_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Beard_Name");
        PrefabGO.GetComponent<FighterStats>().Height = ES2.Load<int>(Player_SaveFileName + ".txt?tag=Height");
        PrefabGO.GetComponent<FighterStats>().Fat = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Fat");
        PrefabGO.GetComponent<FighterStats>().Muscle = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Muscle");
        PrefabGO.GetComponent<FighterStats>().Health = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Health");
        PrefabGO.GetComponent<FighterStats>().Power = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Power");
        PrefabGO.GetComponent<FighterStats>().Speed = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Speed");
        PrefabGO.GetComponent<FighterStats>().Stamina = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Stamina");
        PrefabGO.GetComponent<FighterStats>().Defense = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Defense");
        PrefabGO.GetComponent<FighterStats>().IdleFloat = ES2.Load<float>(Player_SaveFileName + ".txt?tag=IdleFloat");

        PrefabGO.GetComponent<FighterStats>().WeightClassString = ES2.Load<string>(Player_SaveFileName + ".txt?tag=weightclass");

        PrefabGO.GetComponent<FighterStats>().FightinStyle_String = ES2.Load<string>(Player_SaveFileName + ".txt?tag=fightingStyle");
        int FightStyleInt2 = ES2.Load<int>(Player_SaveFileName + ".txt?tag=fightingStyleInt");
        PrefabGO.GetComponent<FighterStats>().fightingStyle = (FighterStats.FightingStyle)FightStyleInt2;

        // The multiplayer file is the only one that skips these flags.
        if (Player_SaveFileName != "My_Multiplayer_Fighter")
        {
            PrefabGO.GetComponent<FighterStats>().QuickFight = true;
            PrefabGO.GetComponent<FighterStats>().YourFighter = true;
        }
    }


    /// <summary>
    /// Returns the preview model to idle by clearing the Attack parameter 0.65 seconds after
    /// Move_StandUp_Btn_Pressed set it. Each press starts its own coroutine, so quick presses queue
    /// several resets.
    /// </summary>
    IEnumerator Stop_Animation()
    {
        yield return new WaitForSeconds(0.65f);
        Debug.Log("RESET");

        PreviousPlayer1GO.GetComponent<Animator>().SetInteger("Attack", 0);
    }

    /// <summary>
    /// Raises the stand-up move in Selected_StandupBtn by one level, up to level 10, and charges
    /// the current level times 10 gold; ground upgrades go to GroundMoves. The two stand-up
    /// branches differ only in where the move comes from: the selected AllStyles entry for a
    /// fighter the player built, otherwise All_CustomStyles. Example: a level 3 move costs 30 gold,
    /// becomes level 4, and the price label then shows 40.
    /// </summary>
    public void UpgradeMove()
    {

        if (GroundBool == false)
        {

            if (MY_OwnFighters_Bool == true)
            {
                // Move upgrades are paid in gold, not silver.
                int CurrentPlayerMoney = ObscuredPrefs.GetInt("Gold");


                if (ES2.Exists("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Standup_List[Selected_StandupBtn].GetComponent<Moves>().Name))
                {
                    load_Level_Move_Int = ES2.Load<int>("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Standup_List[Selected_StandupBtn].GetComponent<Moves>().Name);
                }
                else
                {
                    load_Level_Move_Int = 1;

                }

                // Clinch and Knee Clinch map to the marker UpgradeIt and every other move to an
                // empty string. The marker means the move cannot be upgraded, so only the beep
                // plays.
                string MoveName = AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Standup_List[Selected_StandupBtn].GetComponent<Moves>().Name;

                switch (MoveName)
                {
                    case "Clinch":
                        MoveName = "UpgradeIt";
                        break;

                    case "Knee Clinch":

                        MoveName = "UpgradeIt";
                        break;


                    default:
                        MoveName = string.Empty;
                        break;
                }


                if (MoveName != "UpgradeIt")
                {


                    // Level 9 is the last paid step: it costs 90 gold and reaches 10, after which
                    // the level < 10 check sends further presses to the max-level branch.
                    if (CurrentPlayerMoney >= load_Level_Move_Int * 10)
                    {
                        if (load_Level_Move_Int < 10)
                        {
                            // A stored level of 0 is charged and advanced as level 1.
                            if (load_Level_Move_Int == 0)
                            {
                                load_Level_Move_Int = 1;

                            }

                            CurrentPlayerMoney = CurrentPlayerMoney - (load_Level_Move_Int * 10);
                            ObscuredPrefs.SetInt("Gold", CurrentPlayerMoney);

                            // CalcGold(0) is called only after the reduced balance is stored, then
                            // the sequence effect plays.
                            GlobalGold_GO.GetComponent<GlobalGoldScript>().CalcGold(0);

                            SequenceGO.GetComponent<UI_Sequence>().BlizzardFunc();
                            load_Level_Move_Int++;

                            // After the increment, reaching level 10 swaps the upgrade button for
                            // the max-level marker.
                            if (load_Level_Move_Int < 10)
                            {
                                UpgradeBtnGO.SetActive(true);
                                Max_Upgrade_GO.SetActive(false);

                            }
                            else
                            {
                                UpgradeBtnGO.SetActive(false);
                                Max_Upgrade_GO.SetActive(true);

                            }
                            // The label now shows the price of the next step, computed from the
                            // new level.
                            GoldPrice_Move.text = (load_Level_Move_Int * 10).ToString();
                            ES2.Save(load_Level_Move_Int, "ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Standup_List[Selected_StandupBtn].GetComponent<Moves>().Name);
                            // The damage label uses the new level: BaseDamage × (0.1 + P/2000 +
                            // (P/2000) × 0.5 × S/2000) × (1 + level/6.666), where P is power and S
                            // is speed. Example: base 10, power 1000, speed 1000 and level 1 give
                            // 10 × (0.1 + 0.5 + 0.125) = 7.25, then × 1.15 ≈ 8.34, shown as 8.
                            float TotalDamage = AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Standup_List[Selected_StandupBtn].GetComponent<Moves>().BaseDamage;
                            TotalDamage = TotalDamage * (0.1f + ((1 * Script_Prefab_Player1.Power) / 2000) + (((1 * Script_Prefab_Player1.Power) / 2000) * 0.5f * Script_Prefab_Player1.Speed / 2000));
                            TotalDamage = TotalDamage * (1 + (load_Level_Move_Int / 6.666f));
                            Base_Damage_Text.text = TotalDamage.ToString("0");
                            Move_Name_Text.text = AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Standup_List[Selected_StandupBtn].GetComponent<Moves>().Name;
                            AllBtns_Sequences[Selected_StandupBtn].SetActive(true);
                            AllBtns_Sequences[Selected_StandupBtn].GetComponent<UI_Sequence>().BlizzardFunc();

                            // The move's slot in All_Moves is found by reference, so
                            // All_Moves_Level_int matches the saved level without reloading every
                            // move.
                            for (int i = 0; i < All_Moves.Count; i++)
                            {
                                if (All_Moves[i] == AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Standup_List[Selected_StandupBtn])
                                {

                                    All_Moves_Level_int[i] = load_Level_Move_Int;
                                }
                            }
                            All_Moves_LevelText[Selected_StandupBtn].text = load_Level_Move_Int.ToString();


                            GetComponent<PlaySingleAudio>().SucessSound();
                        }
                        else
                        {

                            // Reached when the level is already 10 or more: nothing is charged,
                            // and the button is swapped for the max-level marker.
                            UpgradeBtnGO.SetActive(false);
                            Max_Upgrade_GO.SetActive(true);

                            BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();


                        }

                    }
                    else
                    {

                        BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();


                    }

                }
                else
                {

                    BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();


                }

            }
            else
            {
                // Same upgrade steps for a fighter the player did not build, taking the move from
                // All_CustomStyles at the selected slot.
                int CurrentPlayerMoney = ObscuredPrefs.GetInt("Gold");


                if (ES2.Exists("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_CustomStyles[Selected_StandupBtn].GetComponent<Moves>().Name))
                {
                    load_Level_Move_Int = ES2.Load<int>("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_CustomStyles[Selected_StandupBtn].GetComponent<Moves>().Name);
                }
                else
                {
                    load_Level_Move_Int = 1;

                }

                string MoveName = All_CustomStyles[Selected_StandupBtn].GetComponent<Moves>().Name;
                Debug.Log(MoveName);

                switch (MoveName)
                {
                    case "Clinch":
                        MoveName = "UpgradeIt";
                        break;

                    case "Knee Clinch":

                        MoveName = "UpgradeIt";
                        break;


                    default:
                        MoveName = string.Empty;
                        break;
                }

                if (MoveName != "UpgradeIt")
                {


                    if (CurrentPlayerMoney >= load_Level_Move_Int * 10)
                    {
                        if (load_Level_Move_Int < 10)
                        {
                            if (load_Level_Move_Int == 0)
                            {
                                load_Level_Move_Int = 1;

                            }

                            CurrentPlayerMoney = CurrentPlayerMoney - (load_Level_Move_Int * 10);
                            ObscuredPrefs.SetInt("Gold", CurrentPlayerMoney);

                            GlobalGold_GO.GetComponent<GlobalGoldScript>().CalcGold(0);

                            SequenceGO.GetComponent<UI_Sequence>().BlizzardFunc();
                            load_Level_Move_Int++;

                            if (load_Level_Move_Int < 10)
                            {
                                UpgradeBtnGO.SetActive(true);
                                Max_Upgrade_GO.SetActive(false);

                            }
                            else
                            {
                                UpgradeBtnGO.SetActive(false);
                                Max_Upgrade_GO.SetActive(true);

                            }
                            GoldPrice_Move.text = (load_Level_Move_Int * 10).ToString();
                            ES2.Save(load_Level_Move_Int, "ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_CustomStyles[Selected_StandupBtn].GetComponent<Moves>().Name);
                            float TotalDamage = All_CustomStyles[Selected_StandupBtn].GetComponent<Moves>().BaseDamage;
                            TotalDamage = TotalDamage * (0.1f + ((1 * Script_Prefab_Player1.Power) / 2000) + (((1 * Script_Prefab_Player1.Power) / 2000) * 0.5f * Script_Prefab_Player1.Speed / 2000));
                            TotalDamage = TotalDamage * (1 + (load_Level_Move_Int / 6.666f));
                            Base_Damage_Text.text = TotalDamage.ToString("0");
                            Move_Name_Text.text = All_CustomStyles[Selected_StandupBtn].GetComponent<Moves>().Name;
                            AllBtns_Sequences[Selected_StandupBtn].SetActive(true);
                            AllBtns_Sequences[Selected_StandupBtn].GetComponent<UI_Sequence>().BlizzardFunc();


                            for (int i = 0; i < All_Moves.Count; i++)
                            {

                                if (All_Moves[i] == All_CustomStyles[Selected_StandupBtn])
                                {

                                    All_Moves_Level_int[i] = load_Level_Move_Int;
                                }
                            }
                            All_Moves_LevelText[Selected_StandupBtn].text = load_Level_Move_Int.ToString();


                            GetComponent<PlaySingleAudio>().SucessSound();
                        }
                        else
                        {

                            BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
                        }

                    }
                    else
                    {

                        BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();

                    }
                }
                else
                {

                    BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();

                }

            }

        }
        else
        {
            // GroundMoves keeps its own selection and upgrade logic for ground moves.
            GetComponent<GroundMoves>().UpgradeMove();
        }
    }


    /// <summary>
    /// Steps to the previous style, wrapping from 0 to the last entry, and rebuilds the stand-up
    /// buttons for it. A locked style gets the purchase overlay with its silver price and picture;
    /// an unlocked one is saved at once as the fighter's style. For a fighter the player did not
    /// build, the style list is ignored and the buttons come from the fighter's own moves. In both
    /// cases GroundMoves is swiped too and button 0 is selected without animation.
    /// </summary>
    public void SwipeStyleL()
    {
        Do_Not_Perform_The_Move = true;

        if (MY_OwnFighters_Bool == true)
        {
            // Example with 12 styles: index 0 becomes -1 and wraps to 11.
            StyleCounterInt--;

            if (StyleCounterInt < 0)
            {
                StyleCounterInt = AllStyles.Count - 1;
            }

            for (int i = 0; i < All_StandUp_Btns.Count; i++)
            {
                All_StandUp_Btns[i].gameObject.SetActive(false);
            }

            if (AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Unlocked == false)
            {
                ShowUnlockBorderGO.SetActive(true);
                GoldPriceText.text = AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().SilverPrice.ToString();
                ShowUnlockBorderGO.GetComponent<Image>().sprite = ALL_Styles_Images[StyleCounterInt];


                Bloacked_BorderGO.SetActive(true);

                GOld_Price_GeneralGO.SetActive(true);
                Hired_Sequence.GetComponent<Animator>().Play("New State");
                Hired_Sequence.SetActive(false);
                HiredBtnGO.SetActive(true);
            }
            else
            {
                Bloacked_BorderGO.SetActive(false);
                ShowUnlockBorderGO.SetActive(false);

                // Moving onto an unlocked style saves it immediately, both as text and as the enum
                // integer.
                if (AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Unlocked == true)
                {
                    ES2.Save(AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().FightingStyle, Script_Prefab_Player1.Name + ".txt?tag=fightingStyle");

                    switch (StyleCounterInt)
                    {
                        case 0:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Boxing;
                            break;
                        case 1:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Kickboxing;
                            break;
                        case 2:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Wrestling;
                            break;
                        case 3:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Brawling;
                            break;
                        case 4:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.BJJ;
                            break;
                        case 5:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Karate;
                            break;
                        case 6:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Sambo;
                            break;
                        case 7:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Judo;
                            break;
                        case 8:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Teakwondo;
                            break;
                        case 9:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Muay_Thai;
                            break;
                        case 10:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Capoeira;
                            break;
                        case 11:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Jeet_Kune_Do;
                            break;
                    }
                    ES2.Save((int)Script_Prefab_Player1.fightingStyle, Script_Prefab_Player1.Name + ".txt?tag=fightingStyleInt");
                }
            }

            All_Moves_Level_int.Clear();
            for (int i = 0; i < All_Moves.Count; i++)
            {
                if (ES2.Exists("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_Moves[i].GetComponent<Moves>().Name) == true)
                {
                    int Saved_Level_Int = ES2.Load<int>("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_Moves[i].GetComponent<Moves>().Name);
                    All_Moves_Level_int.Add(Saved_Level_Int);
                }
                else
                {
                    All_Moves_Level_int.Add(1);
                }
            }

            // One button is shown per move in the style's Standup_List, so All_StandUp_Btns needs
            // at least that many entries. Each button's level and sprite come from the All_Moves
            // index found by reference.
            for (int i = 0; i < AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Standup_List.Count; i++)
            {

                All_StandUp_Btns[i].gameObject.SetActive(true);

                for (int u = 0; u < All_Moves.Count; u++)
                {

                    if (All_Moves[u] == AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Standup_List[i])
                    {

                        All_Moves_LevelText[i].text = All_Moves_Level_int[u].ToString();

                        All_StandUp_Btns[i].GetComponent<Image>().sprite = All_Move_Images[u];

                        // A clinch move on the last button gets no level text, since clinch moves
                        // cannot be upgraded.
                        if (i == AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Standup_List.Count - 1)
                        {

                            string MoveName = AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Standup_List[i].GetComponent<Moves>().Name;

                            switch (MoveName)
                            {
                                case "Clinch":
                                    All_Moves_LevelText[i].text = string.Empty;
                                    break;
                                case "Knee Clinch":
                                    All_Moves_LevelText[i].text = string.Empty;
                                    break;
                            }
                        }

                    }

                }

            }

            // The style's display name goes on both labels.
            Fighting_Style_Text.text = AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().FightingStyle;
            Player1Style.text = Fighting_Style_Text.text;

        }
        else
        {
            Show_Custom_Fighter_Btns();
        }


        // Show_Custom_Fighter_Btns already clears the flag by pressing button 0, so it is set
        // again before each call. The final Move_StandUp_Btn_Pressed(0) refreshes price, damage
        // and highlight for the first button without animating.
        Do_Not_Perform_The_Move = true;
        GetComponent<GroundMoves>().SwipeStyleL();

        Do_Not_Perform_The_Move = true;
        Move_StandUp_Btn_Pressed(0);


    }

    /// <summary>
    /// Mirror of SwipeStyleL that steps forward, wrapping from the last style to 0, with the same
    /// overlay, save and button rebuild.
    /// </summary>
    public void SwipeStyleR()
    {
        Do_Not_Perform_The_Move = true;

        if (MY_OwnFighters_Bool == true)
        {

            StyleCounterInt++;

            // Example with 12 styles: index 11 becomes 12, which is greater than 11, so it wraps
            // to 0.
            if (StyleCounterInt > AllStyles.Count - 1)
            {
                StyleCounterInt = 0;
            }

            if (AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Unlocked == false)
            {
                ShowUnlockBorderGO.SetActive(true);
                GoldPriceText.text = AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().SilverPrice.ToString();
                ShowUnlockBorderGO.GetComponent<Image>().sprite = ALL_Styles_Images[StyleCounterInt];


                Bloacked_BorderGO.SetActive(true);

                GOld_Price_GeneralGO.SetActive(true);
                Hired_Sequence.GetComponent<Animator>().Play("New State");
                Hired_Sequence.SetActive(false);
                HiredBtnGO.SetActive(true);


            }
            else
            {
                if (AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Unlocked == true)
                {

                    ES2.Save(AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().FightingStyle, Script_Prefab_Player1.Name + ".txt?tag=fightingStyle");

                    switch (StyleCounterInt)
                    {
                        case 0:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Boxing;
                            break;
                        case 1:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Kickboxing;
                            break;
                        case 2:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Wrestling;
                            break;
                        case 3:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Brawling;
                            break;
                        case 4:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.BJJ;
                            break;
                        case 5:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Karate;
                            break;
                        case 6:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Sambo;
                            break;
                        case 7:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Judo;
                            break;
                        case 8:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Teakwondo;
                            break;
                        case 9:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Muay_Thai;
                            break;
                        case 10:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Capoeira;
                            break;
                        case 11:
                            Script_Prefab_Player1.fightingStyle = FighterStats.FightingStyle.Jeet_Kune_Do;
                            break;
                    }
                    ES2.Save((int)Script_Prefab_Player1.fightingStyle, Script_Prefab_Player1.Name + ".txt?tag=fightingStyleInt");

                    Debug.Log(AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().FightingStyle);
                }

                Bloacked_BorderGO.SetActive(false);
                ShowUnlockBorderGO.SetActive(false);
            }


            // All buttons are hidden first, so a style with fewer moves than buttons leaves the
            // extra ones hidden.
            for (int i = 0; i < All_StandUp_Btns.Count; i++)
            {
                All_StandUp_Btns[i].gameObject.SetActive(false);
            }

            All_Moves_Level_int.Clear();

            for (int i = 0; i < All_Moves.Count; i++)
            {
                if (ES2.Exists("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_Moves[i].GetComponent<Moves>().Name) == true)
                {
                    int Saved_Level_Int = ES2.Load<int>("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_Moves[i].GetComponent<Moves>().Name);
                    All_Moves_Level_int.Add(Saved_Level_Int);
                }
                else
                {
                    All_Moves_Level_int.Add(1);
                }
            }

            for (int i = 0; i < AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Standup_List.Count; i++)
            {

                All_StandUp_Btns[i].gameObject.SetActive(true);

                for (int u = 0; u < All_Moves.Count; u++)
                {

                    if (All_Moves[u] == AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Standup_List[i])
                    {

                        All_Moves_LevelText[i].text = All_Moves_Level_int[u].ToString();
                        All_StandUp_Btns[i].GetComponent<Image>().sprite = All_Move_Images[u];

                    }
                }
            }

            Fighting_Style_Text.text = AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().FightingStyle;
            Player1Style.text = Fighting_Style_Text.text;


        }
        else
        {
            Show_Custom_Fighter_Btns();
        }

        Do_Not_Perform_The_Move = true;
        GetComponent<GroundMoves>().SwipeStyleR();

        Move_StandUp_Btn_Pressed(0);

    }

    /// <summary>
    /// Builds the stand-up buttons from the fighter's SuperPunchesList and SuperKicksList, matched
    /// against each move's Attack_Int. Punches come first, then kicks, each in All_Moves order; an
    /// Attack_Int listed twice in a super list adds that move twice. When MY_OwnFighters_Bool is
    /// false, an extra move chosen by the style text follows them. The method ends by selecting
    /// button 0 without animation.
    /// </summary>
    void Show_Custom_Fighter_Btns()
    {
        CounterInt = 0;
        // All_CustomStyles and CounterInt start empty each time, so repeated calls do not pile up
        // entries.
        All_CustomStyles.Clear();

        All_Moves_Level_int.Clear();
        for (int i = 0; i < All_Moves.Count; i++)
        {
            if (ES2.Exists("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_Moves[i].GetComponent<Moves>().Name) == true)
            {
                int Saved_Level_Int = ES2.Load<int>("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_Moves[i].GetComponent<Moves>().Name);
                All_Moves_Level_int.Add(Saved_Level_Int);
            }
            else
            {
                All_Moves_Level_int.Add(1);
            }
        }



        for (int i = 0; i < All_Moves.Count; i++)
        {

            for (int o = 0; o < Script_Prefab_Player1.SuperPunchesList.Count; o++)
            {

                // Every match writes into button slot CounterInt, so All_Moves_LevelText and
                // All_StandUp_Btns need a slot for each matched move.
                if (All_Moves[i].GetComponent<Moves>().Attack_Int == Script_Prefab_Player1.SuperPunchesList[o])
                {
                    All_CustomStyles.Add(All_Moves[i]);
                    All_Moves_LevelText[CounterInt].text = All_Moves_Level_int[i].ToString();
                    All_StandUp_Btns[CounterInt].GetComponent<Image>().sprite = All_Move_Images[i];
                    CounterInt++;
                }
            }

        }

        for (int i = 0; i < All_Moves.Count; i++)
        {
            for (int o = 0; o < Script_Prefab_Player1.SuperKicksList.Count; o++)
            {

                if (All_Moves[i].GetComponent<Moves>().Attack_Int == Script_Prefab_Player1.SuperKicksList[o])
                {
                    All_CustomStyles.Add(All_Moves[i]);
                    All_Moves_LevelText[CounterInt].text = All_Moves_Level_int[i].ToString();
                    All_StandUp_Btns[CounterInt].GetComponent<Image>().sprite = All_Move_Images[i];
                    CounterInt++;
                }
            }

        }


        // The style move goes into slot CounterInt without incrementing it, and its level text is
        // left blank. Wrestling, boxing and brawling use All_Moves[0]. Kickboxing, Muay Thai,
        // karate, Jeet Kune Do, taekwondo, wushu and capoeira use All_Moves[1]. Any other style
        // text adds no move.
        if (MY_OwnFighters_Bool == false)
        {

            // Fighting_Style runs before FightinStyle_String is compared, the same order
            // CreatePlayer1 uses.
            Script_Prefab_Player1.Fighting_Style();
            if (Script_Prefab_Player1.FightinStyle_String == "WRESTLING")
            {
                All_CustomStyles.Add(All_Moves[0]);
                All_Moves_LevelText[CounterInt].text = string.Empty;
                All_StandUp_Btns[CounterInt].GetComponent<Image>().sprite = All_Move_Images[0];
            }
            if (Script_Prefab_Player1.FightinStyle_String == "KICKBOXING")
            {
                All_CustomStyles.Add(All_Moves[1]);
                All_Moves_LevelText[CounterInt].text = string.Empty;
                All_StandUp_Btns[CounterInt].GetComponent<Image>().sprite = All_Move_Images[1];
            }

            if (Script_Prefab_Player1.FightinStyle_String == "BOXING")
            {
                All_CustomStyles.Add(All_Moves[0]);
                All_Moves_LevelText[CounterInt].text = string.Empty;
                All_StandUp_Btns[CounterInt].GetComponent<Image>().sprite = All_Move_Images[0];
            }
            if (Script_Prefab_Player1.FightinStyle_String == "BRAWLING")
            {
                All_CustomStyles.Add(All_Moves[0]);
                All_Moves_LevelText[CounterInt].text = string.Empty;
                All_StandUp_Btns[CounterInt].GetComponent<Image>().sprite = All_Move_Images[0];
            }

            if (Script_Prefab_Player1.FightinStyle_String == "MUAY THAI")
            {
                All_CustomStyles.Add(All_Moves[1]);
                All_Moves_LevelText[CounterInt].text = string.Empty;
                All_StandUp_Btns[CounterInt].GetComponent<Image>().sprite = All_Move_Images[1];
            }
            if (Script_Prefab_Player1.FightinStyle_String == "KARATE")
            {
                All_CustomStyles.Add(All_Moves[1]);
                All_Moves_LevelText[CounterInt].text = string.Empty;
                All_StandUp_Btns[CounterInt].GetComponent<Image>().sprite = All_Move_Images[1];
            }
            if (Script_Prefab_Player1.FightinStyle_String == "JEET KUNE DO")
            {
                All_CustomStyles.Add(All_Moves[1]);
                All_Moves_LevelText[CounterInt].text = string.Empty;
                All_StandUp_Btns[CounterInt].GetComponent<Image>().sprite = All_Move_Images[1];
            }
            if (Script_Prefab_Player1.FightinStyle_String == "TAEKWONDO")
            {
                All_CustomStyles.Add(All_Moves[1]);
                All_Moves_LevelText[CounterInt].text = string.Empty;
                All_StandUp_Btns[CounterInt].GetComponent<Image>().sprite = All_Move_Images[1];
            }
            if (Script_Prefab_Player1.FightinStyle_String == "WUSHU")
            {
                All_CustomStyles.Add(All_Moves[1]);
                All_Moves_LevelText[CounterInt].text = string.Empty;
                All_StandUp_Btns[CounterInt].GetComponent<Image>().sprite = All_Move_Images[1];
            }
            if (Script_Prefab_Player1.FightinStyle_String == "CAPOEIRA")
            {
                All_CustomStyles.Add(All_Moves[1]);
                All_Moves_LevelText[CounterInt].text = string.Empty;
                All_StandUp_Btns[CounterInt].GetComponent<Image>().sprite = All_Move_Images[1];
            }
        }




        for (int i = 0; i < All_StandUp_Btns.Count; i++)
        {
            All_StandUp_Btns[i].gameObject.SetActive(false);

        }

        // A button is enabled for each entry, but the last slot is never enabled here. With 6
        // buttons and 7 moves, buttons 0 to 4 appear; with 6 buttons and 3 moves, buttons 0 to 2.
        for (int i = 0; i < All_CustomStyles.Count; i++)
        {
            if (i < All_StandUp_Btns.Count - 1)
            {
                All_StandUp_Btns[i].gameObject.SetActive(true);
            }
        }



        // The labels show the fighter's own style text, since no AllStyles entry is selected in
        // this mode.
        Fighting_Style_Text.text = Script_Prefab_Player1.FightinStyle_String;
        Player1Style.text = Fighting_Style_Text.text;


        Do_Not_Perform_The_Move = true;
        Move_StandUp_Btn_Pressed(0);

    }


    /// <summary>
    /// Selects a stand-up button. All buttons are dimmed to gray and the chosen one turns white.
    /// The preview model plays the move's attack unless Do_Not_Perform_The_Move is set, and the
    /// price, damage, name and level labels are filled for that move. Clinch and Knee Clinch show
    /// the clinch button instead of upgrade controls, with no damage or level text. Other moves
    /// show the upgrade button below level 10 and the max-level marker at 10 or above.
    /// </summary>
    public void Move_StandUp_Btn_Pressed(int ButtonInt)
    {
        Selected_StandupBtn = ButtonInt;

        if (MY_OwnFighters_Bool == true)
        {
            for (int i = 0; i < All_StandUp_Btns.Count; i++)
            {
                All_StandUp_Btns[i].GetComponent<Image>().color = new Color(0.68235296f, 0.68235296f, 0.68235296f, 1f);
            }

            // A pending guard is used up here, so only one selection made from code skips its
            // animation.
            if (Do_Not_Perform_The_Move == false)
            {

                if (PreviousPlayer1GO != null)
                {
                    // The Attack integer on the model's Animator picks the animation, and
                    // Stop_Animation sets it back to 0 after 0.65 seconds.
                    PreviousPlayer1GO.GetComponent<Animator>().SetInteger("Attack", AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Standup_List[Selected_StandupBtn].GetComponent<Moves>().Attack_Int);

                    StartCoroutine(Stop_Animation());

                }
            }
            else
            {
                Do_Not_Perform_The_Move = false;
            }



            if (ES2.Exists("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Standup_List[Selected_StandupBtn].GetComponent<Moves>().Name))
            {
                load_Level_Move_Int = ES2.Load<int>("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Standup_List[Selected_StandupBtn].GetComponent<Moves>().Name);

            }
            else
            {
                load_Level_Move_Int = 1;
            }
            // Example: level 4 shows a price of 40 gold, the amount UpgradeMove would charge.
            GoldPrice_Move.text = (load_Level_Move_Int * 10).ToString();

            // Same damage formula as UpgradeMove, so the two agree for the same level.
            float TotalDamage = AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Standup_List[Selected_StandupBtn].GetComponent<Moves>().BaseDamage;
            TotalDamage = TotalDamage * (0.1f + ((1 * Script_Prefab_Player1.Power) / 2000) + (((1 * Script_Prefab_Player1.Power) / 2000) * 0.5f * Script_Prefab_Player1.Speed / 2000));
            TotalDamage = TotalDamage * (1 + (load_Level_Move_Int / 6.666f));

            string MoveName = AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Standup_List[Selected_StandupBtn].GetComponent<Moves>().Name;

            switch (MoveName)
            {

                case "Clinch":
                    Base_Damage_Text.text = string.Empty;
                    All_Moves_LevelText[ButtonInt].text = string.Empty;
                    UpgradeBtnGO.SetActive(false);
                    Clinch_Btn_GO.SetActive(true);
                    Max_Upgrade_GO.SetActive(false);
                    break;

                case "Knee Clinch":

                    Base_Damage_Text.text = string.Empty;
                    All_Moves_LevelText[ButtonInt].text = string.Empty;
                    UpgradeBtnGO.SetActive(false);
                    Clinch_Btn_GO.SetActive(true);
                    Max_Upgrade_GO.SetActive(false);
                    break;

                default:
                    Clinch_Btn_GO.SetActive(false);
                    UpgradeBtnGO.SetActive(true);
                    Base_Damage_Text.text = TotalDamage.ToString("0");
                    All_Moves_LevelText[ButtonInt].text = load_Level_Move_Int.ToString("0");
                    break;
            }


            Move_Name_Text.text = AllStyles[StyleCounterInt].GetComponent<Fighting_Styles>().Standup_List[Selected_StandupBtn].GetComponent<Moves>().Name;
            All_StandUp_Btns[ButtonInt].GetComponent<Image>().color = Color.white;


            // This second check on the move name sets the upgrade controls by level for non-clinch
            // moves, overriding the unconditional activation in the default case above.
            switch (MoveName)
            {
                case "Clinch":
                    break;

                case "Knee Clinch":
                    break;

                default:
                    if (load_Level_Move_Int < 10)
                    {
                        UpgradeBtnGO.SetActive(true);
                        Max_Upgrade_GO.SetActive(false);
                    }
                    else
                    {
                        UpgradeBtnGO.SetActive(false);
                        Max_Upgrade_GO.SetActive(true);
                    }
                    break;
            }

        }
        else
        {
            // Same selection steps for a fighter the player did not build, reading the move from
            // All_CustomStyles. Here the guard is also cleared when no preview model exists.
            for (int i = 0; i < All_StandUp_Btns.Count; i++)
            {
                All_StandUp_Btns[i].GetComponent<Image>().color = new Color(0.68235296f, 0.68235296f, 0.68235296f, 1f);
            }


            if (PreviousPlayer1GO != null && Do_Not_Perform_The_Move == false)
            {
                PreviousPlayer1GO.GetComponent<Animator>().SetInteger("Attack", All_CustomStyles[Selected_StandupBtn].GetComponent<Moves>().Attack_Int);

                StartCoroutine(Stop_Animation());

            }
            else
            {
                Do_Not_Perform_The_Move = false;
            }

            if (ES2.Exists("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_CustomStyles[Selected_StandupBtn].GetComponent<Moves>().Name))
            {
                load_Level_Move_Int = ES2.Load<int>("ALL_MY_MOVES" + Script_Prefab_Player1.Name + ".txt?tag=" + All_CustomStyles[Selected_StandupBtn].GetComponent<Moves>().Name);

            }
            else
            {
                load_Level_Move_Int = 1;
            }
            GoldPrice_Move.text = (load_Level_Move_Int * 10).ToString();


            float TotalDamage = All_CustomStyles[Selected_StandupBtn].GetComponent<Moves>().BaseDamage;
            TotalDamage = TotalDamage * (0.1f + ((1 * Script_Prefab_Player1.Power) / 2000) + (((1 * Script_Prefab_Player1.Power) / 2000) * 0.5f * Script_Prefab_Player1.Speed / 2000));
            TotalDamage = TotalDamage * (1 + (load_Level_Move_Int / 6.666f));

            string MoveName = All_CustomStyles[Selected_StandupBtn].GetComponent<Moves>().Name;

            switch (MoveName)
            {

                case "Clinch":
                    Base_Damage_Text.text = string.Empty;
                    All_Moves_LevelText[ButtonInt].text = string.Empty;
                    UpgradeBtnGO.SetActive(false);
                    Clinch_Btn_GO.SetActive(true);
                    Max_Upgrade_GO.SetActive(false);
                    break;

                case "Knee Clinch":

                    Base_Damage_Text.text = string.Empty;
                    All_Moves_LevelText[ButtonInt].text = string.Empty;
                    UpgradeBtnGO.SetActive(false);
                    Clinch_Btn_GO.SetActive(true);
                    Max_Upgrade_GO.SetActive(false);
                    break;

                default:
                    Clinch_Btn_GO.SetActive(false);
                    UpgradeBtnGO.SetActive(true);
                    Base_Damage_Text.text = TotalDamage.ToString("0");
                    All_Moves_LevelText[ButtonInt].text = load_Level_Move_Int.ToString("0");
                    break;
            }


            Move_Name_Text.text = All_CustomStyles[Selected_StandupBtn].GetComponent<Moves>().Name;
            All_StandUp_Btns[ButtonInt].GetComponent<Image>().color = Color.white;

            switch (MoveName)
            {
                case "Clinch":
                    break;

                case "Knee Clinch":
                    break;

                default:
                    if (load_Level_Move_Int < 10)
                    {
                        UpgradeBtnGO.SetActive(true);
                        Max_Upgrade_GO.SetActive(false);
                    }
                    else
                    {
                        UpgradeBtnGO.SetActive(false);
                        Max_Upgrade_GO.SetActive(true);
                    }
                    break;
            }

        }
    }


    /// <summary>
    /// Dresses a spawned fighter model from FighterStats names, loading each texture from its own
    /// Resources folder. Skin, normal and specular maps go on material 0, plus a tattoo when one is
    /// named. For the Base, BasePants or unnamed meshes it also puts gloves on material 1, turns on
    /// and colours the matching hair and beard children under the head bone, and removes or
    /// textures the shorts. Fat and muscle blend shapes are set only for Base and BasePants.
    /// </summary>
    void ChangeTextures(SkinnedMeshRenderer PlayerMesh, FighterStats Playerer_Script, GameObject PlayerGO)
    {

        PlayerMesh.materials[0].SetTexture("_DiffuseBase", Resources.Load("Skins/" + Playerer_Script.Skin_Name) as Texture);
        PlayerMesh.materials[0].SetTexture("_NormalMap", Resources.Load("Normalmap/" + Playerer_Script.NormalMap_Name) as Texture);
        PlayerMesh.materials[0].SetTexture("_Spec", Resources.Load("SpecularMap/" + Playerer_Script.SpecularMap_Name) as Texture);

        if (Playerer_Script.Tattoo_Name != string.Empty)
        {
            PlayerMesh.materials[0].SetTexture("_Overlay_copy", Resources.Load("Tattoos/" + Playerer_Script.Tattoo_Name) as Texture);
        }

        if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants")
        {
            // On this mesh, blend shape 2 takes Fat and 3 takes Muscle; the shorts below use 0 and
            // 1 for the same values.
            PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(2, Playerer_Script.Fat);
            PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(3, Playerer_Script.Muscle);
        }

        if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == string.Empty || Playerer_Script.Prefab_MeshName == "BasePants")
        {

            PlayerMesh.materials[1].mainTexture = Resources.Load("Gloves/" + Playerer_Script.Gloves_Name) as Texture;



            // Hair and beard are children of the head bone chosen by name. If several children
            // share the name, each one is activated.
            Transform Head = PlayerGO.transform.FindDeepChild("Bip001 Head");

            foreach (Transform Child in Head)
            {
                if (Child.name == Playerer_Script.Hair_Name)
                {

                    Child.gameObject.SetActive(true);

                    // HairColorSwitch and ColorSwitchFunc are called before HairColorSetup is read
                    // and applied to the child's material.
                    Playerer_Script.HairColorSwitch();
                    Playerer_Script.ColorSwitchFunc();
                    Child.gameObject.GetComponent<MeshRenderer>().material.color = Playerer_Script.HairColorSetup;
                }
            }

            foreach (Transform Child in Head)
            {

                if (Child.name == Playerer_Script.Beard_Name)
                {

                    Child.gameObject.SetActive(true);

                    Playerer_Script.HairColorSwitch();
                    Playerer_Script.ColorSwitchFunc();

                    // A beard may carry either renderer type, so both are checked; the Beard Wood
                    // beard also takes Fat on blend shape 1.
                    if (Child.gameObject.GetComponent<MeshRenderer>())
                    {
                        Child.gameObject.GetComponent<MeshRenderer>().material.color = Playerer_Script.HairColorSetup;
                    }

                    if (Child.gameObject.GetComponent<SkinnedMeshRenderer>())
                    {
                        Child.gameObject.GetComponent<SkinnedMeshRenderer>().material.color = Playerer_Script.HairColorSetup;

                        if (Child.gameObject.name == "Beard Wood")
                        {
                            Child.gameObject.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(1, Playerer_Script.Fat);
                        }
                    }
                }



            }

            // With pants, the Shorts child is destroyed rather than hidden.
            if (Playerer_Script.PantsBool == true)
            {
                Transform Shorts = PlayerGO.transform.FindDeepChild("Shorts");

                Destroy(Shorts.gameObject);
            }

            // Shorts are textured only when a name is given. Load_Saved_PlayerStats_To_GO sets
            // PantsBool to true for an empty name, so fighters it loads take exactly one of these
            // two branches.
            if (Playerer_Script.PantsBool == false && Playerer_Script.Shorts_Name != string.Empty)
            {
                Transform Shorts = PlayerGO.transform.FindDeepChild("Shorts");

                Shorts.GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture = Resources.Load("Shorts/" + Playerer_Script.Shorts_Name) as Texture;

                if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants")
                {
                    Shorts.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, Playerer_Script.Fat);
                    Shorts.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(1, Playerer_Script.Muscle);
                }
            }
            PlayerMesh.materials[0].mainTexture = Resources.Load("Gloves/" + Playerer_Script.Gloves_Name) as Texture;
        }
    }

    /// <summary>
    /// Makes List_Player the shown fighter. It stores its FighterStats in Script_Prefab_Player1,
    /// remembers its Name as the career fighter, and fills the name, country, flag and weight-class
    /// UI. It then decides whether styles can be swiped and replaces the previous model with a
    /// newly spawned one. A fighter the player built restores its saved style through SwipeStyleL;
    /// any other fighter has all styles locked and gets its buttons from Show_Custom_Fighter_Btns.
    /// GroundMoves receives the same FighterStats on both paths.
    /// </summary>
    void CreatePlayer1(GameObject List_Player, GameObject Player_GO)
    {

        Script_Prefab_Player1 = List_Player.GetComponent<FighterStats>();
        ObscuredPrefs.SetString("Current_Career_Fighter", Script_Prefab_Player1.Name);

        // Player_GO is scaled in proportion to Height; example: Height 180 gives about 11.84 on
        // each axis.
        float a = 0.06575342f * Script_Prefab_Player1.Height;
        Player_GO.transform.localScale = new Vector3(a, a, a);
        Player1Country.text = Script_Prefab_Player1.CountryName;
        Script_Prefab_Player1.Fighting_Style();





        if (Player1Name)
        {
            Player1Name.text = Script_Prefab_Player1.ShownName;
        }
        if (Player1SurName)
        {
            Player1SurName.text = Script_Prefab_Player1.Surname;
        }


        Player1FlagImage.sprite = Resources.Load<Sprite>("Flags/" + Script_Prefab_Player1.CountryName);

        Script_Prefab_Player1.Weight_Classes();
        Player1WeightClassImage.sprite = Resources.Load<Sprite>("Weights/" + Script_Prefab_Player1.WeightClassString);

        Script_Prefab_Player1.Fighting_Style();
        // CalcAvaiblePunches runs before either button path below, and both paths read
        // SuperPunchesList and SuperKicksList.
        Script_Prefab_Player1.CalcAvaiblePunches();



        if (Script_Prefab_Player1.Your_Customize_Fighter_LW == true || Script_Prefab_Player1.Your_Customize_Fighter_MW == true || Script_Prefab_Player1.Your_Customize_Fighter_HW == true || Script_Prefab_Player1.Your_Customize_Fighter_Multiplayer == true)
        {
            MY_OwnFighters_Bool = true;

            Swipe_StyleBtnL.SetActive(true);
            Swipe_StyleBtnR.SetActive(true);

            // For fighters the player built, the saved style text is loaded without an Exists
            // check.
            string FightingStyleString = ES2.Load<string>(Script_Prefab_Player1.Name + ".txt?tag=fightingStyle");

            for (int i = 0; i < AllStyles.Count; i++)
            {
                if (Multiplayerbool == false)
                {
                    if (ES2.Exists("ALL_MY_COACHES" + Script_Prefab_Player1.Name + ".txt?tag=" + AllStyles[i].name) || AllStyles[i].GetComponent<Fighting_Styles>().AvaibleOnStart)
                    {
                        AllStyles[i].GetComponent<Fighting_Styles>().Unlocked = true;
                    }
                    else
                    {
                        AllStyles[i].GetComponent<Fighting_Styles>().Unlocked = false;
                    }
                }
                else
                {
                    if (ES2.Exists("ALL_MY_COACHES_Multiplayer" + Script_Prefab_Player1.Name + ".txt?tag=" + AllStyles[i].name) || AllStyles[i].GetComponent<Fighting_Styles>().AvaibleOnStart)
                    {
                        AllStyles[i].GetComponent<Fighting_Styles>().Unlocked = true;
                    }
                    else
                    {
                        AllStyles[i].GetComponent<Fighting_Styles>().Unlocked = false;
                    }

                }
            }

            // StyleCounterInt is set one past the matching style because SwipeStyleL below steps
            // back by one: a saved style at index 3 sets 4, and the swipe lands on 3. A match at
            // the last index gives Count, which the swipe turns back into Count - 1. With no
            // match, the previous index is kept and the swipe moves one back from it.
            for (int i = 0; i < AllStyles.Count; i++)
            {

                if (AllStyles[i].GetComponent<Fighting_Styles>().FightingStyle == FightingStyleString)
                {
                    StyleCounterInt = i + 1;
                }
            }
            Player1Style.text = FightingStyleString;
            Fighting_Style_Text.text = FightingStyleString;

            Player1Style.text = Fighting_Style_Text.text;
            GetComponent<GroundMoves>().Script_Prefab_Player1 = Script_Prefab_Player1;
            SwipeStyleL();
        }
        else
        {

            // Other fighters have every style forced locked and keep their own fighting style; the
            // lock overlays are hidden.
            for (int i = 0; i < AllStyles.Count; i++)
            {
                AllStyles[i].GetComponent<Fighting_Styles>().Unlocked = false;
            }
            ShowUnlockBorderGO.SetActive(false);
            Bloacked_BorderGO.SetActive(false);

            MY_OwnFighters_Bool = false;
            Swipe_StyleBtnL.SetActive(false);
            Swipe_StyleBtnR.SetActive(false);
            Player1Style.text = Script_Prefab_Player1.FightinStyle_String;

            GetComponent<GroundMoves>().Script_Prefab_Player1 = Script_Prefab_Player1;
            GetComponent<GroundMoves>().SwipeStyleL();
            GetComponent<GroundMoves>().SwipeStyleR();

            Show_Custom_Fighter_Btns();
        }

        Script_Prefab_Player1.Weight_Classes();


        // Only one preview model exists at a time: the old one is destroyed before the new mesh
        // prefab is spawned.
        if (PreviousPlayer1GO != null)
        {

            Destroy(PreviousPlayer1GO);


        }


        // The model prefab is chosen by Prefab_MeshName from Resources/PrefabMeshes and placed at
        // Player_GO before being parented to it.
        GameObject CurrentPlayer = Instantiate((GameObject)Resources.Load("PrefabMeshes/" + Script_Prefab_Player1.Prefab_MeshName, typeof(GameObject)), Player_GO.transform.position, Player_GO.transform.rotation) as GameObject;
        PreviousPlayer1GO = CurrentPlayer;
        Transform CurrentPlayerMesh = CurrentPlayer.transform.FindDeepChild("Mesh");


        // Gives scale 12 on a 16:9 screen, larger for wider windows and smaller for narrower ones;
        // example: a 4:3 window gives 12 / 1.778 × 1.333 ≈ 9.
        float targetaspect = 16.0f / 9.0f;
        float windowaspect = (float)Screen.width / (float)Screen.height;
        CurrentPlayer.transform.localScale = (new Vector3(12f, 12f, 12f) / targetaspect) * windowaspect;



        ChangeTextures(CurrentPlayerMesh.GetComponent<SkinnedMeshRenderer>(), Script_Prefab_Player1, CurrentPlayer);


        // The controller is loaded from Resources, and Player_GO's Animator is rebound after the
        // model is parented so it binds to the new child hierarchy.
        CurrentPlayer.GetComponent<Animator>().runtimeAnimatorController = Resources.Load("NewBoxerAC 1", typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
        CurrentPlayer.GetComponent<Animator>().enabled = true;
        CurrentPlayer.transform.SetParent(Player_GO.transform);

        Player_GO.GetComponent<Animator>().Rebind();


    }


    /// <summary>
    /// Shows the previous fighter in the current weight class, then reselects button 0 on whichever
    /// tab is open without playing its animation.
    /// </summary>
    public void Player1SwipeL()
    {
        Check_WeightClass_Left(WeightClass_Counter);

        if (GroundBool == true)
        {
            Do_Not_Perform_The_Move = true;
            GetComponent<GroundMoves>().Move_StandUp_Btn_Pressed(0);
        }
        else
        {
            Do_Not_Perform_The_Move = true;
            Move_StandUp_Btn_Pressed(0);
        }

    }

    /// <summary>
    /// Shows the next fighter in the current weight class and reselects button 0 on the open tab.
    /// </summary>
    public void Player1SwipeR()
    {
        Check_WeightClass_Right(WeightClass_Counter);

        if (GroundBool == true)
        {
            GetComponent<GroundMoves>().Move_StandUp_Btn_Pressed(0);
        }
        else
        {
            Do_Not_Perform_The_Move = true;
            Move_StandUp_Btn_Pressed(0);
        }
    }


    /// <summary>
    /// Selects a weight-class tab, moves the highlight to its image and resets browsing to index 0;
    /// it does not spawn a fighter. Example: after selecting middleweight, a right swipe shows
    /// Middle_Weight_list[1] and a left swipe its last entry. Weight_C_Counter must be a valid
    /// index into Weight_Clasees_image.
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

        if (GroundBool == true)
        {
            Do_Not_Perform_The_Move = true;
            GetComponent<GroundMoves>().Move_StandUp_Btn_Pressed(0);
        }
        else
        {
            Do_Not_Perform_The_Move = true;
            Move_StandUp_Btn_Pressed(0);
        }
    }


    /// <summary>
    /// Steps Player1Counter back within the list chosen by Weight_C_Counter, wrapping to the end,
    /// and creates that fighter. Example: in a 4-entry list, index 0 moves to -1 and wraps to 3. An
    /// empty list wraps to -1, which is not a valid index.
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

                Do_Not_Perform_The_Move = true;
                CreatePlayer1(Light_Weight_list[Player1Counter], Player1GO);

                break;
            case 1:
                Player1Counter--;

                if (Player1Counter < 0)
                {
                    Player1Counter = Middle_Weight_list.Count - 1;
                }

                Do_Not_Perform_The_Move = true;
                CreatePlayer1(Middle_Weight_list[Player1Counter], Player1GO);

                break;
            case 2:
                Player1Counter--;

                if (Player1Counter < 0)
                {
                    Player1Counter = Heavy_Weight_list.Count - 1;
                }

                Do_Not_Perform_The_Move = true;
                CreatePlayer1(Heavy_Weight_list[Player1Counter], Player1GO);

                break;
            default:
                break;
        }

    }

    /// <summary>
    /// Steps forward with wrap-around: at index 3 of a 4-entry list the counter becomes 4, which is
    /// greater than 3, so it returns to 0 before the fighter is created.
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

                Do_Not_Perform_The_Move = true;
                CreatePlayer1(Light_Weight_list[Player1Counter], Player1GO);
                break;

            case 1:
                Player1Counter++;

                if (Player1Counter > Middle_Weight_list.Count - 1)
                {
                    Player1Counter = 0;
                }
                Do_Not_Perform_The_Move = true;
                CreatePlayer1(Middle_Weight_list[Player1Counter], Player1GO);
                break;
            case 2:
                Player1Counter++;

                if (Player1Counter > Heavy_Weight_list.Count - 1)
                {
                    Player1Counter = 0;
                }
                Do_Not_Perform_The_Move = true;
                CreatePlayer1(Heavy_Weight_list[Player1Counter], Player1GO);
                break;
            default:
                break;
        }
    }

}
