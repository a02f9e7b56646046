/*
 * Keeps the player's multiplayer fighter on a remote server and pulls a random opponent into local
 * save data. On upload, SyncWithServer posts either an insert through FirstTime and Register,
 * which then sets a flag, or an update; both post FightersString, which LoadFighter_Stats builds
 * as a slash-delimited record. On download, GetOppoent, DownloadMaxID and DownloadFuncFighter
 * split the reply at '/' and feed each segment to Save_Custom_SaveFile. Its counter maps each
 * position to a key in the MultiplayerOpponent file, so the serializer's field order and the
 * switch order must match. counter and successLogin1 are shared with SimulateDownloadMoves.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Networking;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Globalization;


public class UploadDBMultiplayer : MonoBehaviour {

    public Text DebugText1;
    public Text DebugText2;
    public Text DebugText3;
    public GameObject SearchingPanelGO;
    public GameObject ActivateMultiplayerGO;

    /// <summary>
    /// Picks what Start does: false builds and syncs the player's own fighter, true fetches a
    /// random opponent instead.
    /// </summary>
    public bool SearchingBool;
    /// <summary>
    /// Filled from the saved GooglePlayName right before each insert or update post and sent as the
    /// GooglePlayID form field.
    /// </summary>
    public string GooglePlayID;
    public string GooglePlayAvatarURL;
    public string RealCountry;

    public bool FullVersionBool;
    public GameObject FullVersionGO;
    public GameObject FirstTimeGO;

    /// <summary>
    /// Slash-delimited move list read by SimulateDownloadMoves, expected as alternating name and
    /// value segments.
    /// </summary>
    private string MovesString;

    /// <summary>
    /// Count of the three identity keys (CountryCode, GooglePlayName, AvatarURL) found in the
    /// player's save. SyncWithServer resets it before counting and posts only when it reaches 3.
    /// DownloadFuncFighter adds to it without resetting it.
    /// </summary>
    private int AllInfosCollected;

    /// <summary>
    /// Filled by UploadClothes from the GlovesPrefab resources. Like the other lists here it is
    /// never cleared, so each further call appends the same entries again.
    /// </summary>
    public List<GameObject> AvaibleGloves = new List<GameObject>();
    /// <summary>
    /// Glove names written into PlayerProgress: those available from the start plus those with an
    /// ALL_MY_GLOVES entry.
    /// </summary>
    public List<string> AvaibleGloves_String_list = new List<string>();
    public List<GameObject> ALL_Shorts_Prefab = new List<GameObject>();
    /// <summary>
    /// Names of shorts that are owned through an ALL_MY_SHORTS entry and are not available from the
    /// start.
    /// </summary>
    public List<string> ALL_AvaibleShorts = new List<string>();
    public List<GameObject> All_MY_Avaible_CustomFighters = new List<GameObject>();
    public List<GameObject> All_Moves = new List<GameObject>();
    public List<GameObject> All_Moves_Ground = new List<GameObject>();

    public void Sync_With_Server()
    {
        SyncWithServer();
    }

    /// <summary>
    /// When not searching, the own fighter is built through CreateNewPlayer and is synced to the
    /// server if a saved Name exists. When searching, the random opponent download starts instead.
    /// </summary>
    void Start () 
    {
        if (SearchingBool == false)
        {
            CreateNewPlayerGO.GetComponent<CreateNewPlayer>().CreateMultiplayerFighter();
            
            // Without a saved Name there is no fighter to serialize, so no sync is attempted.
            if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=Name") == true)
            {
                Sync_With_Server();
            }
        }
        
        else
        {
            GetOppoent();
        }
    }

    /// <summary>
    /// Copies the saved fields of one save file onto the FighterStats component of the given
    /// GameObject. Afro and Chinese are optional and stay unchanged when absent. Every other key is
    /// loaded without an existence check.
    /// </summary>
    void LoadOpponentTest(GameObject PrefabGO, string Player_SaveFileName)
    {
        FighterStats FamousPersonalityPrefab = PrefabGO.GetComponent<FighterStats>();
        // Keys use the ES2 form file.txt?tag=Field, the same keys Save_Custom_SaveFile writes, so
        // passing MultiplayerOpponent after a download reads the downloaded opponent.
        FamousPersonalityPrefab.Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Name");
        FamousPersonalityPrefab.ShownName = ES2.Load<string>(Player_SaveFileName + ".txt?tag=ShownName");
        FamousPersonalityPrefab.Skin_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Skin_Name");
        FamousPersonalityPrefab.Surname = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Surname");
        FamousPersonalityPrefab.CountryName = ES2.Load<string>(Player_SaveFileName + ".txt?tag=CountryName");

        FamousPersonalityPrefab.Prefab_MeshName = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Prefab_MeshName");
        FamousPersonalityPrefab.PantsBool = ES2.Load<bool>(Player_SaveFileName + ".txt?tag=PantsBool");

        FamousPersonalityPrefab.Shorts_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Shorts_Name");
        if (ES2.Exists(Player_SaveFileName + ".txt?tag=Afro"))
        {
            FamousPersonalityPrefab.Afrof = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Afro");
        }

        if (ES2.Exists(Player_SaveFileName + ".txt?tag=Chinese"))
        {
            FamousPersonalityPrefab.Chinesef = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Chinese");
        }

        // The loaded PantsBool is replaced here based on Shorts_Name: empty gives true, any other
        // name gives false, and NoShorts then sets it back to true. For example, Shorts_Name
        // RedShorts ends with PantsBool false whatever was saved.
        if (FamousPersonalityPrefab.Shorts_Name == string.Empty)
        {
            FamousPersonalityPrefab.PantsBool = true;
        }

        else
        {
            FamousPersonalityPrefab.PantsBool = false;
        }

        if (FamousPersonalityPrefab.Shorts_Name == "NoShorts")
        {
            FamousPersonalityPrefab.PantsBool = true;
        }

        FamousPersonalityPrefab.Gloves_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Gloves_Name");
        // The integer is cast without a range check, so a number outside HairColor still lands in
        // haircolor.
        int ColorEnumInt = ES2.Load<int>(Player_SaveFileName + ".txt?tag=ColorEnum");
        FamousPersonalityPrefab.haircolor = (FighterStats.HairColor)ColorEnumInt;

        FamousPersonalityPrefab.NormalMap_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=NormalMap_Name");
        FamousPersonalityPrefab.SpecularMap_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=SpecularMap_Name");

        FamousPersonalityPrefab.Tattoo_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Tattoo_Name");
        FamousPersonalityPrefab.Hair_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Hair_Name");
        FamousPersonalityPrefab.Beard_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Beard_Name");

        FamousPersonalityPrefab.Height = ES2.Load<int>(Player_SaveFileName + ".txt?tag=Height");

        FamousPersonalityPrefab.Fat = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Fat");
        FamousPersonalityPrefab.Muscle = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Muscle");

        FamousPersonalityPrefab.Health = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Health");
        FamousPersonalityPrefab.Power = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Power");
        FamousPersonalityPrefab.Speed = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Speed");
        FamousPersonalityPrefab.Stamina = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Stamina");
        FamousPersonalityPrefab.Defense = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Defense");
        FamousPersonalityPrefab.IdleFloat = ES2.Load<float>(Player_SaveFileName + ".txt?tag=IdleFloat");



        // Tag names here differ from the field names (weightclass, fightingStyle), and the
        // serializer and the downloader use the same tags.
        FamousPersonalityPrefab.WeightClassString = ES2.Load<string>(Player_SaveFileName + ".txt?tag=weightclass");

        FamousPersonalityPrefab.FightinStyle_String = ES2.Load<string>(Player_SaveFileName + ".txt?tag=fightingStyle");
        // The string and integer forms of the style are stored under separate tags and are not
        // checked against each other.
        int fightingStyleInt = ES2.Load<int>(Player_SaveFileName + ".txt?tag=fightingStyleInt");
        FamousPersonalityPrefab.fightingStyle = (FighterStats.FightingStyle)fightingStyleInt;

        // Any save file other than the player's own is flagged for quick fight and as YourFighter.
        if (Player_SaveFileName != "My_Multiplayer_Fighter")
        {
            FamousPersonalityPrefab.QuickFight = true;
            FamousPersonalityPrefab.YourFighter = true;
        }
    }

    /// <summary>
    /// Does nothing when offline. The FirstTimeOnline_Multiplayer preference picks the route: 0
    /// means the fighter is not yet registered, so FirstTime posts an insert, and any other value
    /// posts an update. Both routes need all three identity keys saved.
    /// </summary>
    public void SyncWithServer()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            int FirstTimeOnline_Multiplayer = ObscuredPrefs.GetInt("FirstTimeOnline_Multiplayer");

            if (FirstTimeOnline_Multiplayer == 0)
            {
                // LoadFighter_Stats runs before the count, and FirstTime calls it again, so
                // FightersString is rebuilt right before the insert post.
                AllInfosCollected = 0;
                LoadFighter_Stats();

                if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=CountryCode") == true)
                {
                    AllInfosCollected++;
                }

                if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=GooglePlayName") == true)
                {
                    AllInfosCollected++;
                }

                if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=AvatarURL") == true)
                {
                    AllInfosCollected++;
                }

                if ((AllInfosCollected == 3) && (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=GooglePlayName") == true))
                {
                    FirstTime();
                }
            }

            else
            {
                AllInfosCollected = 0;

                if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=CountryCode") == true)
                {
                    AllInfosCollected++;
                }

                if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=GooglePlayName") == true)
                {
                    AllInfosCollected++;
                }

                if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=AvatarURL") == true)
                {
                    AllInfosCollected++;
                }

                // LoadFighter_Stats has to run before the form is built, because it fills
                // FightersString, which is sent as the MultiplayerFighter field.
                if ((AllInfosCollected == 3) && (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=GooglePlayName") == true))
                {
                    LoadFighter_Stats();
                    GooglePlayID = ES2.Load<string>("My_Multiplayer_Fighter" + ".txt?tag=GooglePlayName");

                    var form = new WWWForm();
                    form.AddField("GooglePlayID", GooglePlayID);
                    form.AddField("MultiplayerFighter", FightersString);

                    // The update script receives the same two fields as the insert script used in
                    // FirstTime.
                    WWW w = new WWW("http://203.0.113.10/UpdateMMA_Multiplayer.php", form);
                    StartCoroutine(Update2(w));
                }
            }
        }
    }

    /// <summary>
    /// Waits for the update request to finish; the response is not examined.
    /// </summary>
    IEnumerator Update2(WWW w1)
    {
        yield return w1;
        if (w1.error == null)
        {
            
        }
    }

    /// <summary>
    /// Appends a _CLOTHES section to PlayerProgress with one glove name per entry, each followed by
    /// '/'. A glove that is both available at start and saved in ALL_MY_GLOVES is listed twice,
    /// because both checks add its name.
    /// </summary>
    void UploadClothes()
    {
        // Every asset under Resources/GlovesPrefab is expected to be a GameObject carrying a
        // SkinScript.
        UnityEngine.Object[] gloves_array = Resources.LoadAll("GlovesPrefab");

        for (int i = 0; i < gloves_array.Length; i++)
        {
            AvaibleGloves.Add(gloves_array[i] as GameObject);
        }

        for (int q = 0; q < AvaibleGloves.Count; q++)
        {
            if (AvaibleGloves[q].GetComponent<SkinScript>().AvaibleByStart == true)
            {
                AvaibleGloves_String_list.Add(AvaibleGloves[q].GetComponent<SkinScript>().NameString);
            }

            if (ES2.Exists("ALL_MY_GLOVES" + ".txt?tag=" + AvaibleGloves[q].GetComponent<SkinScript>().NameString) == true)
            {
                SavedString = ES2.Load<string>("ALL_MY_GLOVES" + ".txt?tag=" + AvaibleGloves[q].GetComponent<SkinScript>().NameString);
                AvaibleGloves_String_list.Add(AvaibleGloves[q].GetComponent<SkinScript>().NameString);
            }
        }

        // PlayerProgress starts null, and C# string concatenation treats null as empty. So gloves
        // Red and Blue on a first call give _CLOTHES/Red/Blue/.
        PlayerProgress += "_CLOTHES/";

        for (int q = 0; q < AvaibleGloves_String_list.Count; q++)
        {
            PlayerProgress += AvaibleGloves_String_list[q] + "/";
        }
    }

    /// <summary>
    /// Appends a _SHORTS section listing shorts that are owned but not free from the start. An
    /// empty NameString is skipped.
    /// </summary>
    void UploadShorts()
    {
        UnityEngine.Object[] shorts_array = Resources.LoadAll("ShortsPrefab");
        
        for (int i = 0; i < shorts_array.Length; i++)
        {
            ALL_Shorts_Prefab.Add(shorts_array[i] as GameObject);
        }

        for (int q = 0; q < ALL_Shorts_Prefab.Count; q++)
        {
            string ShortsName_String = ALL_Shorts_Prefab[q].GetComponent<SkinScript>().NameString;

            if ((ShortsName_String != string.Empty) && (ALL_Shorts_Prefab[q].GetComponent<SkinScript>().AvaibleByStart == false) && (ES2.Exists("ALL_MY_SHORTS" + ".txt?tag=" + ALL_Shorts_Prefab[q].GetComponent<SkinScript>().NameString) == true))
            {
                ALL_AvaibleShorts.Add(ALL_Shorts_Prefab[q].GetComponent<SkinScript>().NameString);
            }
        }

        // For example, one owned pair named Camo adds _SHORTS/Camo/.
        PlayerProgress += "_SHORTS/";

        for (int r = 0; r < ALL_AvaibleShorts.Count; r++)
        {
            PlayerProgress += ALL_AvaibleShorts[r] + "/";
        }
    }

    /// <summary>
    /// Serializes the player's own fighter into FightersString when a saved Name exists; otherwise
    /// FightersString keeps its previous value. The prefab from
    /// Resources/Fighters/My_Multiplayer_Fighter is passed in so its FighterStats receives
    /// PantsBool and FightinStyle_String.
    /// </summary>
    void LoadFighter_Stats()
    {
        if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=Name") == true)
        {
            string My_Player_Name = ES2.Load<string>("My_Multiplayer_Fighter" + ".txt?tag=Name");

            GameObject FighterPrefab = (GameObject)Resources.Load("Fighters/My_Multiplayer_Fighter", typeof(GameObject)) as GameObject;

            Load_Saved_PlayerStats_To_GO(FighterPrefab, "My_Multiplayer_Fighter");
        }
    }

    /// <summary>
    /// Position of the current segment in a downloaded fighter record. Save_Custom_SaveFile
    /// increments it before switching, so the first segment after the _FIGHTER marker is position
    /// 1.
    /// </summary>
    int TotalFightersDownload;
    int TotalFightersOld;

    /// <summary>
    /// Stores one downloaded segment under the key its position selects. Case 1 ignores the value
    /// and names the target file MultiplayerOpponent, so every later key lands in that file.
    /// Positions 4 and 32 carry the uploader's Google Play name (or GUEST) and an ALL_MY_FIGHTERS
    /// value: the first is saved as Surname and the second is dropped.
    /// </summary>
    void Save_Custom_SaveFile(string DB_SubString)
    {
        TotalFightersDownload++;

        switch (TotalFightersDownload)
        {
            case (1): //Name der Hauptkampfdatei

                // Every later case writes into this file. A record that does not pass through
                // position 1 leaves FighterFileName with its earlier value.
                FighterFileName = "MultiplayerOpponent";
                ES2.Save(FighterFileName, FighterFileName + ".txt?tag=Name");
                break;

            case (2): //ShownName

                // The uploader always sends an empty ShownName, so this saves an empty string.
                ES2.Save(DB_SubString, FighterFileName + ".txt?tag=ShownName");                
                break;

            case (3): //Skin_Name

                ES2.Save(DB_SubString, FighterFileName + ".txt?tag=Skin_Name");              
                break;

            case (4): //Surname

                // The uploader puts its Google Play name, or GUEST, in this position, so that
                // value becomes Surname.
                ES2.Save(DB_SubString, FighterFileName + ".txt?tag=Surname");                
                break;

            case (5): //CountryName

                ES2.Save(DB_SubString, FighterFileName + ".txt?tag=CountryName");                
                break;

            case (6): //Prefab_MeshName

                ES2.Save(DB_SubString, FighterFileName + ".txt?tag=Prefab_MeshName");                
                break;

            case (7): //Shorts_Name

                ES2.Save(DB_SubString, FighterFileName + ".txt?tag=Shorts_Name");                
                break;

            case (8): //Gloves_Name

                ES2.Save(DB_SubString, FighterFileName + ".txt?tag=Gloves_Name");                
                break;

            case (9): //NormalMap_Name

                ES2.Save(DB_SubString, FighterFileName + ".txt?tag=NormalMap_Name");                
                break;

            case (10): //SpecularMap_Name

                ES2.Save(DB_SubString, FighterFileName + ".txt?tag=SpecularMap_Name");                
                break;

            case (11): //Tattoo_Name

                ES2.Save(DB_SubString, FighterFileName + ".txt?tag=Tattoo_Name");                
                break;

            case (12): //Hair_Name

                ES2.Save(DB_SubString, FighterFileName + ".txt?tag=Hair_Name");                
                break;

            case (13): //Beard_Name

                ES2.Save(DB_SubString, FighterFileName + ".txt?tag=Beard_Name");                
                break;

            case (14): //WeightClassString

                ES2.Save(DB_SubString, FighterFileName + ".txt?tag=weightclass");                
                break;

            case (15): //FightinStyle_String

                ES2.Save(DB_SubString, FighterFileName + ".txt?tag=fightingStyle");                
                break;

            case (16): //Afro

                float Afrof;
                // Commas become dots so the invariant culture can parse the text, for example 0,75
                // becomes 0.75. A failed parse leaves 0, and 0 is saved.
                float.TryParse(DB_SubString.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Afrof);
                ES2.Save(Afrof, FighterFileName + ".txt?tag=Afro");                
                break;

            case (17): //Chinese

                float Chinesef;
                float.TryParse(DB_SubString.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Chinesef);
                ES2.Save(Chinesef, FighterFileName + ".txt?tag=Chinese");                
                break;

            case (18): //Fat

                float Fatf;
                float.TryParse(DB_SubString.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Fatf);
                ES2.Save(Fatf, FighterFileName + ".txt?tag=Fat");                
                break;

            case (19): //Muscle

                float Musclef;
                float.TryParse(DB_SubString.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Musclef);
                ES2.Save(Musclef, FighterFileName + ".txt?tag=Muscle");        
                break;        

            case (20): //Health

                float Healthf;
                float.TryParse(DB_SubString.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Healthf);
                ES2.Save(Healthf, FighterFileName + ".txt?tag=Health");                
                break;

            case (21): //Power

                float Powerf;
                float.TryParse(DB_SubString.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Powerf);
                ES2.Save(Powerf, FighterFileName + ".txt?tag=Power");                
                break;

            case (22): //Speed

                float Speedf;
                float.TryParse(DB_SubString.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Speedf);
                ES2.Save(Speedf, FighterFileName + ".txt?tag=Speed");                
                break;

            case (23): //Stamina

                float Staminaf;
                float.TryParse(DB_SubString.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Staminaf);
                ES2.Save(Staminaf, FighterFileName + ".txt?tag=Stamina");                
                break;

            case (24): //Defense

                float Defensef;
                float.TryParse(DB_SubString.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Defensef);
                ES2.Save(Defensef, FighterFileName + ".txt?tag=Defense");                
                break;

            case (25): //IdleFloat

                float IdleFloatf;
                float.TryParse(DB_SubString.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out IdleFloatf);
                ES2.Save(IdleFloatf, FighterFileName + ".txt?tag=IdleFloat");                
                break;

            case (26): //ColorEnum

                int ColorEnumInt;
                // int.TryParse yields 0 on bad text, so a broken segment still overwrites the key
                // with 0.
                int.TryParse(DB_SubString, out ColorEnumInt);
                ES2.Save(ColorEnumInt, FighterFileName + ".txt?tag=ColorEnum");                
                break;

            case (27): //Height

                int HeightInt;
                int.TryParse(DB_SubString, out HeightInt);
                ES2.Save(HeightInt, FighterFileName + ".txt?tag=Height");                
                break;

            case (28): //fightingStyleInt

                int fightingStyleInt;
                int.TryParse(DB_SubString, out fightingStyleInt);
                ES2.Save(fightingStyleInt, FighterFileName + ".txt?tag=fightingStyleInt");                
                break;

            case (29): //PantsBool

                // Only the exact lowercase true gives true, which matches what the uploader
                // writes. True with a capital letter would save false.
                if (DB_SubString == "true")
                {
                    ES2.Save(true, FighterFileName + ".txt?tag=PantsBool");
                }

                else
                {
                    ES2.Save(false, FighterFileName + ".txt?tag=PantsBool");
                }

                break;

            case (30): //CareerStage

                int CareerStage_int;
                int.TryParse(DB_SubString, out CareerStage_int);
                // Career values go to a separate file, MultiplayerOpponentCareer.txt, not the main
                // save file.
                ES2.Save(CareerStage_int, FighterFileName + "Career.txt?tag=CareerStage");                
                break;

            case (31): //Career_Max_Stages

                int Career_Max_Stages_Int;
                int.TryParse(DB_SubString, out Career_Max_Stages_Int);
                ES2.Save(Career_Max_Stages_Int, FighterFileName + "Career.txt?tag=Career_Max_Stages");
                break;

            case (32): //ALL_AvaibleSkins_String

                // This position carries the ALL_MY_FIGHTERS value from the upload and stores
                // nothing.
                break;

            case (33): //Fightingstyle

                // Records the style as an owned coach in the ALL_MY_COACHES file, under a tag
                // named after the style itself. It then overwrites the style saved at position 15.
                ES2.Save(DB_SubString, "ALL_MY_COACHES" + FighterFileName + ".txt?tag=" + DB_SubString);

                ES2.Save(DB_SubString, FighterFileName + ".txt?tag=fightingStyle");                
                break;

            case (34): //ENUM

                int fightingStyleENumNameInt;
                int.TryParse(DB_SubString, out fightingStyleENumNameInt);
               

                // Overwrites the integer style saved at position 28.
                ES2.Save(fightingStyleENumNameInt, FighterFileName + ".txt?tag=fightingStyleInt");                

                break;

            case (35): //PermanentBoost
                
                int value;
                int.TryParse(DB_SubString, out value);
                // Stored in ObscuredPrefs rather than ES2, under PermanentBoost followed by the
                // file name set in case 1.
                ObscuredPrefs.SetInt("PermanentBoost" + FighterFileName, value);

                break;         

            case (36): //CountryCode

                // Positions 36 to 39 line up only when the uploader had both CountryCode and
                // GooglePlayName saved. The serializer leaves out absent ones without a
                // placeholder, which moves the avatar segments forward.
                ES2.Save(DB_SubString, FighterFileName + ".txt?tag=CountryCode");                
                break;

            case (37): //GooglePlayName

                ES2.Save(DB_SubString, FighterFileName + ".txt?tag=GooglePlayName");                
                break;

            case (38): //GoogleImage1

                GoogleImage_Link = "http://" + DB_SubString;
                ES2.Save("http://" + DB_SubString, FighterFileName + ".txt?tag=AvatarURL");                
                break;

            case (39): //GoogleImage2

                GoogleImage_Link = GoogleImage_Link + "/" + DB_SubString;
                ES2.Save(GoogleImage_Link, FighterFileName + ".txt?tag=AvatarURL");                
                break;
        }
    }

    /// <summary>
    /// Slash-delimited record of the player's fighter, built by Load_Saved_PlayerStats_To_GO and
    /// posted as MultiplayerFighter.
    /// </summary>
    private string FightersString;
    private string SavedString;
    /// <summary>
    /// Set by case 1 of Save_Custom_SaveFile; every later case builds its key from it.
    /// </summary>
    private string FighterFileName;    
    /// <summary>
    /// Carries the first avatar segment from case 38 over to case 39.
    /// </summary>
    private string GoogleImage_Link;

    /// <summary>
    /// Built by UploadClothes and UploadShorts; starts out null.
    /// </summary>
    string PlayerProgress;

    /// <summary>
    /// Rebuilds FightersString from scratch, one '/'-terminated value per field. It starts with the
    /// _FIGHTER marker, which resets the receiver's position counter. Values must not contain '/',
    /// or every later position on the receiving side shifts. Floats use the invariant culture, so
    /// decimals always use a dot. The Google Play name, country code and avatar are read from
    /// My_Multiplayer_Fighter whatever save file is passed.
    /// </summary>
    void Load_Saved_PlayerStats_To_GO(GameObject PrefabGO, string Player_SaveFileName)
    {        
        FightersString = string.Empty;

        FightersString += "_FIGHTER/";

        FighterStats FamousPersonalityPrefab = PrefabGO.GetComponent<FighterStats>();

        FightersString += ES2.Load<string>(Player_SaveFileName + ".txt?tag=Name") + "/";                

        // ShownName is always sent empty, and the receiver stores it as an empty string.
        FightersString += "/"; //ShownName        

        FightersString += ES2.Load<string>(Player_SaveFileName + ".txt?tag=Skin_Name") + "/";        

        // This slot holds the Google Play name or the literal GUEST and arrives as the receiver's
        // Surname.
        if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=GooglePlayName") == true)
        {
            FightersString += ES2.Load<string>("My_Multiplayer_Fighter" + ".txt?tag=GooglePlayName") + "/";
        }

        else
        {
            FightersString += "GUEST" + "/";
        }

        FightersString += ES2.Load<string>(Player_SaveFileName + ".txt?tag=CountryName") + "/";        

        FightersString += ES2.Load<string>(Player_SaveFileName + ".txt?tag=Prefab_MeshName") + "/";        

        FightersString += ES2.Load<string>(Player_SaveFileName + ".txt?tag=Shorts_Name") + "/";        

        FightersString += ES2.Load<string>(Player_SaveFileName + ".txt?tag=Gloves_Name") + "/";        

        FightersString += ES2.Load<string>(Player_SaveFileName + ".txt?tag=NormalMap_Name") + "/";        

        FightersString += ES2.Load<string>(Player_SaveFileName + ".txt?tag=SpecularMap_Name") + "/";        

        FightersString += ES2.Load<string>(Player_SaveFileName + ".txt?tag=Tattoo_Name") + "/";        

        FightersString += ES2.Load<string>(Player_SaveFileName + ".txt?tag=Hair_Name") + "/";        
        
        FightersString += ES2.Load<string>(Player_SaveFileName + ".txt?tag=Beard_Name") + "/";        

        FightersString += ES2.Load<string>(Player_SaveFileName + ".txt?tag=weightclass") + "/";        

        FightersString += ES2.Load<string>(Player_SaveFileName + ".txt?tag=fightingStyle") + "/";        

        // Missing optional values get placeholders so later positions stay fixed: 0 for Afro,
        // Chinese and CareerStage, and 26 for Career_Max_Stages.
        if (ES2.Exists(Player_SaveFileName + ".txt?tag=Afro") == true)
        {            
            FightersString += ES2.Load<float>(Player_SaveFileName + ".txt?tag=Afro").ToString(CultureInfo.InvariantCulture) + "/";
        }

        else
        {
            FightersString += "0" + "/";
        }

        if (ES2.Exists(Player_SaveFileName + ".txt?tag=Chinese") == true)
        {
            FightersString += ES2.Load<float>(Player_SaveFileName + ".txt?tag=Chinese").ToString(CultureInfo.InvariantCulture) + "/";            
        }

        else
        {
            FightersString += "0" + "/";
        }

        FightersString += ES2.Load<float>(Player_SaveFileName + ".txt?tag=Fat").ToString(CultureInfo.InvariantCulture) + "/";        

        FightersString += ES2.Load<float>(Player_SaveFileName + ".txt?tag=Muscle").ToString(CultureInfo.InvariantCulture) + "/";        

        FightersString += ES2.Load<float>(Player_SaveFileName + ".txt?tag=Health").ToString(CultureInfo.InvariantCulture) + "/";        

        FightersString += ES2.Load<float>(Player_SaveFileName + ".txt?tag=Power").ToString(CultureInfo.InvariantCulture) + "/";        

        FightersString += ES2.Load<float>(Player_SaveFileName + ".txt?tag=Speed").ToString(CultureInfo.InvariantCulture) + "/";        

        FightersString += ES2.Load<float>(Player_SaveFileName + ".txt?tag=Stamina").ToString(CultureInfo.InvariantCulture) + "/";        

        FightersString += ES2.Load<float>(Player_SaveFileName + ".txt?tag=Defense").ToString(CultureInfo.InvariantCulture) + "/";        

        FightersString += ES2.Load<float>(Player_SaveFileName + ".txt?tag=IdleFloat").ToString(CultureInfo.InvariantCulture) + "/";        

        FightersString += ES2.Load<int>(Player_SaveFileName + ".txt?tag=ColorEnum").ToString() + "/";        

        FightersString += ES2.Load<int>(Player_SaveFileName + ".txt?tag=Height").ToString() + "/";        

        FightersString += ES2.Load<int>(Player_SaveFileName + ".txt?tag=fightingStyleInt").ToString() + "/";        

        // Also writes the loaded PantsBool onto the prefab's FighterStats before sending it as
        // lowercase true or false.
        FamousPersonalityPrefab.PantsBool = ES2.Load<bool>(Player_SaveFileName + ".txt?tag=PantsBool");

        if (FamousPersonalityPrefab.PantsBool == true)
        {
            FightersString += "true" + "/";           
        }

        else
        {
            FightersString += "false" + "/";           
        }

        if (ES2.Exists(Player_SaveFileName + "Career.txt?tag=CareerStage") == true)
        {
            FightersString += ES2.Load<int>(Player_SaveFileName + "Career.txt?tag=CareerStage").ToString() + "/";
        }

        else
        {
            FightersString += "0" + "/";
        }

        if (ES2.Exists(Player_SaveFileName + "Career.txt?tag=Career_Max_Stages") == true)
        {
            FightersString += ES2.Load<int>(Player_SaveFileName + "Career.txt?tag=Career_Max_Stages").ToString() + "/";
        }

        else
        {
            FightersString += "26" + "/";
        }

        // Position 32, which the receiver drops.
        FightersString += ES2.Load<string>("ALL_MY_FIGHTERS" + ".txt?tag=" + Player_SaveFileName) + "/";

        // The style is sent a second time as positions 33 and 34, after 15 and 28. The receiver's
        // later cases write the same keys again.
        FamousPersonalityPrefab.FightinStyle_String = ES2.Load<string>(Player_SaveFileName + ".txt?tag=fightingStyle");

        string FightingStyleString = FamousPersonalityPrefab.FightinStyle_String;

        FightersString += FightingStyleString + "/";

        FightersString += ES2.Load<int>(Player_SaveFileName + ".txt?tag=fightingStyleInt") + "/";

        FightersString += ObscuredPrefs.GetInt("PermanentBoost" + Player_SaveFileName).ToString() + "/";

        // These three trailing fields get no placeholder when missing, so the record simply ends
        // earlier.
        if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=CountryCode") == true)
        {
            FightersString += ES2.Load<string>("My_Multiplayer_Fighter" + ".txt?tag=CountryCode") + "/";
        }


        if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=GooglePlayName") == true)
        {
            FightersString += ES2.Load<string>("My_Multiplayer_Fighter" + ".txt?tag=GooglePlayName") + "/";
        }

        if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=AvatarURL") == true)
        {
            string GoogleImageString = ES2.Load<string>("My_Multiplayer_Fighter" + ".txt?tag=AvatarURL");
            GoogleImageString = GoogleImageString.Replace("http://", string.Empty);
            FightersString += GoogleImageString + "/";
        }
    }

    /// <summary>
    /// Logs the three identity keys of the player's save, skipping any that are missing.
    /// </summary>
    public void GetDebugs()
    {
        if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=CountryCode") == true)
        {
            Debug.Log(ES2.Load<string>("My_Multiplayer_Fighter" + ".txt?tag=CountryCode"));
        }

        if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=GooglePlayName") == true)
        {
            Debug.Log(ES2.Load<string>("My_Multiplayer_Fighter" + ".txt?tag=GooglePlayName"));
        }

        if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=AvatarURL") == true)
        {
            Debug.Log(ES2.Load<string>("My_Multiplayer_Fighter" + ".txt?tag=AvatarURL"));
        }        
    }

    /// <summary>
    /// Registers the fighter through the insert script. FightersString is rebuilt first, and
    /// nothing is posted without a saved GooglePlayName.
    /// </summary>
    public void FirstTime()
    {
        LoadFighter_Stats();

        if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=GooglePlayName") == true)
        {
            var form = new WWWForm();

            GooglePlayID = ES2.Load<string>("My_Multiplayer_Fighter" + ".txt?tag=GooglePlayName");

            form.AddField("GooglePlayID", GooglePlayID);
            form.AddField("MultiplayerFighter", FightersString);

            WWW w = new WWW("http://203.0.113.10/InsertMMA_Multiplayer.php", form);
            StartCoroutine(Register(w));
        }
    }

    private string successLogin;
    private string PlayerPrefsString;
    private string PlayerPrefsValue;
    private string successLogin1;
    private int counter;
    private string vergleich;
    public string PlayerDLString;
    private int PrefCounter;
    public bool NonPrefabs;

    /// <summary>
    /// A reply without error sets FirstTimeOnline_Multiplayer to 1, so later SyncWithServer calls
    /// take the update path. The reply text itself is not checked.
    /// </summary>
    IEnumerator Register(WWW w)
    {
        yield return w;
        if (w.error == null)
        {
            string vergleich = w.text;

            if (w.isDone)
            {
                ObscuredPrefs.SetInt("FirstTimeOnline_Multiplayer", 1);

                LoadFighter_Stats();
            }
        }
    }

    /// <summary>
    /// Starts the opponent chain: fetch the highest fighter ID, pick one at random in
    /// DownloadMaxID, then download and store that fighter in DownloadFuncFighter.
    /// </summary>
    public void GetOppoent()
    {
        var form = new WWWForm();
        WWW w = new WWW("http://203.0.113.10/DownloadMMA_Fighter_MaxCount.php");
        StartCoroutine(DownloadMaxID(w));
    }

    IEnumerator DownloadMaxID(WWW w2)
    {
        yield return w2;

        // Only isDone is checked here, not error. Text that fails to parse leaves getMaxInt at 0,
        // which is raised to 1, so the request then asks for ID 1.
        if (w2.isDone)
        {
            int getMaxInt;
            int.TryParse(w2.text, out getMaxInt);

            if (getMaxInt < 1)
            {
                getMaxInt = 1;
            }

            // Random.Range with int arguments excludes the upper bound, hence the +1. For a reply
            // of 5 the result is 1 to 5, and the clamps below keep it in that range.
            int RandomOpponent = UnityEngine.Random.Range(1, getMaxInt + 1);

            if (RandomOpponent < 1)
            {
                RandomOpponent = 1;
            }

            if (RandomOpponent > getMaxInt)
            {
                RandomOpponent = getMaxInt;
            }

            var form = new WWWForm();
            // The chosen ID is sent as the UniqueID form field.
            form.AddField("UniqueID", RandomOpponent);

            WWW w = new WWW("http://203.0.113.10/DownloadMMA_Fighter_Opponent.php", form);
            StartCoroutine(DownloadFuncFighter(w));
        }
    }

    /// <summary>
    /// Parses MovesString as name/value pairs and saves each value above 1 under ALL_MY_MOVES plus
    /// the name. successLogin1 is not cleared after the name, so the second segment still contains
    /// it and the name is cut out. For example, Jab/3/ gives name Jab and value text Jab3, which
    /// becomes 3, and 3 is saved under ALL_MY_MOVESJab. A value of 0 or 1 is not saved.
    /// </summary>
    void SimulateDownloadMoves()
    {

        MovesStringDL = MovesString;

        for (int q = 0; q < (MovesStringDL.Length); q++)
        {
            successLogin1 += MovesStringDL[q];
            if (MovesStringDL[q] == '/')
            {
                counter++;
                if (counter == 1)
                {
                    PlayerPrefsString = successLogin1;
                    PlayerPrefsString = PlayerPrefsString.Replace("/", string.Empty);

                    SaveFileNameMove = "ALL_MY_MOVES" + PlayerPrefsString;                   
                }

                if ((counter == 2) && (NonPrefabs == false))
                {
                    PlayerPrefsValue = successLogin1;
                    PlayerPrefsValue = PlayerPrefsValue.Replace("/", string.Empty);
                    PlayerPrefsValue = PlayerPrefsValue.Replace(PlayerPrefsString, string.Empty);

                    int MoveInt;
                    int.TryParse(PlayerPrefsValue, out MoveInt);

                    if (MoveInt > 1)
                    {
                        ES2.Save(MoveInt, SaveFileNameMove);
                    }

                    counter = 0;
                    successLogin1 = string.Empty;
                }
            }
        }
    }

    private int EasySaveOtherCounterInt;

    private string MovesStringDL;
    private string SaveFileNameMove;
    private int DownloadingFightersInt;

    private string MovesString_DL;

    /// <summary>
    /// Shown 0.65 seconds after an opponent is stored, at the same moment SearchingPanelGO is
    /// hidden.
    /// </summary>
    public GameObject FightBtnGO;

    public GameObject CreateNewPlayerGO;

    /// <summary>
    /// Avatar targets: Image_Player1 gets the player's AvatarURL and Image_Player2 the opponent's.
    /// A null Image_Player1 turns off both avatar loads.
    /// </summary>
    public GameObject Image_Player1;
    public GameObject Image_Player2;
    public GameObject Flag_Player1;
    public GameObject Flag_Player2;


    /// <summary>
    /// Splits the downloaded record at each '/' and passes every segment except the _FIGHTER marker
    /// to Save_Custom_SaveFile in order, then updates the UI. counter and successLogin1 are shared
    /// with SimulateDownloadMoves and must start at 0 and empty. successLogin1 is cleared here only
    /// when the request had no error.
    /// </summary>
    IEnumerator DownloadFuncFighter(WWW w4)
    {
        yield return w4;

        if (w4.error == null)
        {
            
            PlayerDLString = w4.text;
            successLogin1 = string.Empty;
        }

        if (w4.isDone)
        {
            // Each '/' ends a segment, and counter is reset after every segment, so counter == 1
            // holds for each one. An empty segment between two slashes is passed on as an empty
            // string, which keeps positions aligned.
            for (int q = 0; q < (PlayerDLString.Length); q++)
            {

                successLogin1 += PlayerDLString[q];
                if (PlayerDLString[q] == '/')
                {
                    counter++;
                    if (counter == 1)
                    {
                        PlayerPrefsValue = successLogin1;
                        PlayerPrefsValue = PlayerPrefsValue.Replace("/", string.Empty);
                        
                        // The marker resets the position so the next segment is handled as case 1.
                        if (PlayerPrefsValue == "_FIGHTER")
                        {
                            TotalFightersDownload = 0;
                        }

                        if (PlayerPrefsValue != "_FIGHTER")
                        {
                            Save_Custom_SaveFile(PlayerPrefsValue);
                        }

                        // These steps repeat for every segment, not once per record. The player's
                        // ShownName is reset to their Google Play name, AllInfosCollected grows by
                        // up to three, and both avatar loads are requested again.
                        if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=GooglePlayName") == true)
                        {
                            ES2.Save(ES2.Load<string>("My_Multiplayer_Fighter" + ".txt?tag=GooglePlayName"), "My_Multiplayer_Fighter" + ".txt?tag=ShownName");
                        }

                        if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=CountryCode") == true)
                        {
                            AllInfosCollected += 1;
                        }

                        if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=GooglePlayName") == true)
                        {
                            AllInfosCollected += 1;
                        }

                        if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=AvatarURL") == true)
                        {
                            AllInfosCollected += 1;
                        }

                        if (Image_Player1 != null)
                        {
                            if (ES2.Exists("MultiplayerOpponent" + ".txt?tag=AvatarURL") == true)
                            {
                                string OpponentImageString = ES2.Load<string>("MultiplayerOpponent" + ".txt?tag=AvatarURL");
                                Image_Player2.GetComponent<GetImageScript>().GetImage(OpponentImageString);
                            }

                            if (ES2.Exists("My_Multiplayer_Fighter" + ".txt?tag=AvatarURL") == true)
                            {
                                string My_Player_String = ES2.Load<string>("My_Multiplayer_Fighter" + ".txt?tag=AvatarURL");
                                Image_Player1.GetComponent<GetImageScript>().GetImage(My_Player_String);
                            }
                        }

                        counter = 0;
                        successLogin1 = string.Empty;
                    }
                }
            }

            // Runs after the loop even when the request failed, since only isDone is checked.
            if (ActivateMultiplayerGO != null)
            {
                ActivateMultiplayerGO.SetActive(true);
            }

            // The UI changes in two steps: the multiplayer object appears first, and 0.65 seconds
            // later the search panel hides and the fight button shows.
            yield return new WaitForSeconds(0.65f);

            if (SearchingPanelGO != null)
            {
                SearchingPanelGO.SetActive(false);
            }

            if (FightBtnGO != null)
            {
                FightBtnGO.SetActive(true);
            }
        }
    }
}
