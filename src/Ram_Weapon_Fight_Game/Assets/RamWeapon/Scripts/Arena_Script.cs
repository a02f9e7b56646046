/*
 * Picks and builds the fight venue in a single pass when the scene loads. Awake reads the saved
 * game mode and, for career, the fighter's stage, then calls one of SmalArena, MediumArena,
 * BigArena or Gym. Each of those keeps its venue's objects, destroys the other venues, starts the
 * venue's ambient clip and hands its cameras and crowds to the StartScript, Ending and SkipScript
 * components. ArenaCams completes each venue by keeping one start camera and destroying the rest.
 * Callers then recolour shared materials (arena texture, screen, laser tint, commercial boards) to
 * pick a colour variant, and the component removes itself at the end of Awake.
 */
using System.Collections.Generic;
using UnityEngine;
using GameFontsForProBuilder;
using UnityEngine.UI;
using taecg.tools;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Holds scene references for every venue variant so the unchosen ones can be destroyed. Every
/// reference that the chosen path touches must be assigned in the Inspector, because nothing here
/// checks for null.
/// </summary>
public class Arena_Script : MonoBehaviour {

    public GameObject SoundGO;
    public GameObject GYM_GO;
    public GameObject SmalArenaGO;
    public GameObject MediumArenaGO;
    public GameObject BigArenaGO;
    /// <summary>
    /// Receives the chosen venue's start camera and crowd roots.
    /// </summary>
    public StartScript start_script;
    public GameObject Crowd3D_BigArena;
    public GameObject Crowd2D_BigArena;
    public GameObject Crowd3D_MediumArena;
    public GameObject Crowd2D_MediumArena;
    public GameObject Crowd3D_SmalArena;
    public GameObject Crowd2D_SmalArena;
    /// <summary>
    /// Shared material whose main texture is swapped among the medium arena colour textures.
    /// Because it is a material asset and not a renderer instance, every renderer using it shows
    /// the change.
    /// </summary>
    public Material Medium_Arena_Material;
    /// <summary>
    /// Shared material whose main texture is swapped among the Arena Red, Arena Blue and Arena
    /// Yellow textures to colour the big arena.
    /// </summary>
    public Material Big_Arena_Blue;
    /// <summary>
    /// Recoloured through its "_TintColor" shader property to match the big arena's colour.
    /// </summary>
    public Material LaserLightMaterial;
    public AudioClip Gym_AmbientClip;
    public AudioClip Smal_Arena_Sound_Clip;
    public AudioClip Medium_Arena_Sound_Clip;
    public AudioClip Big_Arena_Sound_Clip;
    /// <summary>
    /// Single ambient source. Each venue method replaces its clip and restarts it with Play.
    /// </summary>
    public AudioSource AmbientSoundGO;
    public GameObject FogGO;
    public GameObject Fog2GO;
    public GameObject Fog3GO;
    public GameObject BigCelebrationGO;
    /// <summary>
    /// Receives the ending camera choices, the venue flag and, for the small and medium venues, the
    /// crowd roots.
    /// </summary>
    public Ending ending_Script;
    /// <summary>
    /// Receives the chosen start camera.
    /// </summary>
    public SkipScript skip_Script;
    public GameObject Cam_End_Big;
    public GameObject Cam_End_Gym;
    public AudioClip Gym_Cheering;
    public PlaySingleAudio CrowdCheeringEnd;
    public PlaySingleAudio CheeringSoundPlayer1;
    public PlaySingleAudio CheeringSoundPlayer2;
    public GameObject Last_Cam_Big_Arena;
    public GameObject Last_Cam_Gym;
    /// <summary>
    /// Shared floor material. Its ring texture is loaded by venue size in the big, medium and small
    /// methods, while Gym leaves it unchanged.
    /// </summary>
    public Material FlootMaterial;
    /// <summary>
    /// Both boards get the same commercial material, red, blue or yellow, to match the arena
    /// colour.
    /// </summary>
    public GameObject CommercialUPGO;
    public GameObject CommercialDownGO;

    /// <summary>
    /// Crowd objects recoloured in BigArena. Each entry must carry a MeshRenderer, otherwise
    /// GetComponent returns null and the material assignment throws.
    /// </summary>
    public List<GameObject> Crowd2DBigArena = new List<GameObject>();
    public List<GameObject> Crowd3DBigArena = new List<GameObject>();

    public Material CrowdDark3D;
    public Material CrowdDark2D;

    public Material CrowdRed3D;
    public Material CrowdRed2D;

    public Material YellowCommercial;
    public Material RedCommercial;
    public Material BlueCommercial;

    /// <summary>
    /// Reading .material gives this renderer its own material instance, so the coloured screen
    /// texture changes only this screen.
    /// </summary>
    public GameObject BigArena_ScreenGO;
    public GameObject Very_Last_Cam_Medium_ArenaGO;
    public GameObject Gym_CamGO;
    public GameObject MediumArena_CamGO;
    public GameObject SmalArena_CamGO;
    public GameObject Big_Arena_CamGO;
    public GameObject AnnouncerGO;
    public Sounds sound_Script;

    /// <summary>
    /// Read only inside BigArena, so a caller must set it before calling BigArena for BigArena to
    /// see the value.
    /// </summary>
    bool RedBool = false;

    /// <summary>
    /// Set only by the Rumble_Challenge branch of Awake, before Challange_Arenas runs. It switches
    /// the medium stages to the green texture and stages 4 and 5 to yellow.
    /// </summary>
    bool Zombie = false;

    /// <summary>
    /// Hidden for multiplayer matches.
    /// </summary>
    public GameObject SkipBtnGO;

    /// <summary>
    /// Removes the three fog objects and the big celebration object. The medium, small and gym
    /// venues call this; the big arena keeps these objects.
    /// </summary>
    void DestroyFog()
    {
        Destroy(FogGO);
        Destroy(Fog2GO);
        Destroy(Fog3GO);
        Destroy(BigCelebrationGO);
    }

    /// <summary>
    /// Keeps the big arena. It loads its ring texture, points the ending view at the big end
    /// camera, destroys the gym end camera and the other three venues, activates the big arena and
    /// starts its clip. Screen, laser and board colours are left to the caller, which applies them
    /// either before or after this call.
    /// </summary>
    void BigArena()
    {
        // Resources.Load finds the texture by path under a Resources folder and returns null if
        // nothing is there.
        FlootMaterial.mainTexture = Resources.Load<Texture>("ArenaTextures/RING BIG");
        ending_Script.EndingCamArenaView = Cam_End_Big;
        Destroy(Cam_End_Gym);
        ending_Script.BigArenaBool = true;
        Destroy(GYM_GO);
        Destroy(SmalArenaGO);
        Destroy(MediumArenaGO);
        BigArenaGO.SetActive(true);
        AmbientSoundGO.clip = Big_Arena_Sound_Clip;
        AmbientSoundGO.Play();
        // Applies the dark crowd materials to every renderer in both big-arena crowd lists.
        if (RedBool == false)
        {
            for (int i = 0; i < Crowd2DBigArena.Count; i++)
            {
                Crowd2DBigArena[i].GetComponent<MeshRenderer>().material = CrowdDark2D;
            }

            for (int i = 0; i < Crowd3DBigArena.Count; i++)
            {
                Crowd3DBigArena[i].GetComponent<MeshRenderer>().material = CrowdDark3D;
            }
        }
        else
        {
            for (int i = 0; i < Crowd2DBigArena.Count; i++)
            {
                Crowd2DBigArena[i].GetComponent<MeshRenderer>().material = CrowdDark2D;
            }

            for (int i = 0; i < Crowd3DBigArena.Count; i++)
            {
                Crowd3DBigArena[i].GetComponent<MeshRenderer>().material = CrowdDark3D;
            }
        }
        // Hands the big arena's crowd roots to StartScript. Unlike the medium and small venues,
        // the Ending component's crowd references are not set here.
        start_script.Crowd3D = Crowd3D_BigArena;
        start_script.Crowd2D = Crowd2D_BigArena;

        ArenaCams("Big");
    }

    /// <summary>
    /// Medium venue. The big end camera doubles as the ending view, a medium-specific object
    /// becomes the very last camera angle, and the gym, small and big venues and the fog are all
    /// destroyed.
    /// </summary>
    void MediumArena()
    {
        FlootMaterial.mainTexture = Resources.Load<Texture>("ArenaTextures/RING MEDIUM");
        ending_Script.EndingCamArenaView = Cam_End_Big;
        ending_Script.VeryLastCamAngle = Very_Last_Cam_Medium_ArenaGO;
        ending_Script.MediumArenaBool = true;
        Destroy(GYM_GO); 
        Destroy(SmalArenaGO);
        Destroy(BigArenaGO);
        DestroyFog();
        MediumArenaGO.SetActive(true);
        AmbientSoundGO.clip = Medium_Arena_Sound_Clip;
        AmbientSoundGO.Play();
        start_script.Crowd3D = Crowd3D_MediumArena;
        start_script.Crowd2D = Crowd2D_MediumArena;
        ending_Script.Crowd3D = Crowd3D_MediumArena;
        ending_Script.Crowd2D = Crowd2D_MediumArena;

        ArenaCams("Medium");
    }

    /// <summary>
    /// Small venue. Both ending camera references point at the gym end camera, and the small crowd
    /// roots go to both StartScript and Ending.
    /// </summary>
    void SmalArena()
    {
        FlootMaterial.mainTexture = Resources.Load<Texture>("ArenaTextures/RING SMAL");
        ending_Script.SmalArenaBool = true;
        ending_Script.EndingCamArenaView = Cam_End_Gym;
        ending_Script.VeryLastCamAngle = Cam_End_Gym;
        start_script.Crowd3D = Crowd3D_SmalArena;
        start_script.Crowd2D = Crowd2D_SmalArena;
        ending_Script.Crowd3D = Crowd3D_SmalArena;
        ending_Script.Crowd2D = Crowd2D_SmalArena;
        AmbientSoundGO.clip = Smal_Arena_Sound_Clip;
        AmbientSoundGO.Play();
        Destroy(GYM_GO);
        Destroy(MediumArenaGO);
        Destroy(BigArenaGO);
        DestroyFog();
        SmalArenaGO.SetActive(true);
        ArenaCams("Smal");
    }

    /// <summary>
    /// Gym venue. The floor texture stays unchanged, the announcer is destroyed, and the three
    /// cheering players switch to the gym cheering clip.
    /// </summary>
    void Gym()
    {
        ending_Script.GymBool = true;
        ending_Script.EndingCamArenaView = Cam_End_Gym;
        ending_Script.VeryLastCamAngle = Cam_End_Gym;
        DestroyFog();
        Destroy(SmalArenaGO);
        Destroy(MediumArenaGO);
        Destroy(BigArenaGO);
        AmbientSoundGO.clip = Gym_AmbientClip;
        AmbientSoundGO.Play();
        GYM_GO.SetActive(true);
        Destroy(AnnouncerGO);
        CrowdCheeringEnd.SoundFile = Gym_Cheering;
        CheeringSoundPlayer1.SoundFile = Gym_Cheering;
        CheeringSoundPlayer2.SoundFile = Gym_Cheering;
        ArenaCams("Gym");
    }

    /// <summary>
    /// Activates the start camera for the named venue, hands it to StartScript and SkipScript, and
    /// destroys the other three start cameras. The match is exact and case sensitive, so a string
    /// other than "Big", "Medium", "Smal" or "Gym" changes nothing.
    /// </summary>
    void ArenaCams(string ArenaString)
    {
        if (ArenaString == "Big")
        {
            Big_Arena_CamGO.SetActive(true);
            start_script.FirstStartCam = Big_Arena_CamGO;
            skip_Script.StartCam = Big_Arena_CamGO;
            Destroy(Gym_CamGO);
            Destroy(SmalArena_CamGO);
            Destroy(MediumArena_CamGO);
        }

        if (ArenaString == "Medium")
        {
            MediumArena_CamGO.SetActive(true);
            start_script.FirstStartCam = MediumArena_CamGO;
            skip_Script.StartCam = MediumArena_CamGO;
            Destroy(Gym_CamGO);
            Destroy(SmalArena_CamGO);
            Destroy(Big_Arena_CamGO);
        }

        if (ArenaString == "Smal")
        {
            SmalArena_CamGO.SetActive(true);
            start_script.FirstStartCam = SmalArena_CamGO;
            skip_Script.StartCam = SmalArena_CamGO;
            Destroy(Gym_CamGO);
            Destroy(Big_Arena_CamGO);
            Destroy(MediumArena_CamGO);
            // The small venue also drops the big arena's last camera.
            Destroy(Last_Cam_Big_Arena);
        }

        if (ArenaString == "Gym")
        {
            Gym_CamGO.SetActive(true);
            start_script.FirstStartCam = Gym_CamGO;
            skip_Script.StartCam = Gym_CamGO;
            Destroy(SmalArena_CamGO);
            Destroy(MediumArena_CamGO);
            Destroy(Big_Arena_CamGO);
            // The gym path also clears the starting and new-round sounds on the Sounds component.
            sound_Script.StartingSound = null;
            sound_Script.NewRoundSound = null;
            Destroy(Last_Cam_Big_Arena);
        }
    }

    /// <summary>
    /// Picks one of three big-arena colours from an integer in 0..999, since the int overload of
    /// Random.Range excludes the upper bound. Values 0..332 give red, 333..665 blue and 666..999
    /// yellow, so each colour comes up about a third of the time and yellow holds 334 of the 1000
    /// values. For example, num 500 skips the first block, builds the arena, then applies blue.
    /// </summary>
    public void RandomBigArena()
    {
        int num = Random.Range(0, (100 * 10));
        if (num < 333)
        {
            Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Red");
            BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Red");
            // Set before BigArena so the flag is already true when BigArena reads it.
            RedBool = true;
            CommercialUPGO.GetComponent<MeshRenderer>().material = RedCommercial;
            CommercialDownGO.GetComponent<MeshRenderer>().material = RedCommercial;

            LaserLightMaterial.SetColor("_TintColor", Color.red);
        }
        // Runs between the red block and the other two, so blue and yellow are applied after the
        // arena is already active.
        BigArena();
        if (num >= 333 && num < 666)
        {
            Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Blue");
            BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Blue");
            LaserLightMaterial.SetColor("_TintColor", Color.blue);
            CommercialUPGO.GetComponent<MeshRenderer>().material = BlueCommercial;
            CommercialDownGO.GetComponent<MeshRenderer>().material = BlueCommercial;
        }
        if (num >= 666)
        {
            Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Yellow");
            BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Yellow");
            LaserLightMaterial.SetColor("_TintColor", Color.yellow);
            CommercialUPGO.GetComponent<MeshRenderer>().material = YellowCommercial;
            CommercialDownGO.GetComponent<MeshRenderer>().material = YellowCommercial;
        }
    }

    /// <summary>
    /// Runs once when the object loads. It reads the game mode saved by ES2 under
    /// Current_GameMode.txt and dispatches to that mode's venue setup. A mode string that matches
    /// none of the checks builds no venue, and the component still destroys itself at the end.
    /// </summary>
    private void Awake()
    {
        string GameMode = ES2.Load<string>("Current_GameMode.txt?tag=Name");
        if (GameMode == "Career")
        {
            string CurrentFighter = ObscuredPrefs.GetString("Current_Career_Fighter");
            int CareerStage = ES2.Load<int>(CurrentFighter + "Career.txt?tag=CareerStage");
            CareerStage += 1;
            // Stages 0..10 use the small arena whatever the remainder. A stage below 0 (a stored
            // value below -1) matches no band, so no venue is built.
            if(CareerStage >= 0 && CareerStage <= 10)
            {
                if (CareerStage % 5 == 0 && CareerStage != 0)
                {
                    SmalArena();
                }
                else
                {
                    SmalArena();
                }
            }

            // In stages 11..30 only the multiples of 5 (15, 20, 25, 30) move to the medium arena,
            // each with its own texture. The rest stay in the small arena.
            if (CareerStage > 10 && CareerStage <= 30)
            {
                if (CareerStage % 5 == 0 && CareerStage != 0)
                {
                    MediumArena();
                    if (CareerStage == 15)
                    {
                        Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Blue");
                    }
                    if (CareerStage == 20)
                    {
                        Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Red");
                    }
                    if (CareerStage == 25)
                    {
                        Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Blue");
                    }
                    if (CareerStage == 30)
                    {
                        Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Green");
                    }
                }
                else
                {
                    SmalArena();
                }
            }

            // Stages 31..50 are all medium. Multiples of 5 set their texture in the first block
            // (35 red; 40, 45 and 50 green). Other stages take blue for 31..39 and red for 41..49.
            if(CareerStage > 30 && CareerStage <= 50)
            {
                MediumArena();
                if (CareerStage % 5 == 0)
                {
                    if(CareerStage == 35)
                    {
                        Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Red");
                    }
                    if(CareerStage == 40)
                    {
                        Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Green");
                    }
                    if(CareerStage == 45)
                    {
                        Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Green");
                    }
                    if(CareerStage == 50)
                    {
                        Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Green");
                    }
                }
                else
                {
                    if(CareerStage > 30 && CareerStage < 40)
                    {
                        Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Blue");
                    }
                    if (CareerStage > 40 && CareerStage < 50)
                    {
                        Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Red");
                    }
                }
            }

            // In stages 51..60, stages 55 and 60 are big-arena fights, red and blue respectively,
            // with colours applied before BigArena. The other stages in this band use the medium
            // arena with the green texture.
            if(CareerStage > 50 && CareerStage <= 60)
            {
                if (CareerStage % 5 == 0)
                {
                    if (CareerStage == 55)
                    {
                        Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Red");
                        RedBool = true;
                        BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Red");
                        LaserLightMaterial.SetColor("_TintColor", Color.red);
                        CommercialUPGO.GetComponent<MeshRenderer>().material = RedCommercial;
                        CommercialDownGO.GetComponent<MeshRenderer>().material = RedCommercial;
                    }
                    if (CareerStage == 60)
                    {
                        Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Blue");
                        BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Blue");
                        LaserLightMaterial.SetColor("_TintColor", Color.blue);
                        CommercialUPGO.GetComponent<MeshRenderer>().material = BlueCommercial;
                        CommercialDownGO.GetComponent<MeshRenderer>().material = BlueCommercial;
                    }
                    BigArena();
                }
                else
                {
                    MediumArena();
                    Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Green");
                    // MediumArena has already assigned and started this clip. This line gives the
                    // same clip to the AudioSource found on that object.
                    AmbientSoundGO.GetComponent<AudioSource>().clip = Medium_Arena_Sound_Clip;
                }

            }

            // Stages 61..70 are all big arena: multiples of 5 are red, the others blue. The red
            // block sets neither the laser tint nor RedBool, so the laser keeps whatever tint the
            // material already holds.
            if(CareerStage > 60 && CareerStage <= 70)
            {
                if (CareerStage % 5 == 0)
                {
                    Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Red");
                    BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Red");
                    CommercialUPGO.GetComponent<MeshRenderer>().material = RedCommercial;
                    CommercialDownGO.GetComponent<MeshRenderer>().material = RedCommercial;
                }
                else
                {
                    Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Blue");
                    BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Blue");
                    LaserLightMaterial.SetColor("_TintColor", Color.blue);
                    CommercialUPGO.GetComponent<MeshRenderer>().material = BlueCommercial;
                    CommercialDownGO.GetComponent<MeshRenderer>().material = BlueCommercial;
                }
                BigArena();

            }

            // In stages 71..90, multiples of 5 are yellow. The other stages are red, with RedBool
            // set before BigArena reads it.
            if(CareerStage > 70 && CareerStage <= 90)
            {
                if (CareerStage % 5 == 0)
                {
                    Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Yellow");
                    BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Yellow");
                    LaserLightMaterial.SetColor("_TintColor", Color.yellow);
                    CommercialUPGO.GetComponent<MeshRenderer>().material = YellowCommercial;
                    CommercialDownGO.GetComponent<MeshRenderer>().material = YellowCommercial;
                }
                else
                {
                    Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Red");
                    BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Red");
                    LaserLightMaterial.SetColor("_TintColor", Color.red);
                    CommercialUPGO.GetComponent<MeshRenderer>().material = RedCommercial;
                    CommercialDownGO.GetComponent<MeshRenderer>().material = RedCommercial;
                    RedBool = true;
                }
                BigArena();

            }

            // In stages 91..100, BigArena runs first. Multiples of 5 then get yellow, and the
            // other stages get a random colour.
            if(CareerStage > 90 && CareerStage <= 100)
            {
                BigArena();
                if (CareerStage % 5 == 0)
                {
                    Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Yellow");
                    BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Yellow");
                    LaserLightMaterial.SetColor("_TintColor", Color.yellow);
                    CommercialUPGO.GetComponent<MeshRenderer>().material = YellowCommercial;
                    CommercialDownGO.GetComponent<MeshRenderer>().material = YellowCommercial;
                }
                else
                {
                    // int Random.Range(0, 4) returns 0..3, so 0 or 1 gives blue and 2 or 3 gives
                    // red, an even split. Here RedBool is set after BigArena has already run.
                    int rand = Random.Range(0, 4);
                    if (rand == 0 || rand == 1)
                    {
                        BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Blue");
                        Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Blue");
                        LaserLightMaterial.SetColor("_TintColor", Color.blue);
                        CommercialUPGO.GetComponent<MeshRenderer>().material = BlueCommercial;
                        CommercialDownGO.GetComponent<MeshRenderer>().material = BlueCommercial;
                    }
                    if (rand == 2 || rand == 3 || rand == 4)
                    {
                        Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Red");
                        RedBool = true;
                        LaserLightMaterial.SetColor("_TintColor", Color.red);
                        BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Red");
                        CommercialUPGO.GetComponent<MeshRenderer>().material = RedCommercial;
                        CommercialDownGO.GetComponent<MeshRenderer>().material = RedCommercial;
                    }
                }
            }

            // Every stage above 100 uses the yellow big arena.
            if (CareerStage > 100)
            {
                BigArena();
                BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Yellow");
                Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Yellow");
                LaserLightMaterial.SetColor("_TintColor", Color.yellow);
                CommercialUPGO.GetComponent<MeshRenderer>().material = YellowCommercial;
                CommercialDownGO.GetComponent<MeshRenderer>().material = YellowCommercial;
            }
        }

        // Quick fights draw a random big-arena colour.
        if(GameMode == "QuickFight")
        {
            RandomBigArena();
        }

        if(GameMode == "Multiplayer")
        {
            Multiplayer();
        }

        // The three weight-class challenges share one stage table.
        if(GameMode == "LW_Challenge")
        {
            Challange_Arenas();
        }

        if (GameMode == "MW_Challenge")
        {
            Challange_Arenas();
        }

        if (GameMode == "HW_Challenge")
        {
            Challange_Arenas();
        }

        // The rumble challenge uses the same table but sets Zombie first, so the stage colours
        // switch.
        if (GameMode == "Rumble_Challenge")
        {
            Zombie = true;
            Challange_Arenas();
        }

        // All four tournament modes share Tournament_Arenas.
        if (GameMode == "LW_Tournament")
        {
            Tournament_Arenas();
        }

        if (GameMode == "MW_Tournament")
        {
            Tournament_Arenas();
        }

        if (GameMode == "HW_Tournament")
        {
            Tournament_Arenas();
        }

        if (GameMode == "Rumble_Tournament")
        {
            Tournament_Arenas();
        }

        // Removes this component once setup is done. Unity destroys it later in the frame, and the
        // venue changes made above stay in the scene.
        Destroy(this.GetComponent<Arena_Script>());
    }

    /// <summary>
    /// Chooses the venue from a multiplayer event index read from ObscuredPrefs, after hiding the
    /// skip button. Below 2 (negatives included) gives small; 2..4 give medium in red, blue and
    /// green; 5 gives blue big; 6 red big; 7 or above yellow big.
    /// </summary>
    void Multiplayer()
    {
        SkipBtnGO.SetActive(false);
        int num = ObscuredPrefs.GetInt("MultiplayerEvent");
        if(num < 2)
        {
            SmalArena();
        }
        if(num == 2)
        {
            MediumArena();
            Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Red");
        }
        if(num == 3)
        {
            MediumArena();
            Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Blue");
        }
        if(num == 4)
        {
            MediumArena();
            Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Green");
        }
        if(num == 5)
        {
            BigArena();
            BigArena();
            Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Blue");
            BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Blue");
            LaserLightMaterial.SetColor("_TintColor", Color.blue);
            CommercialUPGO.GetComponent<MeshRenderer>().material = BlueCommercial;
            CommercialDownGO.GetComponent<MeshRenderer>().material = BlueCommercial;
        }
        if(num == 6)
        {
            BigArena();
            Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Red");
            // Here RedBool is set after BigArena has already read it.
            RedBool = true;
            BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Red");
            LaserLightMaterial.SetColor("_TintColor", Color.red);
            CommercialUPGO.GetComponent<MeshRenderer>().material = RedCommercial;
            CommercialDownGO.GetComponent<MeshRenderer>().material = RedCommercial;
        }
        if(num == 7)
        {
            BigArena();
            Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Yellow");
            BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Yellow");
            LaserLightMaterial.SetColor("_TintColor", Color.yellow);
            CommercialUPGO.GetComponent<MeshRenderer>().material = YellowCommercial;
            CommercialDownGO.GetComponent<MeshRenderer>().material = YellowCommercial;
        }
        // Any index above 7 reuses the event 7 look.
        if(num >= 8)
        {
            BigArena();
            Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Yellow");
            BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Yellow");
            LaserLightMaterial.SetColor("_TintColor", Color.yellow);
            CommercialUPGO.GetComponent<MeshRenderer>().material = YellowCommercial;
            CommercialDownGO.GetComponent<MeshRenderer>().material = YellowCommercial;
        }
    }

    /// <summary>
    /// Chooses the tournament venue from the selected opponent stage: 0 gives small, 1 medium blue,
    /// 2 a random big colour. Any other value builds nothing.
    /// </summary>
    void Tournament_Arenas()
    {
        int num = ObscuredPrefs.GetInt("My_Slected_Opponent_Stage_Tournament");
        if (num == 0)
        {
            SmalArena();
        }
        if (num == 1)
        {
            MediumArena();
            Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Blue");
            // Green replaces blue when Zombie is set.
            if(Zombie == true)
            {
                Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Green");
            }
        }
        if (num == 2)
        {
            RandomBigArena();
        }
    }

    /// <summary>
    /// Chooses the challenge venue from the selected opponent stage read from ObscuredPrefs. 0
    /// gives small; 1..3 give medium in blue, red and green; 4 and 5 give big red; 6 and 7 give big
    /// yellow. With Zombie set, the medium stages turn green and stages 4 and 5 turn yellow. Other
    /// values build nothing.
    /// </summary>
    void Challange_Arenas()
    {
        int num = ObscuredPrefs.GetInt("My_Slected_Opponent_Stage");
        if (num == 0)
        {
            SmalArena();
        }
        if (num == 1)
        {
            MediumArena();
            Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Blue");
            if(Zombie == true)
            {
                Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Green");
            }
        }
        if(num == 2)
        {
            MediumArena();
            Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Red");
            if(Zombie == true)
            {
                Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Green");
            }
        }
        if(num == 3)
        {
            MediumArena();
            Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Green");
            if(Zombie == true)
            {
                Medium_Arena_Material.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Medium Green");
            }
        }
        if(num == 4)
        {
            BigArena();
            // The red choice sets RedBool only after BigArena has already read it.
            if (Zombie == false)
            {
                Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Red");
                RedBool = true;
                BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Red");
                LaserLightMaterial.SetColor("_TintColor", Color.red);
                CommercialUPGO.GetComponent<MeshRenderer>().material = RedCommercial;
                CommercialDownGO.GetComponent<MeshRenderer>().material = RedCommercial;
            }
            else
            {
                Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Yellow");
                BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Yellow");
                LaserLightMaterial.SetColor("_TintColor", Color.yellow);
                CommercialUPGO.GetComponent<MeshRenderer>().material = YellowCommercial;
                CommercialDownGO.GetComponent<MeshRenderer>().material = YellowCommercial;
            }
        }
        if(num == 5)
        {
            BigArena();
            if(Zombie == false)
            {
                Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Red");
                RedBool = true;
                LaserLightMaterial.SetColor("_TintColor", Color.red);
                BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Red");
                CommercialUPGO.GetComponent<MeshRenderer>().material = RedCommercial;
                CommercialDownGO.GetComponent<MeshRenderer>().material = RedCommercial;
            }
            else
            {
                Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Yellow");
                BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Yellow");
                LaserLightMaterial.SetColor("_TintColor", Color.yellow);
                CommercialUPGO.GetComponent<MeshRenderer>().material = YellowCommercial;
                CommercialDownGO.GetComponent<MeshRenderer>().material = YellowCommercial;
            }
        }
        // Stages 6 and 7 are yellow whether or not Zombie is set.
        if(num == 6)
        {
            BigArena();
            Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Yellow");
            BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Yellow");
            LaserLightMaterial.SetColor("_TintColor", Color.yellow);
            CommercialUPGO.GetComponent<MeshRenderer>().material = YellowCommercial;
            CommercialDownGO.GetComponent<MeshRenderer>().material = YellowCommercial;

        }
        if(num == 7)
        {
            BigArena();
            Big_Arena_Blue.mainTexture = Resources.Load<Texture>("ArenaTextures/Arena Yellow");
            BigArena_ScreenGO.GetComponent<MeshRenderer>().material.mainTexture = Resources.Load<Texture>("ArenaTextures/Screen Yellow");
            LaserLightMaterial.SetColor("_TintColor", Color.yellow);
            CommercialUPGO.GetComponent<MeshRenderer>().material = YellowCommercial;
            CommercialDownGO.GetComponent<MeshRenderer>().material = YellowCommercial;
        }
    }
}
