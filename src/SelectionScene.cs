/*
 * Builds a two-fighter selection screen. Start loads every fighter prefab from Resources and sorts
 * the quick-fight ones into light, middle and heavy lists for each side. It then reads the saved
 * game mode and either restores the last quick-fight pair or instantiates the saved challenge,
 * tournament or multiplayer pairing. CreatePlayer1 and CreatePlayer2 fill the stat texts, flag and
 * weight images, replace the 3D preview model and store the chosen name in ObscuredPrefs, which
 * ShowFighters_QuickFight reads back on the next visit. Swipe methods move a per-side list index
 * and weight-class counter with wrap-around and rebuild that side. In challenge and tournament
 * modes player 1 must be built before player 2, because CreatePlayer2 scales the opponent against
 * TotalStrengthPlayer1.
 */
using System.Text.RegularExpressions;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

    /// <summary>
    /// Looks up LoadCustomPlayers on its own GameObject, and in multiplayer also CountryStrings, so
    /// both components are expected beside this one whenever those paths run.
    /// </summary>
    public class SelectionScene : MonoBehaviour
    {
        /// <summary>
        /// When true, ShowFighters_QuickFight takes the multiplayer path, both Create methods show
        /// flags by saved country code, and CreatePlayer2 generates randomized opponent stats; it
        /// is not set anywhere in this class.
        /// </summary>
        public bool MultiplayerBool;
        /// <summary>
        /// Parent of the player 1 preview model; CreatePlayer1 scales it by fighter height and
        /// reparents each newly spawned model under it.
        /// </summary>
        public GameObject Player1GO;
        public GameObject Player2GO;
        /// <summary>
        /// Player 1 display targets written by CreatePlayer1; only the name, surname and
        /// weight-class image are null-checked there, the rest must be assigned.
        /// </summary>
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
        /// FighterStats of the fighter last passed to CreatePlayer1; in quick fight this is the
        /// component on the Resources prefab itself, in the other modes the one on a fresh
        /// instance.
        /// </summary>
        public FighterStats Script_Prefab_Player1;
        /// <summary>
        /// Index into the player 1 list of the current weight class; the Check_WeightClass methods
        /// step it and wrap it before indexing.
        /// </summary>
        public int Player1Counter = 0;
        /// <summary>
        /// Preview model spawned by the last CreatePlayer1 call; it is destroyed at the start of
        /// the next call, so one player 1 model exists at a time.
        /// </summary>
        public GameObject PreviousPlayer1GO;

        /// <summary>
        /// Player 2 display targets written by CreatePlayer2; apart from the weight-class image
        /// none are null-checked there.
        /// </summary>
        public Text Player2Name;
        public Text Player2SurName;
        public Text Player2Power;
        public Text Player2Health;
        public Text Player2Speed;
        public Text Player2Stamina;
        public Text Player2Defence;
        public Text Player2TotalStrength;
        public Text Player2Country;
        public Text Player2Style;
        public Image Player2WeightClassImage;
        public Image Player2FlagImage;
        /// <summary>
        /// Index into the player 2 list of the current player 2 weight class, stepped and wrapped
        /// by the player 2 Check methods.
        /// </summary>
        public int Player2Counter;
        /// <summary>
        /// FighterStats of the fighter last passed to CreatePlayer2; the challenge, tournament and
        /// multiplayer branches overwrite its stats in place.
        /// </summary>
        private FighterStats Script_Prefab_Player2;
        /// <summary>
        /// Preview model from the last CreatePlayer2 call, destroyed before the next one spawns.
        /// </summary>
        public GameObject PreviousPlayer2GO;

        public GameObject UnlockGO;
        public Text Price_Text;

        public GameObject UnlockBorder_Challenge;

        /// <summary>
        /// Every GameObject loaded from the Resources folder Fighters, in load order; the
        /// weight-class lists below are filtered from it.
        /// </summary>
        public List<GameObject> AllFighters = new List<GameObject>();
        /// <summary>
        /// Player 1 lists hold quick-fight, non-own fighters of one class, minus any whose Name
        /// matches an entry in LoadCustomPlayers.All_MY_Avaible_Fighters.
        /// </summary>
        public List<GameObject> Light_Weight_list = new List<GameObject>();
        public List<GameObject> Middle_Weight_list = new List<GameObject>();
        public List<GameObject> Heavy_Weight_list = new List<GameObject>();
        /// <summary>
        /// Player 2 lists receive the same fighters but skip the name-matching removal, so player 2
        /// can show fighters that player 1's lists dropped.
        /// </summary>
        public List<GameObject> Light_Weight_list_Player2 = new List<GameObject>();
        public List<GameObject> Middle_Weight_list_Player2 = new List<GameObject>();
        public List<GameObject> Heavy_Weight_list_Player2 = new List<GameObject>();

        /// <summary>
        /// One plus the list index of the saved player 1 fighter when it was found, zero otherwise;
        /// zero sends ShowFighters_QuickFight to its default pick.
        /// </summary>
        private int FighterInt;
        /// <summary>
        /// Counts saved-name matches for player 2; it stays zero when nothing matched, which
        /// triggers the default player 2 pick.
        /// </summary>
        private int NoFighterFound;
        /// <summary>
        /// Boosted five-stat total of the current player 1, set by CreatePlayer1 and used by
        /// CreatePlayer2 as the target to scale challenge and tournament opponents toward.
        /// </summary>
        public float TotalStrengthPlayer1;

        /// <summary>
        /// Set by the challenge cases of CheckGameMode; makes CreatePlayer2 rescale the opponent
        /// relative to player 1 by the saved stage.
        /// </summary>
        public bool ChallangeBool;
        private bool TournamentBool;
        /// <summary>
        /// Lower bound of the random multiplayer target total, overwritten on each multiplayer
        /// CreatePlayer2 call.
        /// </summary>
        private float ShouldHaveMin = 0;

        /// <summary>
        /// Holder of the Boosts component; the swipe methods null-check it, while the CheckGameMode
        /// cases call it directly.
        /// </summary>
        public GameObject RecalcBoosts;

        /// <summary>
        /// The lists must be filled before CheckGameMode runs, because every quick-fight path
        /// indexes them.
        /// </summary>
        private void Start()
        {         
            // All assets under Fighters are loaded and each is cast with as, which yields null for
            // any asset that is not a GameObject.
            Object[] FightersOBJ = Resources.LoadAll("Fighters");

            for (int FighterListInt = 0; FighterListInt < FightersOBJ.Length; FighterListInt++)
            {
                AllFighters.Add(FightersOBJ[FighterListInt] as GameObject);                
            }

            // Weight_Classes is called before WeightClassString is compared, the same order used
            // at every read in this class. A fighter enters a list only with QuickFight true and
            // YourFighter false; a class string other than the three names puts it in no list.
            for (int contListInt = 0; contListInt < AllFighters.Count; contListInt++)
            {
                FighterStats FighterStatsScript = AllFighters[contListInt].GetComponent<FighterStats>();
                FighterStatsScript.Weight_Classes();

                if (FighterStatsScript.QuickFight == true && FighterStatsScript.WeightClassString == "Lightweight" && FighterStatsScript.YourFighter == false)
                {
                    Light_Weight_list.Add(AllFighters[contListInt]);
                    Light_Weight_list_Player2.Add(AllFighters[contListInt]);
                }

                if (FighterStatsScript.QuickFight == true && FighterStatsScript.WeightClassString == "Middleweight" && FighterStatsScript.YourFighter == false)
                {
                    Middle_Weight_list.Add(AllFighters[contListInt]);
                    Middle_Weight_list_Player2.Add(AllFighters[contListInt]);
                }

                if (FighterStatsScript.QuickFight == true && FighterStatsScript.WeightClassString == "Heavyweight" && FighterStatsScript.YourFighter == false)
                {
                    Heavy_Weight_list.Add(AllFighters[contListInt]);
                    Heavy_Weight_list_Player2.Add(AllFighters[contListInt]);
                }
            }

            // Drops from player 1's lightweight list each fighter whose Name equals a name in
            // All_MY_Avaible_Fighters. After RemoveAt the index steps back, so the element that
            // slid into the freed slot is tested next, e.g. removing index 2 makes the former
            // index 3 the next one checked. Setting MyList to Count ends the inner scan for the
            // removed entry.
            for (int FullListinst = 0; FullListinst < Light_Weight_list.Count; FullListinst++)
            {
                for (int MyList = 0; MyList < GetComponent<LoadCustomPlayers>().All_MY_Avaible_Fighters.Count; MyList++)
                {
                    if (Light_Weight_list[FullListinst].GetComponent<FighterStats>().Name == GetComponent<LoadCustomPlayers>().All_MY_Avaible_Fighters[MyList].GetComponent<FighterStats>().Name && Light_Weight_list[FullListinst].GetComponent<FighterStats>().YourFighter == false)
                    {
                        Light_Weight_list.RemoveAt(FullListinst);
                        FullListinst--;
                        MyList = GetComponent<LoadCustomPlayers>().All_MY_Avaible_Fighters.Count;
                    }
                }
            }

            // Same removal pass for the middleweight list.
            for (int FullListInt = 0; FullListInt < Middle_Weight_list.Count; FullListInt++)
            {
                for (int MyList = 0; MyList < GetComponent<LoadCustomPlayers>().All_MY_Avaible_Fighters.Count; MyList++)
                {
                    if (Middle_Weight_list[FullListInt].GetComponent<FighterStats>().Name == GetComponent<LoadCustomPlayers>().All_MY_Avaible_Fighters[MyList].GetComponent<FighterStats>().Name && Middle_Weight_list[FullListInt].GetComponent<FighterStats>().YourFighter == false)
                    {
                        Middle_Weight_list.RemoveAt(FullListInt);
                        FullListInt--;
                        MyList = GetComponent<LoadCustomPlayers>().All_MY_Avaible_Fighters.Count;
                    }
                }
            }

            // Same removal pass for the heavyweight list.
            for (int FullListInt = 0; FullListInt < Heavy_Weight_list.Count; FullListInt++)
            {
                for (int MyList = 0; MyList < GetComponent<LoadCustomPlayers>().All_MY_Avaible_Fighters.Count; MyList++)
                {
                    if (Heavy_Weight_list[FullListInt].GetComponent<FighterStats>().Name == GetComponent<LoadCustomPlayers>().All_MY_Avaible_Fighters[MyList].GetComponent<FighterStats>().Name && Heavy_Weight_list[FullListInt].GetComponent<FighterStats>().YourFighter == false)
                    {
                        Heavy_Weight_list.RemoveAt(FullListInt);
                        FullListInt--;
                        MyList = GetComponent<LoadCustomPlayers>().All_MY_Avaible_Fighters.Count;
                    }
                }
            }
         

            // Without a saved game mode nothing is shown; CheckGameMode also ignores strings it
            // does not list.
            if (ES2.Exists("Current_GameMode.txt?tag=Name"))
            {
                string GameModeString = ES2.Load<string>("Current_GameMode.txt?tag=Name");
                CheckGameMode(GameModeString);              
            }       
        }         

        /// <summary>
        /// Restores the last quick-fight pair from the names CreatePlayer1 and CreatePlayer2 stored
        /// under Player1 and Player2, or builds the multiplayer pair when MultiplayerBool is set.
        /// </summary>
        private void ShowFighters_QuickFight()
        {
            if (MultiplayerBool == false)
            {
                string Player1String;
                string Player2String;

                Player1String = ObscuredPrefs.GetString("Player1");
                // An empty saved name skips the lookup and leads to the default pick further down.
                if (Player1String != string.Empty)
                {
                    // The prefab is loaded only to read its weight class, which picks the list to
                    // search.
                    GameObject PLayer1TempGO = Resources.Load("Fighters/" + Player1String) as GameObject;
                    FighterStats PLayer1TempGO_Script = PLayer1TempGO.GetComponent<FighterStats>();
                    PLayer1TempGO_Script.Weight_Classes();
                    if (PLayer1TempGO_Script.WeightClassString == "Lightweight")
                    {                       
                        // Trace for a match at index i: WeightClass_Counter is set one above the
                        // target class, and SwipeL_WeightClass_player1 lowers it to 0 and shows
                        // one fighter through Player1SwipeR. Player1Counter is then set to i + 1,
                        // and Player1SwipeL decrements it to i, so fighter i is the one left on
                        // screen, e.g. i = 3 ends on index 3.
                        for (int i = 0; i < Light_Weight_list.Count; i++)
                        {
                            if (Light_Weight_list[i].GetComponent<FighterStats>().Name == Player1String)
                            {

                                FighterInt = i + 1;
                                WeightClass_Counter = 1;
                                SwipeL_WeightClass_player1();
                                Player1Counter = FighterInt;
                                Player1SwipeL();
                                
                            }
                        }
                    }
                    // Same trace for middleweight: counter 2 becomes 1 after the class swipe.
                    if (PLayer1TempGO_Script.WeightClassString == "Middleweight")
                    {                     
                        for (int i = 0; i < Middle_Weight_list.Count; i++)
                        {
                            if (Middle_Weight_list[i].GetComponent<FighterStats>().Name == Player1String)
                            {

                                FighterInt = i + 1;
                                WeightClass_Counter = 2;
                                SwipeL_WeightClass_player1();
                                Player1Counter = FighterInt;
                                Player1SwipeL();
                                
                            }
                        }
                    }
                    // Same trace for heavyweight: counter 3 becomes 2 after the class swipe.
                    if (PLayer1TempGO_Script.WeightClassString == "Heavyweight")
                    {
                        for (int i = 0; i < Heavy_Weight_list.Count; i++)
                        {
                            if (Heavy_Weight_list[i].GetComponent<FighterStats>().Name == Player1String)
                            {

                                FighterInt = i + 1;
                                WeightClass_Counter = 3;
                                SwipeL_WeightClass_player1();
                                Player1Counter = FighterInt;
                                Player1SwipeL();
                                

                            }
                        }
                    }

                }


                // Player 2 is restored from the name CreatePlayer2 saved, searched in the player 2
                // lists that keep the player's own fighters.
                Player2String = ObscuredPrefs.GetString("Player2");
                if (Player2String != string.Empty)
                {
                    GameObject PLayer2TempGO = Resources.Load("Fighters/" + Player2String) as GameObject;
                    FighterStats PLayer2TempGO_Script = PLayer2TempGO.GetComponent<FighterStats>();
                    PLayer2TempGO_Script.Weight_Classes();
                    if (PLayer2TempGO_Script.WeightClassString == "Lightweight")
                    {
                        // For a match at index i, Player2Counter becomes i - 1 and the class swipe
                        // ends in Player2SwipeR, which adds one back, so index i is shown; for i =
                        // 0 the counter is -1 and becomes 0.
                        for (int i = 0; i < Light_Weight_list_Player2.Count; i++)
                        {
                            if (Light_Weight_list_Player2[i].GetComponent<FighterStats>().Name == Player2String)
                            {
                                NoFighterFound = NoFighterFound + 1;
                                // Counter 1 lowered by the left class swipe gives 0, the
                                // lightweight slot.
                                WeightClass_Counter_Player2 = 1;
                                Player2Counter = i - 1;
                                SwipeL_WeightClass_player2();

                            }
                        }
                    }
                    if (PLayer2TempGO_Script.WeightClassString == "Middleweight")
                    {                        
                        for (int i = 0; i < Middle_Weight_list_Player2.Count; i++)
                        {
                            if (Middle_Weight_list_Player2[i].GetComponent<FighterStats>().Name == Player2String)
                            {
                                NoFighterFound = NoFighterFound + 1;
                                // Counter 2 lowered by the left class swipe gives 1, the
                                // middleweight slot.
                                WeightClass_Counter_Player2 = 2;
                                Player2Counter = i - 1;
                                SwipeL_WeightClass_player2();

                            }
                        }
                    }
                    if (PLayer2TempGO_Script.WeightClassString == "Heavyweight")
                    {
                        for (int i = 0; i < Heavy_Weight_list_Player2.Count; i++)
                        {
                            if (Heavy_Weight_list_Player2[i].GetComponent<FighterStats>().Name == Player2String)
                            {
                                NoFighterFound = NoFighterFound + 1;
                                // Here the counter is 1 and the right class swipe raises it to 2,
                                // the heavyweight slot, so this branch lands on the same class its
                                // check names.
                                WeightClass_Counter_Player2 = 1;
                                Player2Counter = i - 1;
                                SwipeR_WeightClass_player2();

                            }
                        }
                    }
                }
                else
                {
                    // With no saved name, counter 8 is decremented by Player2SwipeL to index 7 of
                    // the current player 2 class list, which is lightweight unless that counter
                    // changed earlier.
                    Player2Counter = 8;
                    Player2SwipeL();
                }

                // Also reached when a name was saved but no entry matched; if the empty-name
                // branch already ran, player 2 is rebuilt again at index 7.
                if (NoFighterFound == 0)
                {
                    Player2Counter = 8;
                    Player2SwipeL();
                }

                // When player 1 had no saved name or no match, both sides are reset to index 7 of
                // their current class lists, replacing any player 2 restored above.
                if (FighterInt == 0 || Player1String == string.Empty)
                {

                    Player1Counter = 8;
                    Player1SwipeL();
                    Player2Counter = 8;
                    Player2SwipeL();

                }
            }

            // Both multiplayer fighters are instantiated, so the stat writes below change the
            // instances and not the Resources prefabs.
            if (MultiplayerBool == true)
            {
                string MultiplayerOpponentString = ES2.Load<string>("MultiplayerOpponent.txt?tag=Name");
                GameObject MultiplayerOpponent = Instantiate(Resources.Load("Fighters/" + MultiplayerOpponentString) as GameObject);

                // The opponent instance takes its fields from the save file MultiplayerOpponent;
                // the file name used for the prefab lookup is the Name tag of that same file.
                Load_Saved_PlayerStats_To_GO(MultiplayerOpponent, "MultiplayerOpponent");
                FighterStats OpponentScript = MultiplayerOpponent.GetComponent<FighterStats>();

                // Player 2 is built first; CreatePlayer2's multiplayer branch derives its numbers
                // from ObscuredPrefs and the opponent's own stats, not from TotalStrengthPlayer1.
                CreatePlayer2(MultiplayerOpponent, Player2GO);

                GameObject MyMultiplayerFighter = Instantiate(Resources.Load("Fighters/My_Multiplayer_Fighter") as GameObject);

                // The save file name is the Name on the My_Multiplayer_Fighter instance, read
                // before the load overwrites that field.
                Load_Saved_PlayerStats_To_GO(MyMultiplayerFighter, MyMultiplayerFighter.GetComponent<FighterStats>().Name);
                FighterStats MyMultiplayerScript = MyMultiplayerFighter.GetComponent<FighterStats>();

                CreatePlayer1(MyMultiplayerFighter, Player1GO);
            }
        }

        /// <summary>
        /// Copies a saved fighter from the ES2 file named by Player_SaveFileName onto the
        /// FighterStats of PrefabGO, one tag per field. Every load except Afro and Chinese is
        /// unconditional; those two keep the prefab's values when their tag is absent. The method
        /// finishes by marking the fighter QuickFight and YourFighter.
        /// </summary>
        private void Load_Saved_PlayerStats_To_GO(GameObject PrefabGO, string Player_SaveFileName)
        {
            FighterStats PlayerToLoad = PrefabGO.GetComponent<FighterStats>();

            PlayerToLoad.Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Name");
            PlayerToLoad.ShownName = ES2.Load<string>(Player_SaveFileName + ".txt?tag=ShownName");
            PlayerToLoad.Skin_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Skin_Name");
            PlayerToLoad.Surname = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Surname");
            PlayerToLoad.CountryName = ES2.Load<string>(Player_SaveFileName + ".txt?tag=CountryName");
            PlayerToLoad.Prefab_MeshName = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Prefab_MeshName");

            // PantsBool is read here but replaced below from Shorts_Name.
            PlayerToLoad.PantsBool = ES2.Load<bool>(Player_SaveFileName + ".txt?tag=PantsBool");
            PlayerToLoad.Shorts_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Shorts_Name");

            if (ES2.Exists(Player_SaveFileName + ".txt?tag=Afro") == true)
            {
                PlayerToLoad.Afrof = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Afro");
            }

            if (ES2.Exists(Player_SaveFileName + ".txt?tag=Chinese") == true)
            {
                PlayerToLoad.Chinesef = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Chinese");
            }

            // An empty Shorts_Name gives PantsBool true, any other value false; ChangeTextures
            // destroys the Shorts child of the model when PantsBool is true.
            if (PlayerToLoad.Shorts_Name == string.Empty)
            {
                PlayerToLoad.PantsBool = true;
            }
            else
            {
                PlayerToLoad.PantsBool = false;
            }

            //Korrektur
            if (PlayerToLoad.Shorts_Name == "NoShorts")
            {
                PlayerToLoad.PantsBool = true;
            }

            PlayerToLoad.Gloves_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Gloves_Name");

            // Hair color is stored as an int and cast to the HairColor enum; C# keeps an int
            // outside the defined members as is.
            int ColorEnumInt = ES2.Load<int>(Player_SaveFileName + ".txt?tag=ColorEnum");
            PlayerToLoad.haircolor = (FighterStats.HairColor)ColorEnumInt;

            PlayerToLoad.NormalMap_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=NormalMap_Name");
            PlayerToLoad.SpecularMap_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=SpecularMap_Name");
            PlayerToLoad.Tattoo_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Tattoo_Name");
            PlayerToLoad.Hair_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Hair_Name");
            PlayerToLoad.Beard_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Beard_Name");

            // Height feeds the uniform parent scale computed in CreatePlayer1 and CreatePlayer2.
            PlayerToLoad.Height = ES2.Load<int>(Player_SaveFileName + ".txt?tag=Height");

            PlayerToLoad.Fat = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Fat");
            PlayerToLoad.Muscle = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Muscle");

            PlayerToLoad.Health = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Health");
            PlayerToLoad.Power = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Power");
            PlayerToLoad.Speed = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Speed");
            PlayerToLoad.Stamina = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Stamina");
            PlayerToLoad.Defense = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Defense");
            PlayerToLoad.IdleFloat = ES2.Load<float>(Player_SaveFileName + ".txt?tag=IdleFloat");

            // The class string is loaded here, but readers in this class still call Weight_Classes
            // before comparing it.
            PlayerToLoad.WeightClassString = ES2.Load<string>(Player_SaveFileName + ".txt?tag=weightclass");
            PlayerToLoad.FightinStyle_String = ES2.Load<string>(Player_SaveFileName + ".txt?tag=fightingStyle");
            // Fighting style is stored both as text and as an int that is cast to the
            // FightingStyle enum.
            int fightingStyleInt = ES2.Load<int>(Player_SaveFileName + ".txt?tag=fightingStyleInt");
            PlayerToLoad.fightingStyle = (FighterStats.FightingStyle)fightingStyleInt;

            // Both flags are forced true whatever the save holds.
            PlayerToLoad.QuickFight = true;
            PlayerToLoad.YourFighter = true;
        }

        /// <summary>
        /// Stores the given int in OpponentStrenght.txt under the OpponentStrenght tag; nothing in
        /// this class reads it back.
        /// </summary>
        public void SaveMultiplayerOppoenentStrenght(int StrenghtInt)
        {
            ES2.Save<int>(StrenghtInt, "OpponentStrenght.txt?tag=OpponentStrenght");
        }


        /// <summary>
        /// QuickFight and Multiplayer both go to ShowFighters_QuickFight, which branches on
        /// MultiplayerBool rather than on this string. Each challenge and tournament case reads
        /// player and opponent names from its own file, sets its flag, instantiates both at this
        /// transform, builds player 1, recalculates boosts and then builds player 2.
        /// </summary>
        private void CheckGameMode(string GameModeString)
        {

            switch (GameModeString)
            {

                case "QuickFight":

                    ShowFighters_QuickFight();

                    break;

                case "Multiplayer":

                    ShowFighters_QuickFight();

                    break;

                case "LW_Challenge":

                    // The flag is set before either Create call, so CreatePlayer2 below scales the
                    // opponent to the TotalStrengthPlayer1 that CreatePlayer1 has just set.
                    ChallangeBool = true;

                    string PlayerChallangeString_LW = ES2.Load<string>("MY_Challange_Lightweight.txt?tag=Name");
                    string OppoenentChallnageString_LW = ES2.Load<string>("MY_Challange_Lightweight.txt?tag=MyOpponent");

                    GameObject PlayerChallange_LW = (GameObject)Instantiate(Resources.Load("Fighters/" + PlayerChallangeString_LW, typeof(GameObject)), transform.position, transform.rotation);
                    // Only the player instance takes saved stats; the opponent keeps its prefab
                    // values until CreatePlayer2 rescales them.
                    Load_Saved_PlayerStats_To_GO(PlayerChallange_LW, PlayerChallangeString_LW);
                    CreatePlayer1(PlayerChallange_LW, Player1GO);

                    // Runs after CreatePlayer1, so the boosts are computed for the newly shown
                    // player 1.
                    RecalcBoosts.GetComponent<Boosts>().CalcAndShow_Boosts();

                    GameObject Challange_LW = (GameObject)Instantiate(Resources.Load("Fighters/" + OppoenentChallnageString_LW, typeof(GameObject)), transform.position, transform.rotation);
                    CreatePlayer2(Challange_LW, Player2GO);

                    break;

                case "MW_Challenge":

                    // Same sequence as the lightweight challenge, using the middleweight challenge
                    // file.
                    ChallangeBool = true;

                    string PlayerChallangeString_MW = ES2.Load<string>("MY_Challange_Middleweight.txt?tag=Name");
                    string OppoenentChallnageString_MW = ES2.Load<string>("MY_Challange_Middleweight.txt?tag=MyOpponent");

                    GameObject PlayerChallange_MW = (GameObject)Instantiate(Resources.Load("Fighters/" + PlayerChallangeString_MW, typeof(GameObject)), transform.position, transform.rotation);
                    Load_Saved_PlayerStats_To_GO(PlayerChallange_MW, PlayerChallangeString_MW);
                    CreatePlayer1(PlayerChallange_MW, Player1GO);

                    RecalcBoosts.GetComponent<Boosts>().CalcAndShow_Boosts();

                    GameObject Challange_MW = (GameObject)Instantiate(Resources.Load("Fighters/" + OppoenentChallnageString_MW, typeof(GameObject)), transform.position, transform.rotation);
                    CreatePlayer2(Challange_MW, Player2GO);

                    break;

                case "HW_Challenge":

                    // Same sequence, using the heavyweight challenge file.
                    ChallangeBool = true;

                    string PlayerChallangeString_HW = ES2.Load<string>("MY_Challange_Heavyweight.txt?tag=Name");
                    string OppoenentChallnageString_HW = ES2.Load<string>("MY_Challange_Heavyweight.txt?tag=MyOpponent");

                    GameObject PlayerChallange_HW = (GameObject)Instantiate(Resources.Load("Fighters/" + PlayerChallangeString_HW, typeof(GameObject)), transform.position, transform.rotation);
                    Load_Saved_PlayerStats_To_GO(PlayerChallange_HW, PlayerChallangeString_HW);
                    CreatePlayer1(PlayerChallange_HW, Player1GO);

                    RecalcBoosts.GetComponent<Boosts>().CalcAndShow_Boosts();

                    GameObject Challange_HW = (GameObject)Instantiate(Resources.Load("Fighters/" + OppoenentChallnageString_HW, typeof(GameObject)), transform.position, transform.rotation);
                    CreatePlayer2(Challange_HW, Player2GO);

                    break;

                case "Rumble_Challenge":

                    // Same sequence, using the rumble challenge file.
                    ChallangeBool = true;
                    string PlayerChallangeString_RU = ES2.Load<string>("MY_Challange_Rumble.txt?tag=Name");
                    string OppoenentChallnageString_RU = ES2.Load<string>("MY_Challange_Rumble.txt?tag=MyOpponent");

                    GameObject PlayerChallange_RU = (GameObject)Instantiate(Resources.Load("Fighters/" + PlayerChallangeString_RU, typeof(GameObject)), transform.position, transform.rotation);
                    Load_Saved_PlayerStats_To_GO(PlayerChallange_RU, PlayerChallangeString_RU);
                    CreatePlayer1(PlayerChallange_RU, Player1GO);

                    RecalcBoosts.GetComponent<Boosts>().CalcAndShow_Boosts();

                    GameObject Challange_RU = (GameObject)Instantiate(Resources.Load("Fighters/" + OppoenentChallnageString_RU, typeof(GameObject)), transform.position, transform.rotation);
                    CreatePlayer2(Challange_RU, Player2GO);

                    break;

                case "LW_Tournament":

                    // Tournament cases keep the challenge order, but TournamentBool makes
                    // CreatePlayer2 apply a scaling with a random part instead.
                    TournamentBool = true;

                    string PlayerTournamentString_LW = ES2.Load<string>("MY_Tournament_Lightweight.txt?tag=Name");
                    string OppoenentTournamentString_LW = ES2.Load<string>("MY_Tournament_Lightweight.txt?tag=MyOpponent");

                    GameObject PlayerTournament_LW = (GameObject)Instantiate(Resources.Load("Fighters/" + PlayerTournamentString_LW, typeof(GameObject)), transform.position, transform.rotation);
                    Load_Saved_PlayerStats_To_GO(PlayerTournament_LW, PlayerTournamentString_LW);
                    CreatePlayer1(PlayerTournament_LW, Player1GO);

                    RecalcBoosts.GetComponent<Boosts>().CalcAndShow_Boosts();

                    GameObject Tournament_LW = (GameObject)Instantiate(Resources.Load("Fighters/" + OppoenentTournamentString_LW, typeof(GameObject)), transform.position, transform.rotation);
                    CreatePlayer2(Tournament_LW, Player2GO);

                    break;

                case "MW_Tournament":

                    // Same tournament sequence, using the middleweight tournament file.
                    TournamentBool = true;

                    string PlayerTournamentString_MW = ES2.Load<string>("MY_Tournament_Middleweight.txt?tag=Name");
                    string OppoenentTournamentString_MW = ES2.Load<string>("MY_Tournament_Middleweight.txt?tag=MyOpponent");

                    GameObject PlayerTournament_MW = (GameObject)Instantiate(Resources.Load("Fighters/" + PlayerTournamentString_MW, typeof(GameObject)), transform.position, transform.rotation);
                    Load_Saved_PlayerStats_To_GO(PlayerTournament_MW, PlayerTournamentString_MW);
                    CreatePlayer1(PlayerTournament_MW, Player1GO);

                    RecalcBoosts.GetComponent<Boosts>().CalcAndShow_Boosts();

                    GameObject Tournament_MW = (GameObject)Instantiate(Resources.Load("Fighters/" + OppoenentTournamentString_MW, typeof(GameObject)), transform.position, transform.rotation);
                    CreatePlayer2(Tournament_MW, Player2GO);

                    break;

                case "HW_Tournament":

                    // Same tournament sequence, using the heavyweight tournament file.
                    TournamentBool = true;

                    string PlayerTournamentString_HW = ES2.Load<string>("MY_Tournament_Heavyweight.txt?tag=Name");
                    string OppoenentTournamentString_HW = ES2.Load<string>("MY_Tournament_Heavyweight.txt?tag=MyOpponent");

                    GameObject PlayerTournament_HW = (GameObject)Instantiate(Resources.Load("Fighters/" + PlayerTournamentString_HW, typeof(GameObject)), transform.position, transform.rotation);
                    Load_Saved_PlayerStats_To_GO(PlayerTournament_HW, PlayerTournamentString_HW);
                    CreatePlayer1(PlayerTournament_HW, Player1GO);

                    RecalcBoosts.GetComponent<Boosts>().CalcAndShow_Boosts();

                    GameObject Tournament_HW = (GameObject)Instantiate(Resources.Load("Fighters/" + OppoenentTournamentString_HW, typeof(GameObject)), transform.position, transform.rotation);
                    CreatePlayer2(Tournament_HW, Player2GO);

                    break;

                case "Rumble_Tournament":
                    // Same tournament sequence, using the rumble tournament file.
                    TournamentBool = true;
                    string PlayerTournamentString_Rumble = ES2.Load<string>("MY_Tournament_Rumble.txt?tag=Name");
                    string OppoenentTournamentString_Rumble = ES2.Load<string>("MY_Tournament_Rumble.txt?tag=MyOpponent");

                    GameObject PlayerTournament_Rumble = (GameObject)Instantiate(Resources.Load("Fighters/" + PlayerTournamentString_Rumble, typeof(GameObject)), transform.position, transform.rotation);
                    Load_Saved_PlayerStats_To_GO(PlayerTournament_Rumble, PlayerTournamentString_Rumble);
                    CreatePlayer1(PlayerTournament_Rumble, Player1GO);

                    RecalcBoosts.GetComponent<Boosts>().CalcAndShow_Boosts();

                    GameObject Tournament_Rumble = (GameObject)Instantiate(Resources.Load("Fighters/" + OppoenentTournamentString_Rumble, typeof(GameObject)), transform.position, transform.rotation);
                    CreatePlayer2(Tournament_Rumble, Player2GO);

                    break;


                // Any unlisted mode string leaves both sides empty.
                default:
                    break;
            }
        }

        #region Player1

        /// <summary>
        /// Applies a fighter's textures, body shape and head items to a spawned preview model.
        /// Skin, normal and specular maps go to material slot 0 on every call, and a tattoo overlay
        /// is added only when Tattoo_Name is non-empty.
        /// </summary>
        private void ChangeTextures(SkinnedMeshRenderer PlayerMesh, FighterStats Playerer_Script, GameObject PlayerGO)
        {
            PlayerMesh.materials[0].SetTexture("_DiffuseBase", Resources.Load("Skins/" + Playerer_Script.Skin_Name) as Texture);
            PlayerMesh.materials[0].SetTexture("_NormalMap", Resources.Load("Normalmap/" + Playerer_Script.NormalMap_Name) as Texture);
            PlayerMesh.materials[0].SetTexture("_Spec", Resources.Load("SpecularMap/" + Playerer_Script.SpecularMap_Name) as Texture);

            if (Playerer_Script.Tattoo_Name != string.Empty)
            {
                PlayerMesh.materials[0].SetTexture("_Overlay_copy", Resources.Load("Tattoos/" + Playerer_Script.Tattoo_Name) as Texture);
            }

            // Blend shapes 2, 3, 5 and 6 take Fat, Muscle, Afrof and Chinesef, only on the Base
            // and BasePants meshes.
            if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants")
            {
                PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(2, Playerer_Script.Fat);
                PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(3, Playerer_Script.Muscle);
                PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(5, Playerer_Script.Afrof);
                PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(6, Playerer_Script.Chinesef);
            }

            // Gloves, hair, beard and shorts are handled for Base, BasePants and an empty mesh
            // name; other meshes keep what their prefab has.
            if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == string.Empty || Playerer_Script.Prefab_MeshName == "BasePants")
            {
                PlayerMesh.materials[1].mainTexture = Resources.Load("Gloves/" + Playerer_Script.Gloves_Name) as Texture;

                // Hair and beard are children of the Bip001 Head bone matched by exact name, and
                // every match is switched on. HairColorSwitch and ColorSwitchFunc are called
                // before HairColorSetup is read for the color.
                Transform Head = PlayerGO.transform.FindDeepChild("Bip001 Head");
                foreach (Transform child in Head)
                {
                    if (child.name == Playerer_Script.Hair_Name)
                    {
                        child.gameObject.SetActive(true);
                        Playerer_Script.HairColorSwitch();
                        Playerer_Script.ColorSwitchFunc();
                        child.gameObject.GetComponent<MeshRenderer>().material.color = Playerer_Script.HairColorSetup;

                    }
                }

                // A beard may carry a MeshRenderer or a SkinnedMeshRenderer, so both are checked;
                // the beard named Beard Wood also follows Fat through its blend shape 2.
                foreach (Transform child in Head)
                {
                    if (child.name == Playerer_Script.Beard_Name)
                    {
                        child.gameObject.SetActive(true);
                        Playerer_Script.HairColorSwitch();
                        Playerer_Script.ColorSwitchFunc();
                        if (child.gameObject.GetComponent<MeshRenderer>())
                        {
                            child.gameObject.GetComponent<MeshRenderer>().material.color = Playerer_Script.HairColorSetup;
                        }

                        if (child.gameObject.GetComponent<SkinnedMeshRenderer>())
                        {
                            child.gameObject.GetComponent<SkinnedMeshRenderer>().material.color = Playerer_Script.HairColorSetup;
                            if (child.gameObject.name == "Beard Wood")
                            {
                                child.gameObject.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(2, Playerer_Script.Fat);
                            }
                        }
                    }
                }


                // The model must have a descendant named Shorts here, since its gameObject is used
                // without a check.
                if (Playerer_Script.PantsBool == true)
                {
                    Transform OldPants = PlayerGO.transform.FindDeepChild("Shorts");
                    Destroy(OldPants.gameObject);
                }

                // The shorts texture comes from the Shorts folder for a skinned renderer and from
                // Clothes for a static one, and on base meshes blend shapes 0 and 1 follow Fat and
                // Muscle.
                if (Playerer_Script.PantsBool == false)
                {
                    Transform ShortsChild = PlayerGO.transform.FindDeepChild("Shorts");


                    if (ShortsChild.GetComponent<SkinnedMeshRenderer>())
                    {
                        ShortsChild.GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture = Resources.Load("Shorts/" + Playerer_Script.Shorts_Name) as Texture;

                    }

                    if (ShortsChild.GetComponent<MeshRenderer>())
                    {
                        ShortsChild.GetComponent<MeshRenderer>().materials[0].mainTexture = Resources.Load("Clothes/" + Playerer_Script.Shorts_Name) as Texture;
                    }

                    if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants")
                    {
                        ShortsChild.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, Playerer_Script.Fat);
                        ShortsChild.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(1, Playerer_Script.Muscle);


                    }
                }
                // Runs last in this block and sets slot 0's main texture to the glove texture,
                // after the _DiffuseBase assignment above.
                PlayerMesh.materials[0].mainTexture = Resources.Load("Gloves/" + Playerer_Script.Gloves_Name) as Texture;
            }


        }

        /// <summary>
        /// Shows the fighter on List_Player as player 1. Stats are displayed with the percent
        /// stored under PermanentBoost plus the fighter's Name added, e.g. Health 500 with a stored
        /// 10 shows 550.
        /// </summary>
        private void CreatePlayer1(GameObject List_Player, GameObject Player_GO)
        {
            Script_Prefab_Player1 = List_Player.GetComponent<FighterStats>();

            // The parent scale is Height times a fixed factor, applied equally to all three axes.
            float HeightModi = (Script_Prefab_Player1.Height * 0.1643836f);

            Player_GO.transform.localScale = new Vector3(HeightModi, HeightModi, HeightModi);

            int Permanent_Attribute = ObscuredPrefs.GetInt("PermanentBoost" + Script_Prefab_Player1.Name);

            Player1Health.text = (Script_Prefab_Player1.Health + Script_Prefab_Player1.Health * Permanent_Attribute / 100).ToString("0");
            Player1Stamina.text = (Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Stamina * Permanent_Attribute / 100).ToString("0");
            Player1Power.text = (Script_Prefab_Player1.Power + Script_Prefab_Player1.Power * Permanent_Attribute / 100).ToString("0");
            Player1Defence.text = (Script_Prefab_Player1.Defense + Script_Prefab_Player1.Defense * Permanent_Attribute / 100).ToString("0");
            Player1Speed.text = (Script_Prefab_Player1.Speed + Script_Prefab_Player1.Speed * Permanent_Attribute / 100).ToString("0");

            // The total is the raw five-stat sum raised by the same percent, e.g. a sum of 2000
            // with 10 gives 2200, and this boosted value becomes TotalStrengthPlayer1.
            float TotalStrength = Script_Prefab_Player1.Health + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Power + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Speed;
            TotalStrength = TotalStrength + TotalStrength * Permanent_Attribute / 100;
            Player1TotalStrength.text = TotalStrength.ToString("0");
            TotalStrengthPlayer1 = TotalStrength;
            Player1Country.text = Script_Prefab_Player1.CountryName;

            // The challenge unlock border is hidden each time a player 1 is shown.
            if (UnlockBorder_Challenge)
            {
                UnlockBorder_Challenge.SetActive(false);
            }

            // Fighting_Style is called before FightinStyle_String is read.
            Script_Prefab_Player1.Fighting_Style();

            Player1Style.text = Script_Prefab_Player1.FightinStyle_String;

            if (Player1Name)
            {
                // Every digit is stripped from the shown name, e.g. Abc12 becomes Abc.
                string Player1NameReplaced = Regex.Replace(Script_Prefab_Player1.ShownName, "[0-9]", string.Empty);
                Player1Name.text = Player1NameReplaced;
            }

            if (Player1SurName)
            {
                string Player1NameReplaced = Regex.Replace(Script_Prefab_Player1.Surname, "[0-9]", string.Empty);
                Player1SurName.text = Player1NameReplaced;
            }

            // Outside multiplayer the flag sprite is looked up by country name; in multiplayer it
            // comes from RealFlags by the saved country code, and the country text is replaced
            // with the CountryStrings result for that code.
            if (MultiplayerBool == false)
            {
                Player1FlagImage.sprite = Resources.Load<Sprite>("Flags/" + Script_Prefab_Player1.CountryName);
            }
            else
            {
                string teststring = ES2.Load<string>("My_Multiplayer_Fighter.txt?tag=CountryCode");
                Player1FlagImage.sprite = Resources.Load<Sprite>("RealFlags/" + teststring);

                GetComponent<CountryStrings>().GiveMeCountrySting(teststring);
                Player1Country.text = GetComponent<CountryStrings>().CountryString;
            }

            Script_Prefab_Player1.Weight_Classes();

            // The second weight-class image, when assigned, copies the sprite just loaded.
            if (Player1WeightClassImage)
            {
                Player1WeightClassImage.sprite = Resources.Load<Sprite>("Weights/" + Script_Prefab_Player1.WeightClassString);

                if (Player1_WeightClassImage)
                {
                    Player1_WeightClassImage.sprite = Player1WeightClassImage.sprite;
                }
            }

            // The previous preview is destroyed before the new one spawns, so switching fighters
            // leaves one model.
            if (PreviousPlayer1GO)
            {
                Destroy(PreviousPlayer1GO);
            }

            // The model comes from PrefabMeshes by Prefab_MeshName at the parent's pose and must
            // contain a descendant named Mesh with a SkinnedMeshRenderer.
            GameObject fightImage = Instantiate(Resources.Load("PrefabMeshes/" + Script_Prefab_Player1.Prefab_MeshName, typeof(GameObject)), Player_GO.transform.position, Player_GO.transform.rotation) as GameObject;
            PreviousPlayer1GO = fightImage;
            Transform Mesh = fightImage.transform.FindDeepChild("Mesh");

            // Scale is 30 divided by 16/9 and multiplied by the screen aspect: a 16:9 screen gives
            // 30, a 4:3 screen gives 30 × 0.75 = 22.5.
            float floatie = 16.0f / 9.0f;
            float fogo = (float)Screen.width / Screen.height;

            fightImage.transform.localScale = new Vector3(30, 30, 30) / floatie * fogo;

            ChangeTextures(Mesh.GetComponent<SkinnedMeshRenderer>(), Script_Prefab_Player1, fightImage);

            // Player 1 uses the SelectionAnimP1 controller with root motion on.
            fightImage.GetComponent<Animator>().runtimeAnimatorController = (RuntimeAnimatorController)Resources.Load("SelectionAnimP1", typeof(RuntimeAnimatorController));
            fightImage.GetComponent<Animator>().applyRootMotion = true;
            fightImage.GetComponent<Animator>().enabled = true;

            // After parenting, Rebind and the off-on toggle restart the parent's Animator with the
            // new child in place.
            fightImage.transform.SetParent(Player_GO.transform);
            Player_GO.GetComponent<Animator>().Rebind();
            Player_GO.SetActive(false);
            Player_GO.SetActive(true);

            // Stored name that ShowFighters_QuickFight reads back to restore this pick.
            ObscuredPrefs.SetString("Player1", Script_Prefab_Player1.Name);
        }

        /// <summary>
        /// Cycles the class counter 2 → 1 → 0 → 2, where the Check methods read 0 as lightweight, 1
        /// as middleweight and 2 as heavyweight. Both class swipes then call Player1SwipeR, which
        /// moves Player1Counter one forward in the new list, e.g. 5 in a list of 4 wraps to 0.
        /// </summary>
        public void SwipeL_WeightClass_player1()
        {
            WeightClass_Counter = WeightClass_Counter - 1;
            if (WeightClass_Counter < 0)
            {
                WeightClass_Counter = 2;
            }
            Player1SwipeR();
        }

        /// <summary>
        /// Cycles the class counter 0 → 1 → 2 → 0, then steps one fighter forward in the new class
        /// list.
        /// </summary>
        public void SwipeR_WeightClass_player1()
        {
            WeightClass_Counter = WeightClass_Counter + 1;
            if (WeightClass_Counter > 2)
            {
                WeightClass_Counter = 0;
            }
            Player1SwipeR();
        }

        /// <summary>
        /// Steps the index back in the list chosen by the counter and wraps to its last entry, e.g.
        /// 0 in a list of 6 becomes 5; a counter outside 0 to 2 changes nothing.
        /// </summary>
        private void Check_WeightClass_Left(int Weight_C_Counter)
        {
            switch (Weight_C_Counter)
            {
                case 0:
                    Player1Counter = Player1Counter - 1;
                    if (Player1Counter < 0)
                    {
                        Player1Counter = Light_Weight_list.Count - 1;
                    }

                    CreatePlayer1(Light_Weight_list[Player1Counter], Player1GO);

                    break;
                case 1:
                    Player1Counter = Player1Counter - 1;
                    if (Player1Counter < 0)
                    {
                        Player1Counter = Middle_Weight_list.Count - 1;
                    }

                    CreatePlayer1(Middle_Weight_list[Player1Counter], Player1GO);

                    break;
                case 2:
                    Player1Counter = Player1Counter - 1;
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
        /// Steps the index forward and wraps past the end to 0, e.g. 5 in a list of 6 becomes 0.
        /// </summary>
        private void Check_WeightClass_Right(int Weight_C_Counter)
        {
            switch (Weight_C_Counter)
            {
                case 0:
                    Player1Counter = Player1Counter + 1;
                    if (Player1Counter > (Light_Weight_list.Count - 1))
                    {
                        Player1Counter = 0;
                    }

                    CreatePlayer1(Light_Weight_list[Player1Counter], Player1GO);

                    break;
                case 1:
                    Player1Counter = Player1Counter + 1;
                    if (Player1Counter > (Middle_Weight_list.Count - 1))
                    {
                        Player1Counter = 0;
                    }

                    CreatePlayer1(Middle_Weight_list[Player1Counter], Player1GO);

                    break;
                case 2:
                    Player1Counter = Player1Counter + 1;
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
        /// <summary>
        /// Player 1's weight class: 0 lightweight, 1 middleweight, 2 heavyweight.
        /// </summary>
        private int WeightClass_Counter = 0;

        /// <summary>
        /// Optional second image that CreatePlayer1 keeps in sync with Player1WeightClassImage.
        /// </summary>
        public Image Player1_WeightClassImage;

        /// <summary>
        /// After the move, boosts are recalculated for the new player 1 when RecalcBoosts is
        /// assigned.
        /// </summary>
        public void Player1SwipeL()
        {

            Check_WeightClass_Left(WeightClass_Counter);

            if (RecalcBoosts)
            {
                RecalcBoosts.GetComponent<Boosts>().CalcAndShow_Boosts();
            }

        }

        public void Player1SwipeR()
        {
            Check_WeightClass_Right(WeightClass_Counter);

            if (RecalcBoosts)
            {
                RecalcBoosts.GetComponent<Boosts>().CalcAndShow_Boosts();
            }
        }

        #endregion Player1

        #region Player2

        /// <summary>
        /// Player 2's weight class, with the same 0 to 2 mapping as player 1.
        /// </summary>
        private int WeightClass_Counter_Player2 = 0;

        /// <summary>
        /// Optional second image kept in sync with Player2WeightClassImage by CreatePlayer2.
        /// </summary>
        public Image Player2_WeightClassImage;

        /// <summary>
        /// Same wrap as the player 1 class swipe; both player 2 class swipes end in Player2SwipeR,
        /// stepping one fighter forward in the new list.
        /// </summary>
        public void SwipeL_WeightClass_player2()
        {
            WeightClass_Counter_Player2 = WeightClass_Counter_Player2 - 1;
            if (WeightClass_Counter_Player2 < 0)
            {
                WeightClass_Counter_Player2 = 2;
            }
            Player2SwipeR();
        }

        public void SwipeR_WeightClass_player2()
        {
            WeightClass_Counter_Player2 = WeightClass_Counter_Player2 + 1;
            if (WeightClass_Counter_Player2 > 2)
            {
                WeightClass_Counter_Player2 = 0;
            }
            Player2SwipeR();
        }

        /// <summary>
        /// In the lightweight list only, the entry whose Name equals the literal tested here is
        /// passed over by one more step with the same wrap, so it is not shown as player 2 while
        /// swiping left.
        /// </summary>
        private void Check_WeightClass_Left_Player2(int Weight_C_Counter)
        {
            switch (Weight_C_Counter)
            {
                case 0:
                    Player2Counter = Player2Counter - 1;
                    if (Player2Counter < 0)
                    {
                        Player2Counter = Light_Weight_list_Player2.Count - 1;
                    }

                    if(Light_Weight_list_Player2[Player2Counter].GetComponent<FighterStats>().Name == "Ronda")
                    {
                        Player2Counter = Player2Counter - 1;
                        if (Player2Counter < 0)
                        {
                            Player2Counter = Light_Weight_list_Player2.Count - 1;
                        }
                    }

                    CreatePlayer2(Light_Weight_list_Player2[Player2Counter], Player2GO);

                    break;
                case 1:
                    Player2Counter = Player2Counter - 1;
                    if (Player2Counter < 0)
                    {
                        Player2Counter = Middle_Weight_list_Player2.Count - 1;
                    }

                    CreatePlayer2(Middle_Weight_list_Player2[Player2Counter], Player2GO);

                    break;
                case 2:
                    Player2Counter = Player2Counter - 1;
                    if (Player2Counter < 0)
                    {
                        Player2Counter = Heavy_Weight_list_Player2.Count - 1;
                    }

                    CreatePlayer2(Heavy_Weight_list_Player2[Player2Counter], Player2GO);

                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// The same one-step skip of that named lightweight entry applies when swiping right.
        /// </summary>
        private void Check_WeightClass_Right_Player2(int Weight_C_Counter)
        {
            switch (Weight_C_Counter)
            {
                case 0:
                    Player2Counter = Player2Counter + 1;
                    if (Player2Counter > (Light_Weight_list_Player2.Count - 1))
                    {
                        Player2Counter = 0;
                    }

                    if (Light_Weight_list_Player2[Player2Counter].GetComponent<FighterStats>().Name == "Ronda")
                    {
                        Player2Counter = Player2Counter + 1;
                        if (Player2Counter > (Light_Weight_list_Player2.Count - 1))
                        {
                            Player2Counter = 0;
                        }
                    }

                    CreatePlayer2(Light_Weight_list_Player2[Player2Counter], Player2GO);

                    break;
                case 1:
                    Player2Counter = Player2Counter + 1;
                    if (Player2Counter > (Middle_Weight_list_Player2.Count - 1))
                    {
                        Player2Counter = 0;
                    }

                    CreatePlayer2(Middle_Weight_list_Player2[Player2Counter], Player2GO);

                    break;
                case 2:
                    Player2Counter = Player2Counter + 1;
                    if (Player2Counter > (Heavy_Weight_list_Player2.Count - 1))
                    {
                        Player2Counter = 0;
                    }

                    CreatePlayer2(Heavy_Weight_list_Player2[Player2Counter], Player2GO);

                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Player 2 swipes only rebuild player 2; they do not recalculate boosts.
        /// </summary>
        public void Player2SwipeL()
        {
            Check_WeightClass_Left_Player2(WeightClass_Counter_Player2);
        }

        public void Player2SwipeR()
        {
            Check_WeightClass_Right_Player2(WeightClass_Counter_Player2);
        }

        /// <summary>
        /// Shows the opponent as player 2. In challenge, tournament and multiplayer modes it first
        /// rewrites the five stats on List_Player's FighterStats, so the displayed numbers and any
        /// later reader of that component see the scaled values.
        /// </summary>
        private void CreatePlayer2(GameObject List_Player, GameObject Player_GO)
        {
            Script_Prefab_Player2 = List_Player.GetComponent<FighterStats>();

            float HeightModi = (Script_Prefab_Player2.Height * 0.1643836f);

            Player_GO.transform.localScale = new Vector3(HeightModi, HeightModi, HeightModi);

            // Scales every stat by player 1 total over opponent total, raised 5 percent per stage,
            // e.g. 1000 / 800 = 1.25 and stage 2 gives 1.25 × 1.1 = 1.375, lifting an 800 total to
            // 1100.
            if (ChallangeBool)
            {
                float TotalStrenght = Script_Prefab_Player2.Health + Script_Prefab_Player2.Stamina + Script_Prefab_Player2.Power + Script_Prefab_Player2.Defense + Script_Prefab_Player2.Speed;
                int OpponentBoostStrengthInt = ObscuredPrefs.GetInt("My_Slected_Opponent_Stage");

                float NewRelation = TotalStrengthPlayer1 / TotalStrenght;
                NewRelation = NewRelation + NewRelation * (OpponentBoostStrengthInt * 0.05f);

                Script_Prefab_Player2.Health = Script_Prefab_Player2.Health * NewRelation;
                Script_Prefab_Player2.Stamina = Script_Prefab_Player2.Stamina * NewRelation;
                Script_Prefab_Player2.Power = Script_Prefab_Player2.Power * NewRelation;
                Script_Prefab_Player2.Defense = Script_Prefab_Player2.Defense * NewRelation;
                Script_Prefab_Player2.Speed = Script_Prefab_Player2.Speed * NewRelation;

            }

            // Like the challenge scaling, but the raise is (0.1 + RandRange / 100) per stage, e.g.
            // ratio 1.25 with RandRange 5 and stage 2 gives 1.25 × 1.3 = 1.625.
            if (TournamentBool == true)
            {
                float TotalStrenght = Script_Prefab_Player2.Health + Script_Prefab_Player2.Stamina + Script_Prefab_Player2.Power + Script_Prefab_Player2.Defense + Script_Prefab_Player2.Speed;
                int OpponentBoostStrengthInt = ObscuredPrefs.GetInt("My_Slected_Opponent_Stage_Tournament");

                // The int overload excludes the maximum, so RandRange is 0 to 9; it is saved under
                // Player2_Tournament_Strength.
                int RandRange = Random.Range(0,10);
                ObscuredPrefs.SetInt("Player2_Tournament_Strength", RandRange);

                float NewRelation = TotalStrengthPlayer1 / TotalStrenght;
                NewRelation = NewRelation + NewRelation * ((0.1f + RandRange / 100f) * OpponentBoostStrengthInt);

                Script_Prefab_Player2.Health = Script_Prefab_Player2.Health * NewRelation;
                Script_Prefab_Player2.Stamina = Script_Prefab_Player2.Stamina * NewRelation;
                Script_Prefab_Player2.Power = Script_Prefab_Player2.Power * NewRelation;
                Script_Prefab_Player2.Defense = Script_Prefab_Player2.Defense * NewRelation;
                Script_Prefab_Player2.Speed = Script_Prefab_Player2.Speed * NewRelation;

            }

            // Builds a random target total from a win counter and an event value, then spreads it
            // over the five stats with random per-stat multipliers, caps at 2000, a floor of 100,
            // and saves the results under Fake_ keys.
            if (MultiplayerBool == true)
            {
                float TotalStrenght = Script_Prefab_Player2.Health + Script_Prefab_Player2.Power + Script_Prefab_Player2.Stamina + Script_Prefab_Player2.Speed + Script_Prefab_Player2.Defense;
                int WinCounterInt = ObscuredPrefs.GetInt("ClassCounterMultiplayer");
                WinCounterInt = WinCounterInt + 1;
                int EventMultiplayer = ObscuredPrefs.GetInt("MultiplayerEvent");


                // Trace with stored counter 0 (so WinCounterInt 1), opponent total 1000 and event
                // 3: LinearMax 1450, Difference 450, ShouldHave 1000 + 450 / 2.5 × 3 / 3 = 1180.
                float LinearMax = 500 + 950 * WinCounterInt;
                float Difference = LinearMax - TotalStrenght;
                float ShouldHave = TotalStrenght + Difference / 2.5f * EventMultiplayer / 3;

                // WinCounterInt is the stored value plus one, so the fixed minimum of 400 applies
                // when the stored value is -1.
                if (WinCounterInt == 0)
                {
                    ShouldHaveMin = 400;
                }
                else
                {
                    // Continuing the trace: 1180 − 1000 / 7 × 1.75 / 3 ≈ 1180 − 83.3 = 1096.7 as
                    // the lower bound.
                    ShouldHaveMin = ShouldHave - TotalStrenght / 7 * 1.75f / EventMultiplayer;
                }   

                // The float overload picks a target between the bounds, then the target is clamped
                // to 500 through 10000.
                ShouldHave = Random.Range(ShouldHaveMin, ShouldHave);


                if(ShouldHave < 500)
                {
                    ShouldHave = 500;
                }

                if(ShouldHave > 10000)
                {
                    ShouldHave = 10000;
                }

                // RatioFloat is target over current total, e.g. 1150 / 1000 = 1.15; it serves as
                // MiddleFloat, the mean multiplier the stats are aimed at.
                float RatioFloat = ShouldHave / TotalStrenght;
                TotalStrenght = TotalStrenght * RatioFloat;
                // The scaled total is rounded to a multiple of ten, e.g. 1183 becomes 1180.
                TotalStrenght = Mathf.Round(TotalStrenght / 10.0f) * 10.0f;

                float MiddleFloat = RatioFloat;
                // With MiddleFloat 1.15: Health and Power multipliers fall in about 0.958 to 1.61,
                // Stamina and Speed in about 0.958 to 1.342, Defence in about 0.383 to 0.69.
                float Stru = Random.Range(MiddleFloat - MiddleFloat / 6, MiddleFloat + MiddleFloat / 2.5f);
                float Stam = Random.Range(MiddleFloat - MiddleFloat / 6, MiddleFloat + MiddleFloat / 6);
                float Power_rand = Random.Range(MiddleFloat - MiddleFloat / 6, MiddleFloat + MiddleFloat / 2.5f);
                float def = Random.Range(MiddleFloat - MiddleFloat / 1.5f, MiddleFloat - MiddleFloat / 2.5f);
                float Speed = Random.Range(MiddleFloat - MiddleFloat / 6, MiddleFloat + MiddleFloat / 6);

                // TotalRando rescales so the five multipliers average to MiddleFloat; it is used
                // only in the comparisons against 2000.
                float TotalRando = MiddleFloat / ((Stru + Stam + Power_rand + def + Speed) / 5);

                float StruInt = Stru;
                float StamInt = Stam;
                float PowerInt = Power_rand;
                float defInt = def;
                float SpeedInt = Speed;

                // A stat that would pass 2000 is set to 2000, and its multiplier copy becomes 20
                // for the later averages; a product of exactly 2000 matches neither this check nor
                // the ones below, leaving the stat unchanged.
                if (Script_Prefab_Player2.Health * Stru * TotalRando > 2000)
                {
                    StruInt = 20f;
                    Script_Prefab_Player2.Health = 2000f;
                }

                if (Script_Prefab_Player2.Stamina * Stam * TotalRando > 2000)
                {
                    StamInt = 20f;
                    Script_Prefab_Player2.Stamina = 2000f;
                }

                if (Script_Prefab_Player2.Power * Power_rand * TotalRando > 2000)
                {
                    PowerInt = 20f;
                    Script_Prefab_Player2.Power = 2000f;
                }

                if (Script_Prefab_Player2.Defense * def * TotalRando > 2000)
                {
                    defInt = 20f;
                    Script_Prefab_Player2.Defense = 2000f;
                }

                if (Script_Prefab_Player2.Speed * Speed * TotalRando > 2000)
                {
                    SpeedInt = 20f;
                    Script_Prefab_Player2.Speed = 2000f;
                }

                // Stats under 2000 are multiplied by their own random factor and by MiddleFloat
                // over the average of the copied multipliers, where capped stats count as 20 and
                // so pull that ratio down.
                if (Script_Prefab_Player2.Health * Stru * TotalRando < 2000)
                {
                    float TriplicateRatio = MiddleFloat / ((StruInt + StamInt + PowerInt + defInt + SpeedInt) / 5);
                    Script_Prefab_Player2.Health = Script_Prefab_Player2.Health * Stru * TriplicateRatio;
                }
                if (Script_Prefab_Player2.Speed * Speed * TotalRando < 2000)
                {
                    float TriplicateRatio = MiddleFloat / ((StruInt + StamInt + PowerInt + defInt + SpeedInt) / 5);
                    Script_Prefab_Player2.Speed = Script_Prefab_Player2.Speed * Speed * TriplicateRatio;
                }

                if (Script_Prefab_Player2.Power * Power_rand * TotalRando < 2000)
                {
                    float TriplicateRatio = MiddleFloat / ((StruInt + StamInt + PowerInt + defInt + SpeedInt) / 5);
                    Script_Prefab_Player2.Power = Script_Prefab_Player2.Power * Power_rand * TriplicateRatio;
                }

                if (Script_Prefab_Player2.Stamina * Stam * TotalRando < 2000)
                {
                    float TriplicateRatio = MiddleFloat / ((StruInt + StamInt + PowerInt + defInt + SpeedInt) / 5);
                    Script_Prefab_Player2.Stamina = Script_Prefab_Player2.Stamina * Stam * TriplicateRatio;
                }

                // Defence is scaled by the ratio alone, without its own random factor, and the
                // ratio is floored at MiddleFloat.
                if (Script_Prefab_Player2.Defense * def * TotalRando < 2000)
                {
                    float TriplicateRatio = MiddleFloat / ((StruInt + StamInt + PowerInt + defInt + SpeedInt) / 5);
                    if(TriplicateRatio < MiddleFloat)
                    {
                        TriplicateRatio = MiddleFloat;
                    }

                    Script_Prefab_Player2.Defense = Script_Prefab_Player2.Defense * TriplicateRatio;
                }

                // Each stat is finally raised to at least 100.
                if (Script_Prefab_Player2.Health < 100f)
                {
                    Script_Prefab_Player2.Health = 100f;
                }

                if (Script_Prefab_Player2.Stamina < 100f)
                {
                    Script_Prefab_Player2.Stamina = 100f;
                }

                if (Script_Prefab_Player2.Power < 100f)
                {
                    Script_Prefab_Player2.Power = 100f;
                }

                if (Script_Prefab_Player2.Defense < 100f)
                {
                    Script_Prefab_Player2.Defense = 100f;
                }

                if (Script_Prefab_Player2.Speed < 100f)
                {
                    Script_Prefab_Player2.Speed = 100f;
                }

                // The final multiplayer opponent stats are stored under the Fake_ keys.
                ObscuredPrefs.SetFloat("Fake_Health", Script_Prefab_Player2.Health);
                ObscuredPrefs.SetFloat("Fake_Stamina", Script_Prefab_Player2.Stamina);
                ObscuredPrefs.SetFloat("Fake_Power", Script_Prefab_Player2.Power);
                ObscuredPrefs.SetFloat("Fake_Defence", Script_Prefab_Player2.Defense);
                ObscuredPrefs.SetFloat("Fake_Speed", Script_Prefab_Player2.Speed);

            }

            // Player 2 stats are shown as held, without the permanent-boost percent that player 1
            // display adds; the total is the sum of the five shown values.
            Player2Health.text = Script_Prefab_Player2.Health.ToString("0");
            Player2Stamina.text = Script_Prefab_Player2.Stamina.ToString("0");
            Player2Power.text = Script_Prefab_Player2.Power.ToString("0");
            Player2Defence.text = Script_Prefab_Player2.Defense.ToString("0");
            Player2Speed.text = Script_Prefab_Player2.Speed.ToString("0");
            Player2TotalStrength.text = (Script_Prefab_Player2.Health + Script_Prefab_Player2.Stamina + Script_Prefab_Player2.Power + Script_Prefab_Player2.Defense + Script_Prefab_Player2.Speed).ToString("0");
            Player2Country.text = Script_Prefab_Player2.CountryName;

            Script_Prefab_Player2.Fighting_Style();
            Player2Style.text = Script_Prefab_Player2.FightinStyle_String;

            // Digits are stripped from both names, as for player 1.
            string Player2NameReplaced = Regex.Replace(Script_Prefab_Player2.ShownName, "[0-9]", string.Empty);
            string Player2SurnameReplaced = Regex.Replace(Script_Prefab_Player2.Surname, "[0-9]", string.Empty);
            Player2Name.text = Player2NameReplaced;
            Player2SurName.text = Player2SurnameReplaced;

            // Same flag choice as player 1, with the multiplayer country code read from the
            // MultiplayerOpponent file.
            if (MultiplayerBool == false)
            {
                Player2FlagImage.sprite = Resources.Load<Sprite>("Flags/" + Script_Prefab_Player2.CountryName);
            }
            else
            {
                string teststring = ES2.Load<string>("MultiplayerOpponent.txt?tag=CountryCode");
                Player2FlagImage.sprite = Resources.Load<Sprite>("RealFlags/" + teststring);

                GetComponent<CountryStrings>().GiveMeCountrySting(teststring);
                Player2Country.text = GetComponent<CountryStrings>().CountryString;
            }


            Script_Prefab_Player2.Weight_Classes();
            if (Player2WeightClassImage)
            {
                Player2WeightClassImage.sprite = Resources.Load<Sprite>("Weights/" + Script_Prefab_Player2.WeightClassString);

                if (Player2_WeightClassImage)
                {
                    Player2_WeightClassImage.sprite = Player2WeightClassImage.sprite;
                }
            }

            // The previous player 2 preview is destroyed before the new one is spawned.
            if (PreviousPlayer2GO)
            {
                Destroy(PreviousPlayer2GO);
            }


            // Same spawn, scale and texture steps as player 1, with the model placed under the
            // player 2 parent.
            GameObject fightImage = Instantiate(Resources.Load("PrefabMeshes/" + Script_Prefab_Player2.Prefab_MeshName, typeof(GameObject)), Player_GO.transform.position, Player_GO.transform.rotation) as GameObject;
            PreviousPlayer2GO = fightImage;
            Transform Mesh = fightImage.transform.FindDeepChild("Mesh");

            float floatie = 16.0f / 9.0f;
            float fogo = (float)Screen.width / Screen.height;

            fightImage.transform.localScale = new Vector3(30, 30, 30) / floatie * fogo;

            ChangeTextures(Mesh.GetComponent<SkinnedMeshRenderer>(), Script_Prefab_Player2, fightImage);

            // Player 2 uses the SelectionAnimP2 controller, then the parent Animator is rebound
            // and toggled so it restarts with the new child.
            fightImage.GetComponent<Animator>().runtimeAnimatorController = (RuntimeAnimatorController)Resources.Load("SelectionAnimP2", typeof(RuntimeAnimatorController));
            fightImage.GetComponent<Animator>().enabled = true;
            fightImage.GetComponent<Animator>().applyRootMotion = true;
            fightImage.transform.SetParent(Player_GO.transform);
            Player_GO.GetComponent<Animator>().Rebind();
            Player_GO.SetActive(false);
            Player_GO.SetActive(true);

            // Stored name that ShowFighters_QuickFight uses to restore player 2.
            ObscuredPrefs.SetString("Player2", Script_Prefab_Player2.Name);
        }


        #endregion Player2
                               }
