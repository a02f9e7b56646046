/*
 * Seeds the local save data for the player's fighters on the first launch and makes sure an online
 * fighter save exists. Start reads two one-time flags from ObscuredPrefs. On a fresh install it
 * converts old Coins into Silver and deletes the demo fighter saves. It then scans
 * Resources/Fighters for the light, middle, heavy and multiplayer template prefabs by their
 * FighterStats flags, and writes one Easy Save file per fighter plus an entry for it in
 * ALL_MY_FIGHTERS.txt. CreateMultiplayerFighter then runs on every Start and fills in the online
 * fighter only if its Name tag is missing, with random skin, shorts, gloves, tattoo, hair, colour
 * and style. CreateNewFighters repeats the offline seeding on demand.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class CreateNewPlayer : MonoBehaviour
{
    /// <summary>
    /// Template prefabs picked by scanning Resources/Fighters. They stay null if no prefab carries
    /// the matching flag, and the save methods then throw on GetComponent.
    /// </summary>
    private GameObject Light_Weight;
    private GameObject Middle_Weight;
    private GameObject Heavy_Weight;

    /// <summary>
    /// Public so the inspector can supply it. Start replaces it only during the first-run scan, so
    /// on later launches CreateMultiplayerFighter uses whatever the inspector assigned.
    /// </summary>
    public GameObject Multiplayer;

    /// <summary>
    /// Shown with the converted amount only when old coins are turned into Silver on the first run.
    /// </summary>
    public GameObject DemoThankYouBanner;
    public Text SilverText_global;
    public Text Silver;
    private FighterStats DummyFighter;

    private string SavedString;

    /// <summary>
    /// Appended on each scan and never cleared. Because the flag checks keep overwriting the slots,
    /// the last flagged prefab in load order is the one used.
    /// </summary>
    private List<GameObject> AllFighters = new List<GameObject>();

    /// <summary>
    /// Names of demo fighters whose saves are removed on the first run. Each name is used both as
    /// the file name and as the tag inside it.
    /// </summary>
    public List<string> DemoFighters = new List<string>();

    /// <summary>
    /// Filled from Resources by the multiplayer save. Each Avaible list is a copy of its Prefab
    /// list, and the random index is drawn from it. Both lists grow on every call, since nothing
    /// clears them.
    /// </summary>
    public List<GameObject> ALL_Shorts_Prefab = new List<GameObject>();
    public List<GameObject> ALL_AvaibleShorts = new List<GameObject>();

    public List<GameObject> ALL_Hairs_Prefab = new List<GameObject>();
    public List<GameObject> ALL_AvaibleHairs = new List<GameObject>();

    public List<GameObject> ALL_Gloves_Prefab = new List<GameObject>();
    public List<GameObject> ALL_AvaibleGloves = new List<GameObject>();

    public List<GameObject> ALL_Tattoo_Prefab = new List<GameObject>();
    public List<GameObject> ALL_AvaibleTattoo = new List<GameObject>();

    public UploadDBMultiplayer uploadMultiplayer_Script;

    private void Start()
    {
        // Both flags read 0 when unset, which marks a fresh install. The VeryFirstTime2 block runs
        // first, so on a fresh install Player2 is set to Reck and then overwritten with Goro.
        // Where only VeryFirstTime was already set, the players end as Halk and Reck.
        int First_Time_Player = ObscuredPrefs.GetInt("VeryFirstTime");
        int First_Time_Player_2 = ObscuredPrefs.GetInt("VeryFirstTime2");
        if (First_Time_Player_2 == 0)
        {
            ObscuredPrefs.SetString("Player1", "Halk");
            ObscuredPrefs.SetString("Player2", "Reck");

            ObscuredPrefs.SetInt("VeryFirstTime2", 1);
        }

        if (First_Time_Player == 0)
        {
            ObscuredPrefs.SetString("Player2", "Goro");

            // Ability points are reset to 0 for the new career.
            ObscuredPrefs.SetInt("AbillityPoints", 0);
            int coins_money = ObscuredPrefs.GetInt("Coins");

            // Integer division turns coins into Silver. For example, 250 coins give 25, which is
            // above 10, so Silver is saved and the banner shown. 100 coins give exactly 10, so
            // nothing is written and the banner stays hidden.
            coins_money = coins_money / 10;

            if (coins_money > 10)
            {
                ObscuredPrefs.SetInt("Silver", coins_money);

                DemoThankYouBanner.SetActive(true);
                this.Silver.text = coins_money.ToString();
            }

            for (int i = 0; i < DemoFighters.Count; i++)
            {
                // The path form file.txt?tag=name checks one tag inside one file, so only the
                // entry named after the demo fighter is deleted, and only if it exists.
                if (ES2.Exists(DemoFighters[i] + ".txt?tag=" + DemoFighters[i]))
                {
                    ES2.Delete(DemoFighters[i] + ".txt?tag=" + DemoFighters[i]);
                }
            }

            // Stored with plain PlayerPrefs rather than ObscuredPrefs, so whatever reads MenuScene
            // must use PlayerPrefs too.
            PlayerPrefs.SetString("MenuScene", "Career");

            // The flag is set before the fighter files are written. If a save below throws, the
            // next launch still skips this whole block.
            ObscuredPrefs.SetInt("VeryFirstTime", 1);

            int Created_Fighter = ObscuredPrefs.GetInt("Created_Fighter");

            ObscuredPrefs.SetString("Current_Career_Fighter", "My_LW_Fighter");

            // Loads every asset in the folder. Entries that are not GameObjects become null after
            // the as-cast, and GetComponent below would then throw on them.
            Object[] Fighters = Resources.LoadAll("Fighters");

            for (int i = 0; i < Fighters.Length; i++)
            {
                this.AllFighters.Add(Fighters[i] as GameObject);
            }

            for (int i = 0; i < AllFighters.Count; i++)
            {
                FighterStats DummyFighter = AllFighters[i].GetComponent<FighterStats>();

                // The flags are separate ifs, so one prefab flagged for several classes fills each
                // matching slot.
                if (DummyFighter.Your_Customize_Fighter_LW)
                {
                    this.Light_Weight = AllFighters[i];
                }

                if (DummyFighter.Your_Customize_Fighter_MW)
                {
                    this.Middle_Weight = AllFighters[i];
                }

                if (DummyFighter.Your_Customize_Fighter_HW)
                {
                    this.Heavy_Weight = AllFighters[i];
                }

                if (DummyFighter.Your_Customize_Fighter_Multiplayer)
                {
                    this.Multiplayer = AllFighters[i];
                }
            }
                
            // Only the existence of the whole file decides whether the template is written. The
            // index entry in ALL_MY_FIGHTERS.txt uses the fighter file name as both tag and value,
            // and it is added only when absent, so repeat runs create no duplicates.
            if (ES2.Exists("My_LW_Fighter" + ".txt") == false)
            {
                    Save_Custom_SaveFile(Light_Weight, "My_LW_Fighter");

                    if (ES2.Exists("ALL_MY_FIGHTERS" + ".txt?tag=" + "My_LW_Fighter") == false)
                    {
                        ES2.Save("My_LW_Fighter", "ALL_MY_FIGHTERS" + ".txt" + "?tag=My_LW_Fighter");
                    }
            }

            if (ES2.Exists("My_MW_Fighter" + ".txt") == false)
            {
                    Save_Custom_SaveFile(Middle_Weight, "My_MW_Fighter");

                    if (ES2.Exists("ALL_MY_FIGHTERS" + ".txt?tag=" + "My_MW_Fighter") == false)
                    {
                        ES2.Save("My_MW_Fighter", "ALL_MY_FIGHTERS" + ".txt" + "?tag=My_MW_Fighter");
                    }
            }

            if (ES2.Exists("My_HW_Fighter" + ".txt") == false)
            {
                    Save_Custom_SaveFile(Heavy_Weight, "My_HW_Fighter");

                    if (ES2.Exists("ALL_MY_FIGHTERS" + ".txt?tag=" + "My_HW_Fighter") == false)
                    {
                        ES2.Save("My_HW_Fighter", "ALL_MY_FIGHTERS" + ".txt" + "?tag=My_HW_Fighter");
                    }
            }

            ObscuredPrefs.SetInt("Created_Fighter", 1);
        }
        // Outside the first-run block, so every Start checks that the multiplayer save is present.
        CreateMultiplayerFighter();
    }

    public void CreateMultiplayerFighter()
    {
        // Only the Name tag is tested, so any file that already holds a Name is left untouched,
        // even if other tags are missing.
        if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=" + "Name") == false)
        {
            Save_Custom_SaveFile_Multiplayer(Multiplayer, "My_Multiplayer_Fighter");

            if (ES2.Exists("ALL_MY_FIGHTERS" + ".txt?tag=" + "My_Multiplayer_Fighter") == false)
            {
                ES2.Save("My_Multiplayer_Fighter", "ALL_MY_FIGHTERS" + ".txt" + "?tag=My_Multiplayer_Fighter");
            }
        }
    }


    /// <summary>
    /// Same offline seeding as the first-run branch of Start, without the Silver conversion, demo
    /// cleanup or multiplayer template. Each of the three files is written only if it is missing,
    /// and Created_Fighter is set afterwards either way.
    /// </summary>
    public void CreateNewFighters()
    {
        int Created_Fighter = ObscuredPrefs.GetInt("Created_Fighter");
        Object[] Fighters = Resources.LoadAll("Fighters");

        for (int i = 0; i < Fighters.Length; i++)
        {
            this.AllFighters.Add(Fighters[i] as GameObject);
        }

        for (int i = 0; i < AllFighters.Count; i++)
        {
            FighterStats DummyFighter = AllFighters[i].GetComponent<FighterStats>();

            if (DummyFighter.Your_Customize_Fighter_LW)
            {
                this.Light_Weight = AllFighters[i];
            }

            if (DummyFighter.Your_Customize_Fighter_MW)
            {
                this.Middle_Weight = AllFighters[i];
            }

            if (DummyFighter.Your_Customize_Fighter_HW)
            {
                this.Heavy_Weight = AllFighters[i];
            }
        }

        if (ES2.Exists("My_LW_Fighter" + ".txt") == false)
        {
            Save_Custom_SaveFile(Light_Weight, "My_LW_Fighter");

            string Current_Fighter_Career = ObscuredPrefs.GetString("Current_Career_Fighter", "My_LW_Fighter");

            if (ES2.Exists("ALL_MY_FIGHTERS" + ".txt?tag=" + "My_LW_Fighter") == false)
            {
                ES2.Save("My_LW_Fighter", "ALL_MY_FIGHTERS" + ".txt" + "?tag=My_LW_Fighter");
            }
        }

        if (ES2.Exists("My_MW_Fighter" + ".txt") == false)
        {
            Save_Custom_SaveFile(Middle_Weight, "My_MW_Fighter");

            if (ES2.Exists("ALL_MY_FIGHTERS" + ".txt?tag=" + "My_MW_Fighter") == false)
            {
                ES2.Save("My_MW_Fighter", "ALL_MY_FIGHTERS" + ".txt" + "?tag=My_MW_Fighter");
            }
        }

        if (ES2.Exists("My_HW_Fighter" + ".txt") == false)
        {
            Save_Custom_SaveFile(Heavy_Weight, "My_HW_Fighter");

            if (ES2.Exists("ALL_MY_FIGHTERS" + ".txt?tag=" + "My_HW_Fighter") == false)
            {
                ES2.Save("My_HW_Fighter", "ALL_MY_FIGHTERS" + ".txt" + "?tag=My_HW_Fighter");
            }
        }

        ObscuredPrefs.SetInt("Created_Fighter", 1);
    }

    /// <summary>
    /// Builds one fighter file from the template's FighterStats, with random appearance picks in
    /// place of some template values. Every tag is a separate ES2.Save call into the same file.
    /// Body values start at 0, and the five stats at 100.
    /// </summary>
    private void Save_Custom_SaveFile_Multiplayer(GameObject Fighter, string Fighter_File_Name)
    {
        FighterStats DummyFighter = Fighter.GetComponent<FighterStats>();
        ES2.Save(DummyFighter.Name, Fighter_File_Name + ".txt" + "?tag=Name");
        ES2.Save(DummyFighter.ShownName, Fighter_File_Name + ".txt" + "?tag=ShownName");
        // The int overload yields 149 to 1048. Dividing by 100 gives 1.49 to 10.48, and the int
        // cast truncates that, so the saved skin name runs from Skin1 to Skin10. For example, 537
        // gives 5.37, which becomes Skin5.
        float CustomRandom = UnityEngine.Random.Range(149, 1049);
        float FinalRandom = CustomRandom / 100;
        ES2.Save("Skin" + (int)FinalRandom, Fighter_File_Name + ".txt" + "?tag=Skin_Name");
        ES2.Save(DummyFighter.Surname, Fighter_File_Name + ".txt" + "?tag=Surname");
        ES2.Save(DummyFighter.CountryName, Fighter_File_Name + ".txt" + "?tag=CountryName");
        ES2.Save(DummyFighter.Prefab_MeshName, Fighter_File_Name + ".txt" + "?tag=Prefab_MeshName");
        ES2.Save(DummyFighter.PantsBool, Fighter_File_Name + ".txt" + "?tag=PantsBool");

        // Resources are reloaded and appended on every call. Nothing is cleared first, so a second
        // call doubles the pool contents.
        Object[] ShortsPrefabs = Resources.LoadAll("ShortsPrefab");

        for (int i = 0; i < ShortsPrefabs.Length; i++)
        {
            ALL_Shorts_Prefab.Add(ShortsPrefabs[i] as GameObject);
        }

        for (int i = 0; i < ALL_Shorts_Prefab.Count; i++)
        {
            ALL_AvaibleShorts.Add(ALL_Shorts_Prefab[i]);
        }

        int Random_Positive = UnityEngine.Random.Range(0, ALL_AvaibleShorts.Count - 1);

        // The stored value is the chosen prefab's SkinScript name, not the prefab itself. The
        // loader must look the shorts up by that name.
        ES2.Save(ALL_AvaibleShorts[Random_Positive].GetComponent<SkinScript>().NameString, Fighter_File_Name + ".txt" + "?tag=" + "Shorts_Name");

        Object[] GlovesPrefabs = Resources.LoadAll("GlovesPrefab");

        for (int i = 0; i < GlovesPrefabs.Length; i++)
        {
            ALL_Gloves_Prefab.Add(GlovesPrefabs[i] as GameObject);
        }

        for (int i = 0; i < ALL_Gloves_Prefab.Count; i++)
        {
            ALL_AvaibleGloves.Add(ALL_Gloves_Prefab[i]);
        }

        int Random_Positive_2 = UnityEngine.Random.Range(0, ALL_AvaibleGloves.Count - 1);
        ES2.Save(ALL_AvaibleGloves[Random_Positive_2].GetComponent<SkinScript>().NameString, Fighter_File_Name + ".txt" + "?tag=" + "Gloves_Name");

        // The int overload gives 0 to 13. The same value is saved for hair and beard colour, so
        // the two always match.
        int Random_Positive_3 = UnityEngine.Random.Range(0, 14);        
        ES2.Save(Random_Positive_3, Fighter_File_Name + ".txt" + "?tag=ColorEnum");
        

        ES2.Save(Random_Positive_3, Fighter_File_Name + ".txt" + "?tag=ColorEnum_Beard");

        ES2.Save(DummyFighter.NormalMap_Name, Fighter_File_Name + ".txt" + "?tag=NormalMap_Name");
        ES2.Save(DummyFighter.SpecularMap_Name, Fighter_File_Name + ".txt" + "?tag=SpecularMap_Name");

        Object[] TattooPrefabs = Resources.LoadAll("TattoosPrefab");

        for (int i = 0; i < TattooPrefabs.Length; i++)
        {
            ALL_Tattoo_Prefab.Add(TattooPrefabs[i] as GameObject);
        }

        // Tattoos are drawn straight from the prefab list, without an Avaible copy.
        int Random_Positive_4 = UnityEngine.Random.Range(0, ALL_Tattoo_Prefab.Count - 1);

        ES2.Save(ALL_Tattoo_Prefab[Random_Positive_4].GetComponent<SkinScript>().NameString, Fighter_File_Name + ".txt" + "?tag=Tattoo_Name");

        Object[] HairsPrefabs = Resources.LoadAll("HairsPrefab");

        for (int i = 0; i < HairsPrefabs.Length; i++)
        {
            ALL_Hairs_Prefab.Add(HairsPrefabs[i] as GameObject);
        }

        for (int i = 0; i < ALL_Hairs_Prefab.Count; i++)
        {
            ALL_AvaibleHairs.Add(ALL_Hairs_Prefab[i]);
        }

        // The bound is Count, so any index from 0 to Count - 1 can be drawn.
        int Random_Positive_5 = UnityEngine.Random.Range(0, ALL_AvaibleHairs.Count);
        ES2.Save(ALL_AvaibleHairs[Random_Positive_5].GetComponent<SkinScript>().NameString, Fighter_File_Name + ".txt" + "?tag=" + "Hair_Name");
        // Beard and height come from the template unchanged, and only the items above are
        // randomised.
        ES2.Save(DummyFighter.Beard_Name, Fighter_File_Name + ".txt" + "?tag=Beard_Name");
        ES2.Save(DummyFighter.Height, Fighter_File_Name + ".txt" + "?tag=Height");
        ES2.Save(0.0f, Fighter_File_Name + ".txt" + "?tag=Fat");
        ES2.Save(0.0f, Fighter_File_Name + ".txt" + "?tag=Muscle");
        ES2.Save(100.0f, Fighter_File_Name + ".txt" + "?tag=Health");
        ES2.Save(100.0f, Fighter_File_Name + ".txt" + "?tag=Power");
        ES2.Save(100.0f, Fighter_File_Name + ".txt" + "?tag=Speed");
        ES2.Save(100.0f, Fighter_File_Name + ".txt" + "?tag=Stamina");
        ES2.Save(100.0f, Fighter_File_Name + ".txt" + "?tag=Defense");

        ES2.Save(DummyFighter.IdleFloat, Fighter_File_Name + ".txt" + "?tag=IdleFloat");

        // Weight_Classes is called on the prefab's component just before its WeightClassString is
        // read.
        DummyFighter.Weight_Classes();

        ES2.Save(DummyFighter.WeightClassString, Fighter_File_Name + ".txt" + "?tag=weightclass");


        // The int overload gives 0 to 10. The number goes under fightingStyleInt, and the switch
        // writes the matching name under fightingStyle. For example, 4 stores BJJ and 9 stores
        // MUAY THAI.
        int RandomFightingStyle = Random.Range(0, 11);
        ES2.Save(RandomFightingStyle, Fighter_File_Name + ".txt" + "?tag=fightingStyleInt");

        switch (RandomFightingStyle)
        {
            case 0:
                ES2.Save("BOXING", Fighter_File_Name + ".txt" + "?tag=fightingStyle");
                break;


            case 1:
                ES2.Save("KICKBOXING", Fighter_File_Name + ".txt" + "?tag=fightingStyle");
                break;

            case 2:
                ES2.Save("WRESTLING", Fighter_File_Name + ".txt" + "?tag=fightingStyle");
                break;

            case 3:
                ES2.Save("BRAWLING", Fighter_File_Name + ".txt" + "?tag=fightingStyle");
                break;

            case 4:
                ES2.Save("BJJ", Fighter_File_Name + ".txt" + "?tag=fightingStyle");
                break;

            case 5:
                ES2.Save("KARATE", Fighter_File_Name + ".txt" + "?tag=fightingStyle");
                break;

            case 6:
                ES2.Save("SAMBO", Fighter_File_Name + ".txt" + "?tag=fightingStyle");
                break;

            case 7:
                ES2.Save("JUDO", Fighter_File_Name + ".txt" + "?tag=fightingStyle");
                break;

            case 8:
                ES2.Save("TAEKWONDO", Fighter_File_Name + ".txt" + "?tag=fightingStyle");
                break;

            case 9:
                ES2.Save("MUAY THAI", Fighter_File_Name + ".txt" + "?tag=fightingStyle");
                break;

            case 10:
                ES2.Save("CAPOEIRA", Fighter_File_Name + ".txt" + "?tag=fightingStyle");
                break;

            case 11:
                ES2.Save("JEET KUNE DO", Fighter_File_Name + ".txt" + "?tag=fightingStyle");
                break;
        }

        ES2.Save(DummyFighter.haircolor, Fighter_File_Name + ".txt" + "?tag=haircolor");
        Debug.Log("YEH CREATED MULTIPLAYER FIGHTER");
    }

    /// <summary>
    /// Copies the template's own appearance names into the file instead of random picks. Hair and
    /// beard colour are fixed at 6, and body values and stats use the same starting numbers as the
    /// multiplayer save.
    /// </summary>
    private void Save_Custom_SaveFile(GameObject Fighter, string Fighter_File_Name)
    {
        FighterStats DummyFighter = Fighter.GetComponent<FighterStats>();
        ES2.Save(DummyFighter.Name, Fighter_File_Name + ".txt" + "?tag=Name");
        ES2.Save(DummyFighter.ShownName, Fighter_File_Name + ".txt" + "?tag=ShownName");
        ES2.Save(DummyFighter.Skin_Name, Fighter_File_Name + ".txt" + "?tag=Skin_Name");
        ES2.Save(DummyFighter.Surname, Fighter_File_Name + ".txt" + "?tag=Surname");
        ES2.Save(DummyFighter.CountryName, Fighter_File_Name + ".txt" + "?tag=CountryName");
        ES2.Save(DummyFighter.Prefab_MeshName, Fighter_File_Name + ".txt" + "?tag=Prefab_MeshName");
        ES2.Save(DummyFighter.PantsBool, Fighter_File_Name + ".txt" + "?tag=PantsBool");
        ES2.Save(DummyFighter.Shorts_Name, Fighter_File_Name + ".txt" + "?tag=Shorts_Name");
        ES2.Save(DummyFighter.Gloves_Name, Fighter_File_Name + ".txt" + "?tag=Gloves_Name");

        int RandomColorEnum = 6;
        ES2.Save(RandomColorEnum, Fighter_File_Name + ".txt" + "?tag=ColorEnum");

        int RandomColorEnum_Beard = 6;

        ES2.Save(RandomColorEnum_Beard, Fighter_File_Name + ".txt" + "?tag=ColorEnum_Beard");

        ES2.Save(DummyFighter.NormalMap_Name, Fighter_File_Name + ".txt" + "?tag=NormalMap_Name");
        ES2.Save(DummyFighter.SpecularMap_Name, Fighter_File_Name + ".txt" + "?tag=SpecularMap_Name");
        ES2.Save(DummyFighter.Tattoo_Name, Fighter_File_Name + ".txt" + "?tag=Tattoo_Name");
        ES2.Save(DummyFighter.Hair_Name, Fighter_File_Name + ".txt" + "?tag=Hair_Name");
        ES2.Save(DummyFighter.Beard_Name, Fighter_File_Name + ".txt" + "?tag=Beard_Name");
        ES2.Save(DummyFighter.Height, Fighter_File_Name + ".txt" + "?tag=Height");
        ES2.Save(0.0f, Fighter_File_Name + ".txt" + "?tag=Fat");
        ES2.Save(0.0f, Fighter_File_Name + ".txt" + "?tag=Muscle");
        ES2.Save(100.0f, Fighter_File_Name + ".txt" + "?tag=Health");
        ES2.Save(100.0f, Fighter_File_Name + ".txt" + "?tag=Power");
        ES2.Save(100.0f, Fighter_File_Name + ".txt" + "?tag=Speed");
        ES2.Save(100.0f, Fighter_File_Name + ".txt" + "?tag=Stamina");
        ES2.Save(100.0f, Fighter_File_Name + ".txt" + "?tag=Defense");

        ES2.Save(DummyFighter.IdleFloat, Fighter_File_Name + ".txt" + "?tag=IdleFloat");

        DummyFighter.Weight_Classes();

        ES2.Save(DummyFighter.WeightClassString, Fighter_File_Name + ".txt" + "?tag=weightclass");

        // Fighting_Style is called just before fightingStyle is read and cast to int for
        // fightingStyleInt. The fightingStyle text tag is written separately as BOXING.
        DummyFighter.Fighting_Style();

        ES2.Save((int)DummyFighter.fightingStyle, Fighter_File_Name + ".txt" + "?tag=fightingStyleInt");

        ES2.Save("BOXING", Fighter_File_Name + ".txt" + "?tag=fightingStyle");


        ES2.Save(DummyFighter.haircolor, Fighter_File_Name + ".txt" + "?tag=haircolor");
    }
}
