/*
 * Drives a fighter selection screen. It copies the available custom fighters from a sibling
 * LoadCustomPlayers component, shows the one saved as the current career fighter, and lets the
 * player step through the list with SwipeLeft and SwipeRight. Each selection goes through
 * CreatePlayer1, which saves the choice, fills the stat, name, country, style, weight and flag
 * widgets, and destroys the last spawned model. It then spawns a new model under Player1GO and
 * skins it in ChangeTextures. PermanentBoost spends one boost from a shared pool on the shown
 * fighter and refreshes the stat labels through RecalcStats, which uses the same formula as
 * CreatePlayer1.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class Show_Club_Fighters : MonoBehaviour {

    public GameObject Player1GO;

    public FighterStats Script_Prefab_Player1;

    /// <summary>
    /// Index into AllAvaibleFighters of the fighter on show; the swipe methods wrap it at both
    /// ends.
    /// </summary>
    public int Player1Counter;

    /// <summary>
    /// Holds the model spawned by the last CreatePlayer1 call, which is destroyed before the next
    /// one is spawned so only one model stays under Player1GO.
    /// </summary>
    public GameObject PreviousPlayer1GO;
    public GameObject PreviousPlayer2GO;

    [HideInInspector]
    public List<GameObject> AllFighters = new List<GameObject>();

    /// <summary>
    /// Filled once in Start, and every selection index refers to this list, so it needs at least
    /// one fighter for Start to show anything.
    /// </summary>
    [HideInInspector]
    public List<GameObject> AllAvaibleFighters = new List<GameObject>();



    public GameObject Light_Weight;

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

    public GameObject GlobalGoldGO;
    public GameObject BeepSoundGO;


    public GameObject BoostSequenceGO;
    public GameObject BannerGO;

    /// <summary>
    /// Stored boost percentage loaded by CreatePlayer1; set to zero when ES2 reports no entry for
    /// the fighter.
    /// </summary>
    int Load_All_Boosts;



    // Use this for initialization

    void Start()
    {

        // The sibling LoadCustomPlayers list must already be filled here, because this copy is
        // taken only once.
        for(int i = 0; i < GetComponent<LoadCustomPlayers>().All_MY_Avaible_CustomFighters.Count; i++)
        {

            AllAvaibleFighters.Add(GetComponent<LoadCustomPlayers>().All_MY_Avaible_CustomFighters[i]);
        }

        string CurrentCareerFighterString = ObscuredPrefs.GetString("Current_Career_Fighter");

        if (CurrentCareerFighterString == string.Empty)
        {
            // With no saved name, the first available fighter is shown and Player1Counter is left
            // as it is.
            CreatePlayer1(AllAvaibleFighters[0], Player1GO);
        }
        else
        {
            // The loop does not stop at a match, and if no name matches, no model is created and
            // the counter is not changed.
            for (int i = 0; i < AllAvaibleFighters.Count; i++)
            {
             

                if (AllAvaibleFighters[i].GetComponent<FighterStats>().Name == CurrentCareerFighterString)
                {
                    // Keeping the index in step lets a later swipe move on from this fighter
                    // rather than from the start of the list.
                    Player1Counter = i;
                    CreatePlayer1(AllAvaibleFighters[i], Player1GO);
                }
            }
        }

       
    }

    public void PermanentBoost()
    {

      // This is the global pool of unspent permanent boosts, shared by all fighters.
      int HasBoost = ObscuredPrefs.GetInt("PermanentBoosts");
 
        if(HasBoost > 0)
        {
            HasBoost = HasBoost - 1;
            ObscuredPrefs.SetInt("PermanentBoosts", HasBoost);

            GlobalGoldGO.GetComponent<GlobalPermanentBoost>().CalcPermanentBoosts(0);


            // Each fighter keeps its own count under "PermanentBoost" plus its Name, and in
            // RecalcStats each point of it adds one percent of each base stat.
            int BoostValue = ObscuredPrefs.GetInt("PermanentBoost" + Script_Prefab_Player1.Name);

            BoostValue = BoostValue + 1;

            ObscuredPrefs.SetInt("PermanentBoost" + Script_Prefab_Player1.Name, BoostValue);

            GetComponent<PlaySingleAudio>().SucessSound();
            // Stats are redrawn only after the new count is saved, because RecalcStats reads it
            // back from ObscuredPrefs.
            RecalcStats();

            BoostSequenceGO.GetComponent<UI_Sequence>().BlizzardFunc();

        }
        else
        {
            // With no boosts left, the sound on BeepSoundGO plays and the banner is shown if one
            // is assigned.
            BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();


            if (BannerGO)
            {
                BannerGO.SetActive(true);
            }
         }
    

    }
    

    /// <summary>
    /// Redraws only the five stat labels and the total for the current fighter, without respawning
    /// the model.
    /// </summary>
    void RecalcStats()
    {
        int BoostValue = ObscuredPrefs.GetInt("PermanentBoost" + Script_Prefab_Player1.Name);

        int Load_All_Boosts = 0;

        if (ES2.Exists(Script_Prefab_Player1.Name + ".txt?tag=Boosts"))
        {
            Load_All_Boosts = ES2.Load<int>(Script_Prefab_Player1.Name + ".txt?tag=Boosts");
        }


        // Each stat adds two percentage bonuses to its base value. For example, Health 80 with 3
        // permanent boosts and 5 stored boosts gives 80 + 2.4 + 4 = 86.4, shown as "86".
        Player1Health.text = (Script_Prefab_Player1.Health + (Script_Prefab_Player1.Health * BoostValue) / 100f + (Script_Prefab_Player1.Health * Load_All_Boosts) / 100f).ToString("0");
        Player1Stamina.text = (Script_Prefab_Player1.Stamina + (Script_Prefab_Player1.Stamina * BoostValue) / 100f + (Script_Prefab_Player1.Stamina * Load_All_Boosts) / 100f).ToString("0");
        Player1Power.text = (Script_Prefab_Player1.Power + (Script_Prefab_Player1.Power * BoostValue) / 100f + (Script_Prefab_Player1.Power * Load_All_Boosts) / 100f).ToString("0");
        Player1Defence.text = (Script_Prefab_Player1.Defense + (Script_Prefab_Player1.Defense * BoostValue) / 100f + (Script_Prefab_Player1.Defense * Load_All_Boosts) / 100f).ToString("0");
        Player1Speed.text = (Script_Prefab_Player1.Speed + (Script_Prefab_Player1.Speed * BoostValue) / 100f + (Script_Prefab_Player1.Speed * Load_All_Boosts) / 100f).ToString("0");

        // The total sums the base stats first and then applies both percentages to the sum, so it
        // can differ from the sum of the rounded labels.
        float TotalStrength = Script_Prefab_Player1.Health + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Power + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Speed;

        TotalStrength = TotalStrength + (TotalStrength * BoostValue) / 100f + (TotalStrength * Load_All_Boosts) / 100f;

        Player1TotalStrength.text = TotalStrength.ToString("0");

    }



    /// <summary>
    /// Skins a spawned model from the fighter's data. It sets the body maps on material slot 0 and
    /// the body blend shapes. For Base, BasePants or unnamed meshes it also sets the gloves on slot
    /// 1, switches on the matching hair and beard under the head bone, and handles the shorts.
    /// </summary>
    void ChangeTextures(SkinnedMeshRenderer PlayerMesh, FighterStats Playerer_Script, GameObject PlayerGO)
    {
        // DIFUSE MAP

        PlayerMesh.materials[0].SetTexture("_DiffuseBase", Resources.Load("Skins/" + Playerer_Script.Skin_Name) as Texture);

        ////// NORMAL MAP

        PlayerMesh.materials[0].SetTexture("_NormalMap", Resources.Load("Normalmap/" + Playerer_Script.NormalMap_Name) as Texture);

        ////// SPECULAR MAP

        PlayerMesh.materials[0].SetTexture("_Spec", Resources.Load("SpecularMap/" + Playerer_Script.SpecularMap_Name) as Texture);

        ///// TATTOO 

        if (Playerer_Script.Tattoo_Name != string.Empty)
        {
            // An empty Tattoo_Name leaves the overlay texture as the material already had it.
            PlayerMesh.materials[0].SetTexture("_Overlay_copy", Resources.Load("Tattoos/" + Playerer_Script.Tattoo_Name) as Texture);
        }


        // Fat and Muscle Parameters

        if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants")
        {
            // Fat
            PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(2, Playerer_Script.Fat);

            // Muscle
            PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(3, Playerer_Script.Muscle);

            // Afro
            PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(5, Playerer_Script.Afrof);


            // Chinese
            PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(6, Playerer_Script.Chinesef);
        }


        ///// Exclusive Items

        if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == string.Empty || Playerer_Script.Prefab_MeshName == "BasePants")
        {
            PlayerMesh.materials[1].mainTexture = Resources.Load("Gloves/" + Playerer_Script.Gloves_Name) as Texture;


            // Hair and beard options are all children of this head bone, and only the children
            // whose names match the fighter are switched on.
            Transform bone = PlayerGO.transform.FindDeepChild("Bip001 Head");

            foreach (Transform child in bone)
            {

                if (child.name == Playerer_Script.Hair_Name)
                {
                    child.gameObject.SetActive(true);
                    // HairColorSwitch and ColorSwitchFunc run before HairColorSetup is read, so
                    // the tint is taken after they have updated the fighter.
                    Playerer_Script.HairColorSwitch();
                    Playerer_Script.ColorSwitchFunc();

                    child.gameObject.GetComponent<MeshRenderer>().material.color = Playerer_Script.HairColorSetup;

                }
            }

            foreach (Transform child in bone)
            {

                if (child.name == Playerer_Script.Beard_Name)
                {
                    child.gameObject.SetActive(true);

                    
                    Playerer_Script.HairColorSwitch();

                    Playerer_Script.ColorSwitchFunc();

     

                    // A beard child may use either a MeshRenderer or a SkinnedMeshRenderer, so
                    // each is checked before tinting.
                    if (child.gameObject.GetComponent<MeshRenderer>())
                    {
                        child.gameObject.GetComponent<MeshRenderer>().material.color = Playerer_Script.HairColorSetup;
                    }

                    if (child.gameObject.GetComponent<SkinnedMeshRenderer>())
                    {
                        child.gameObject.GetComponent<SkinnedMeshRenderer>().material.color = Playerer_Script.HairColorSetup;

                        // Only this beard follows the fat value, on its own blend shape index 2.
                        if (child.gameObject.name == "Beard Wood")
                        {
                            child.gameObject.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(2, Playerer_Script.Fat);

                        }
                    }


                 
                }
            }


            // With pants, the Shorts object is removed; Destroy takes effect at the end of the
            // frame.
            if (Playerer_Script.PantsBool)
            {
                Transform ShortsBone = PlayerGO.transform.FindDeepChild("Shorts");

                Object.Destroy(ShortsBone.gameObject);
            }

          
            // Without pants, an empty Shorts_Name keeps the prefab's own shorts texture.
            if (Playerer_Script.PantsBool == false && Playerer_Script.Shorts_Name != string.Empty)
            {

                Transform ShortsBone = PlayerGO.transform.FindDeepChild("Shorts");



                
                ShortsBone.GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture = Resources.Load("Shorts/" + Playerer_Script.Shorts_Name) as Texture;

                // Fat and Muscle Parameters

                if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants")
                {


                    ShortsBone.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, Playerer_Script.Fat);

                    ShortsBone.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(1, Playerer_Script.Muscle);

                }


            }

            PlayerMesh.materials[0].mainTexture = Resources.Load("Gloves/" + Playerer_Script.Gloves_Name) as Texture;
        }
    }

    /// <summary>
    /// Makes List_Player the shown fighter. It fills the UI, then replaces the spawned model under
    /// Player_GO.
    /// </summary>
    void CreatePlayer1(GameObject List_Player, GameObject Player_GO)
    {

        Script_Prefab_Player1 = List_Player.GetComponent<FighterStats>();

        // Saving the name here means every swipe changes the fighter that Start restores next
        // time.
        ObscuredPrefs.SetString("Current_Career_Fighter", Script_Prefab_Player1.Name);

     

        // Height 6, for example, gives a Y scale of about 0.986 on the holder, with X and Z fixed
        // at 30.
        float scale = 0.16438356f * Script_Prefab_Player1.Height;

        Player_GO.transform.localScale = new Vector3(30f, scale, 30f);

        int BoostValue = ObscuredPrefs.GetInt("PermanentBoost" + Script_Prefab_Player1.Name);

        if(ES2.Exists(Script_Prefab_Player1.Name + ".txt?tag=Boosts"))
        {
            Load_All_Boosts = ES2.Load<int>(Script_Prefab_Player1.Name + ".txt?tag=Boosts");
        }
        else
        {
            Load_All_Boosts = 0;
        }
       



        Player1Health.text = (Script_Prefab_Player1.Health + (Script_Prefab_Player1.Health * BoostValue) / 100f + (Script_Prefab_Player1.Health * Load_All_Boosts) / 100f).ToString("0");
        Player1Stamina.text = (Script_Prefab_Player1.Stamina + (Script_Prefab_Player1.Stamina * BoostValue) / 100f + (Script_Prefab_Player1.Stamina * Load_All_Boosts) / 100f).ToString("0");
        Player1Power.text = (Script_Prefab_Player1.Power  + (Script_Prefab_Player1.Power * BoostValue) / 100f + (Script_Prefab_Player1.Power * Load_All_Boosts)/ 100f).ToString("0");
        Player1Defence.text = (Script_Prefab_Player1.Defense + (Script_Prefab_Player1.Defense * BoostValue) / 100f + (Script_Prefab_Player1.Defense * Load_All_Boosts) / 100f).ToString("0");
        Player1Speed.text = (Script_Prefab_Player1.Speed + (Script_Prefab_Player1.Speed * BoostValue) / 100f + (Script_Prefab_Player1.Speed * Load_All_Boosts) / 100f).ToString("0");

        float TotalStrength = Script_Prefab_Player1.Health + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Power + Script_Prefab_Player1.Defense + Script_Prefab_Player1.Speed;

        TotalStrength = TotalStrength + (TotalStrength * BoostValue) / 100f + (TotalStrength * Load_All_Boosts) / 100f;

        Player1TotalStrength.text = TotalStrength.ToString("0");

        Player1Country.text = Script_Prefab_Player1.CountryName;

        // Fighting_Style must run before FightinStyle_String is read, as Weight_Classes must
        // before WeightClassString.
        Script_Prefab_Player1.Fighting_Style();

        Player1Style.text = Script_Prefab_Player1.FightinStyle_String;

        // The two name labels are optional here, while the other widgets are used without a check.
        if (Player1Name)
        {
            Player1Name.text = Script_Prefab_Player1.ShownName;
        }

        if (Player1SurName)
        {
            Player1SurName.text = Script_Prefab_Player1.Surname;
        }

        // The flag sprite is looked up by CountryName under Resources/Flags, and the weight icon
        // by WeightClassString under Resources/Weights.
        Player1FlagImage.sprite = Resources.Load<Sprite>("Flags/" + Script_Prefab_Player1.CountryName);





        Script_Prefab_Player1.Weight_Classes();

        Player1WeightClassImage.sprite = Resources.Load<Sprite>("Weights/" + Script_Prefab_Player1.WeightClassString );

        Script_Prefab_Player1.Fighting_Style();
        Script_Prefab_Player1.Weight_Classes(); 

        if (PreviousPlayer1GO)
        {
            Destroy(PreviousPlayer1GO);

        }

        // Prefab_MeshName picks the model under Resources/PrefabMeshes, and it is spawned at the
        // holder's position and rotation.
        GameObject NewPlayer = Instantiate(Resources.Load("PrefabMeshes/" + Script_Prefab_Player1.Prefab_MeshName, typeof(GameObject)), Player_GO.transform.position, Player_GO.transform.rotation) as GameObject;

        PreviousPlayer1GO = NewPlayer;

        Transform Player1ModelRef = NewPlayer.transform.FindDeepChild("Mesh");

        float Ref = 16.0f / 9.0f;

        float width = (float)Screen.width / (float)Screen.height;

        // Scale follows the screen aspect ratio against 16:9. For example, 1920x1080 gives 30, and
        // 2340x1080 gives 30 / 1.778 x 2.167, about 36.6.
        NewPlayer.transform.localScale = new Vector3(30, 30, 30) / Ref * width;

        // The spawned model must contain a child named Mesh with a SkinnedMeshRenderer.
        ChangeTextures(Player1ModelRef.GetComponent<SkinnedMeshRenderer>(), Script_Prefab_Player1, NewPlayer);




        NewPlayer.GetComponent<Animator>().runtimeAnimatorController =
(RuntimeAnimatorController)Resources.Load("SelectionAnimP1", typeof(RuntimeAnimatorController));
        NewPlayer.GetComponent<Animator>().enabled = true;



        // SetParent keeps world transforms by default, so the scale set above survives parenting;
        // Rebind then makes the holder's Animator bind to the new child.
        NewPlayer.transform.SetParent(Player_GO.transform);

        Player_GO.GetComponent<Animator>().Rebind();

        ObscuredPrefs.SetString("Player1", Script_Prefab_Player1.Name);

    }

    /// <summary>
    /// Steps back one fighter, wrapping from the first to the last. With four fighters, index 0
    /// becomes 3.
    /// </summary>
    public void SwipeLeft()
    {
        Player1Counter = Player1Counter - 1;

        if (Player1Counter < 0)
        {
            Player1Counter = AllAvaibleFighters.Count - 1;

        }


        CreatePlayer1(AllAvaibleFighters[Player1Counter], Player1GO);
    }

    /// <summary>
    /// Steps forward one fighter, wrapping from the last to the first. With four fighters, index 3
    /// becomes 0.
    /// </summary>
    public void SwipeRight()
    {

        Player1Counter = Player1Counter + 1;

        if (Player1Counter > AllAvaibleFighters.Count - 1)
        {
            Player1Counter = 0;

        }

        CreatePlayer1(AllAvaibleFighters[Player1Counter], Player1GO);
    }

}
