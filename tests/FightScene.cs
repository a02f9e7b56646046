using System;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fight scene (MMA_GameScene) as its started scripts use it: the logic object with SpawnScript,
/// Load_Moves, Arena_Script, StartScript, SkipScript, ComboBarsScript, Controller, TouchScript, RoundTimer,
/// RoundPoints, WinningByPoints and Ending; both fighters with their scripts, hit boxes and body parts (as
/// SpawnScript finds them, before it hangs them on the meshes' bones); the cameras, venues and UI the
/// scripts touch. All is wired before any Awake runs (EngineDriver.Build).
///
/// Use: save what the fight reads (ES2 "Current_GameMode.txt?tag=Name", ObscuredPrefs "Player1"/"Player2"
/// naming Resources/Fighters, and what the mode needs) and call <c>FightScene.Build()</c>, or just
/// <c>FightScene.QuickFight()</c>; then step frames, or <c>SkipToTheFight()</c> to play at once.
/// <c>Build(f => ...)</c> changes fields before the Awakes (e.g. <c>f.Spawn.TutorialBool = true</c>).
/// Reach other objects through the scripts' own references (<c>fight.Spawn.BodyCollider_Player2</c>,
/// <c>fight.Player2.GetComponent&lt;HealthScript&gt;().LifeText</c>). A later job adds only what its scripts use.
/// </summary>
public sealed class FightScene
{
    public GameObject Logic, Player1, Player2, MainCamera;
    public SpawnScript Spawn;
    public StartScript Start;
    public Controller Controller;
    public TouchScript Touch;
    public RoundTimer Timer;
    public RoundPoints Points;
    public WinningByPoints Decision;
    public Ending Ending;

    public static FightScene Build(Action<FightScene> configure = null)
    {
        var s = new FightScene();
        EngineDriver.Build(() => { s.Make(); configure?.Invoke(s); });
        return s;
    }

    /// <summary>A quick fight between two Resources/Fighters: saves the mode and the names, then builds.</summary>
    public static FightScene QuickFight(string player1 = "Halk", string player2 = "Reck")
    {
        ObscuredPrefs.SetString("Player1", player1);
        ObscuredPrefs.SetString("Player2", player2);
        ES2.Save("QuickFight", "Current_GameMode.txt?tag=Name");
        return Build();
    }

    /// <summary>Taps the intro's skip button once the scene runs, then runs until the player's controls are on.</summary>
    public void SkipToTheFight()
    {
        EngineDriver.Step();
        Logic.GetComponent<SkipScript>().SkipIntro();
        EngineDriver.RunUntil(() => Touch.enabled, 5f);
    }

    static GameObject Go(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent) g.transform.SetParent(parent.transform);
        g.SetActive(active);
        return g;
    }

    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component =>
        Go(name, parent, active).AddComponent<T>();

    static Image Bar(string name)
    {
        var image = Add<Image>(name);
        image.rectTransform.sizeDelta = new Vector2(300f, 30f);
        return image;
    }

    static GameObject Cam(string name, bool active = false)
    {
        var c = Go(name, null, active);
        c.AddComponent<Camera>();
        c.AddComponent<Animator>();
        return c;
    }

    // the fighters stand 3 m apart: out of the AI's reach until a test moves them
    static GameObject Fighter(string name, float x, params Type[] scripts)
    {
        var f = Go(name);
        f.tag = name;
        f.transform.position = new Vector3(x, 0f, 0f);
        foreach (var t in new[] { typeof(Animator), typeof(Rigidbody), typeof(CapsuleCollider), typeof(AudioSource), typeof(HealthScript),
                     typeof(InputScript), typeof(Tackle), typeof(LookAtScript) }.Concat(scripts))
            f.AddComponent(t);
        return f;
    }

    // a hit box on a fist or foot: SpawnScript hangs it on the mesh, InputScript.AttackFunction arms it
    static HitScript HitBox(string name, GameObject fighter, GameObject other)
    {
        var box = Add<CapsuleCollider>(name, fighter, false).gameObject.AddComponent<HitScript>();
        box.InputScript = fighter.GetComponent<InputScript>();
        box.otherHealthScript = other.GetComponent<HealthScript>();
        box.AI_Bool = fighter.name == "Player2";
        return box;
    }

    void Make()
    {
        Player1 = Fighter("Player1", -1.5f);
        Player2 = Fighter("Player2", 1.5f, typeof(AICombat), typeof(AIMovement));
        MainCamera = Cam("Main Camera", true);
        var camScript = MainCamera.AddComponent<CameraScript>();
        camScript.Player1 = Player1;
        camScript.Player2 = Player2;
        camScript.CamPOS = Go("CamPOS");

        Logic = Go("GameLogic");
        Spawn = Logic.AddComponent<SpawnScript>();
        var moves = Logic.AddComponent<Load_Moves>();
        var arena = Logic.AddComponent<Arena_Script>();
        Start = Logic.AddComponent<StartScript>();
        var skip = Logic.AddComponent<SkipScript>();
        var combo = Logic.AddComponent<ComboBarsScript>();
        Controller = Logic.AddComponent<Controller>();
        Touch = Logic.AddComponent<TouchScript>();
        Timer = Logic.AddComponent<RoundTimer>();
        Points = Logic.AddComponent<RoundPoints>();
        Decision = Logic.AddComponent<WinningByPoints>();
        Ending = Logic.AddComponent<Ending>();
        Controller.enabled = Touch.enabled = Timer.enabled = false; // StartScript.EnableALL turns them on

        var sounds = Add<Sounds>("Sounds");
        sounds.gameObject.AddComponent<AudioSource>();
        sounds.BoxingBellSound = new AudioClip { name = "BoxingBell" };
        sounds.RoundEndsTapping = new AudioClip { name = "RoundEndsTapping" };
        Add<AudioSource>("Announcer").gameObject.AddComponent<Announcer>().WelcomeSound_Clip = new AudioClip { name = "Welcome" };
        var ads = Add<MyBannerAds>("Commercial");
        ads.IngameBool = true;
        var mid = Add<MidPosition>("MidPosition");
        var joyStick = Go("JoyStick", null, false);
        var logo = Add<Animator>("LogoTransition", null, false).gameObject;
        var skipBtn = Go("SkipBtn");
        var score = Go("Score", null, false);
        var timerText = Add<Text>("TimerText");
        var attackBtns = Go("AttackBtns", null, false);
        var winBoard = Add<WinBoard>("WinBoard", null, false).gameObject;
        var miniGame = Add<CornerMiniGame>("CornerMiniGame");
        miniGame.Player_1 = Player1;
        miniGame.Player_2 = Player2;
        miniGame.ProgressBarImg = Bar("MiniGameBar");

        // both fighters, each one's scripts pointing at the other
        GameObject[] fighters = { Player1, Player2 };
        Animator[] anims = { Player1.GetComponent<Animator>(), Player2.GetComponent<Animator>() };
        var boxes = fighters.Select((f, i) => new[] { "LeftArm", "RightArm", "LowerLegLeft", "LowerLegRight" }
            .Select(n => HitBox(n, f, fighters[1 - i])).ToArray()).ToArray();
        var superBtns = Enumerable.Range(1, 3).Select(n => Add<Image>("SuperPunchBtn" + n, null, false).gameObject).ToArray();
        foreach (var btn in superBtns) btn.AddComponent<Button>();
        for (int i = 0; i < 2; i++)
        {
            GameObject f = fighters[i], other = fighters[1 - i];
            var input = f.GetComponent<InputScript>();
            (input.MyLeftHand, input.MyRightHand, input.MyLeftLegLow, input.MyRightLegLow) = (boxes[i][0], boxes[i][1], boxes[i][2], boxes[i][3]);
            (input.PlayerAnimator, input.OtherPlayerAnimC) = (anims[i], anims[1 - i]);
            input.LookAtScript = f.GetComponent<LookAtScript>();
            (input.AI_CombatScript, input.ControllerScript, input.AI_Bool) = (Player2.GetComponent<AICombat>(), Controller, i == 1);
            (input.SuperPunchBtn1, input.SuperPunchBtn2, input.SuperPunchBtn3) = (superBtns[0], superBtns[1], superBtns[2]);

            var look = f.GetComponent<LookAtScript>();
            look.OtherOpponent = other;
            look.PlayerAnimator = anims[i];
            f.GetComponent<Tackle>().AiBool = i == 1;
            f.GetComponent<Tackle>().TakeDownDamageF = new float[3];

            var health = f.GetComponent<HealthScript>();
            (health.AIBool, health.lifePercentage, health.SuperPunchIntervall, health.IntervalRegen) = (i == 1, 100f, 6, 1f);
            health.StaminaRegenerationCruve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 1f));
            health.MainCamGO = MainCamera;
            health.CherringSoundGO = Add<PlaySingleAudio>("Cheering", f).gameObject;
            health.CherringSoundGO.AddComponent<AudioSource>();
            (health.LifeBar, health.EnergyBar, health.BodyImage) = (Bar(f.name + "Life"), Bar(f.name + "Energy"), Bar(f.name + "Body"));
            (health.KickBarOtherPlayer, health.GroundBarImage) = (Bar(f.name + "KickBar"), Bar(f.name + "GroundBar"));
            health.HealthBGBorder = Bar(f.name + "HealthBG").rectTransform;
            (health.LifeText, health.EnergyText) = (Add<Text>(f.name + "LifeText"), Add<Text>(f.name + "EnergyText"));
            (health.PlayerAnimator, health.OtherPlayerAnimC) = (anims[i], anims[1 - i]);
            health.Other_Inputscript = other.GetComponent<InputScript>();
            (health.Controller_Script, health.StartScriptS, health.EndingS, health.TimerGO) = (Controller, Start, Ending, timerText.gameObject);
            health.OnceCutBool = new bool[5];
            health.CutsTexture = Enumerable.Range(1, 5).Select(n => new Texture2D(2, 2) { name = "Cut" + n }).ToArray<Texture>();
            (health.SuperPunchBtn1, health.SuperPunchBtn2, health.SuperPunchBtn3) = (superBtns[0], superBtns[1], superBtns[2]);
            (health.WaterDropsAnimC, health.BloodDropsAnimC) = (Add<Animator>("WaterDrops", f, false), Add<Animator>("BloodDrops", f, false));
        }
        var ai = Player2.GetComponent<AICombat>();
        (ai.AI_Animator, ai.Player1Animator) = (anims[1], anims[0]);
        ai.AIMovement = Player2.GetComponent<AIMovement>();
        ai.MidPositionScript = mid;
        ai.AIMovement.AI_AnimC = anims[1];
        ai.AIMovement.OtherPlayer = Player1;

        GameObject Coach(int n) => Add<Animator>("Coach" + n).gameObject;
        // the parts SpawnScript hangs on the meshes' bones
        GameObject Body(GameObject f, string tag)
        {
            var b = Add<CapsuleCollider>("BodyCollider", f).gameObject;
            b.tag = tag;
            return b;
        }
        HealthScript h1 = Player1.GetComponent<HealthScript>(), h2 = Player2.GetComponent<HealthScript>();
        (Spawn.Player1, Spawn.Player2) = (Player1, Player2);
        (Spawn.LeftArmPlayer1, Spawn.RightArmPlayer1, Spawn.LowerLegLegPlayer1_Left, Spawn.LowerLegLegPlayer1_Right) =
            (boxes[0][0].gameObject, boxes[0][1].gameObject, boxes[0][2].gameObject, boxes[0][3].gameObject);
        (Spawn.LowerLegPassivPlayer1_Left, Spawn.LowerLegPassivPlayer1_Right, Spawn.HeadPlayer1) =
            (Go("LowerLegPassivLeft", Player1), Go("LowerLegPassivRight", Player1), Go("Head", Player1));
        (Spawn.BodyColliderPlayer1, Spawn.WaterDropsPlayer1, Spawn.BloodDropsPlayer1) =
            (Body(Player1, "BodyP1"), h1.WaterDropsAnimC.gameObject, h1.BloodDropsAnimC.gameObject);
        (Spawn.LeftArm_Player2, Spawn.RightArm_Player2, Spawn.LowerLegLeg_Player2_Left, Spawn.LowerLegLeg_Player2_Right) =
            (boxes[1][0].gameObject, boxes[1][1].gameObject, boxes[1][2].gameObject, boxes[1][3].gameObject);
        (Spawn.LowerLegPassiv_Player2_Left, Spawn.LowerLegPassiv_Player2_Right, Spawn.Head_Player2) =
            (Go("LowerLegPassivLeft", Player2), Go("LowerLegPassivRight", Player2), Go("Head", Player2));
        (Spawn.BodyCollider_Player2, Spawn.WaterDrops_Player2, Spawn.BloodDrops_Player2) =
            (Body(Player2, "BodyP2"), h2.WaterDropsAnimC.gameObject, h2.BloodDropsAnimC.gameObject);
        Spawn.GlasGO = Start.GlasGO = Go("Glas", null, false);
        (Spawn.Player1Text, Spawn.Player2Text) = (new[] { Add<Text>("Player1Name") }, new[] { Add<Text>("Player2Name") });
        (Spawn.Winboard_FlagPlayer1, Spawn.Winboard_FlagPlayer2) = (Add<Image>("FlagPlayer1"), Add<Image>("FlagPlayer2"));
        Spawn.AI_CornerMinigame = miniGame;
        Spawn.EntyFee_Int.AddRange(new[] { 0, 100, 250, 500, 1000, 1500, 2000, 3000, 4000, 5000, 7500 });
        moves.CornerMiniGame_GO = miniGame.gameObject;

        (Controller.PlayerAnimator, Controller.OtherPlayerAnimC) = (anims[0], anims[1]);
        Controller.MyHealthScript = h1;
        (Controller.touchscript, Controller.JoyStickGO, Controller.MiniGameBorderScript, Controller.MidPositionScript) = (Touch, joyStick, miniGame, mid);
        Controller.CamScript = Controller.camScript = camScript;
        Controller.Player1Collider = boxes[0].Select(b => b.gameObject).ToArray();
        Controller.Player2Collider = boxes[1].Select(b => b.gameObject).ToArray();
        Touch.Controller_Script = Controller;
        string[] moveButtons = { "Forward", "Backward", "Left", "Right" }; // the joystick's: down ZControllerP2, up ZControllerP
        for (int i = 0; i < moveButtons.Length; i++)
        {
            var button = Add<SendInput>(moveButtons[i], joyStick);
            button.Controller = Controller;
            button.SendEndInt = i;
        }

        (Start.Player1, Start.Player2, Start.MainCamera) = (Player1, Player2, MainCamera);
        Start.SoundsGO = Start.SoundGo = sounds.gameObject;
        Start.RedCornerStart = skip.CornerRedStartCam = Cam("RedCornerStart");
        Start.BlueCornerStart = skip.CornerBlueStartCam = Cam("BlueCornerStart");
        Start.RedCornerCam = skip.CornerRedCam = Cam("RedCornerCam");
        Start.BlueCornerCam = skip.CornerBlueCam = Cam("BlueCornerCam");
        Start.NextRoundCamGO = Cam("NextRoundCam");
        Start.LogoTransitionGO = skip.LogoTransitionGO = logo;
        Start.SkipBtn = skip.BtnGO = arena.SkipBtnGO = skipBtn;
        Start.Ring_Mesh = Add<MeshRenderer>("Ring");
        (Start.Controller_Script, Start.PlayerMId_Script, Start.JoyStickGO) = (Controller, mid, joyStick);
        (Start.OptionsS, Start.JoystickShowS) = (Add<JoyStickShow>("OptionsBtn"), joyStick.AddComponent<JoyStickShow>());
        Start.Commercial_ADMOB_GO = ads.gameObject;
        Start.ScoreGO = Points.ScoreGO = score;
        Start.AttackBtnsGO = Start.AttackBtns = attackBtns;
        Start.BigPlayerBorderGO = Go("BigPlayerBorder");
        (Start.GroundBtns1, Start.GroundBtns2) = (Go("GroundBtns1", null, false), Go("GroundBtns2", null, false));
        (Start.AllGround_PassivGO, Start.BetweenRoundAllGO) = (Go("AllGround_Passiv", null, false), Go("BetweenRound", null, false));
        (Start.MMA_Coach1, Start.MMA_Coach2, Start.MMA_Coach3, Start.MMA_Coach4) = (Coach(1), Coach(2), Coach(3), Coach(4));
        (Start.Player1SittingPos, Start.Player2SittingPos) = (Go("Player1SittingPos"), Go("Player2SittingPos"));
        Start.WarmingUpList.AddRange(new[] { 1, 2, 3, 4, 5 });
        combo.ComboBarGO = Go("ComboBar", null, false);

        (Timer.TimerText, Timer.RoundText) = (timerText, Add<Text>("RoundText"));
        Points.Player1RoundTexts = Enumerable.Range(1, 3).Select(r => Add<Text>("Player1Round" + r, score)).ToArray();
        Points.Player2RoundTexts = Enumerable.Range(1, 3).Select(r => Add<Text>("Player2Round" + r, score)).ToArray();
        (Points.Player1PointsText, Points.Player2PointsText) = (Add<Text>("Player1Points", score), Add<Text>("Player2Points", score));
        Points.WinningByPoints_S = Decision;
        (Decision.Player1, Decision.Player2, Decision.SoundsGO) = (Player1, Player2, sounds.gameObject);
        (Decision.MiniGameGO, Decision.WinBoardGO, Decision.JoyStickGO) = (miniGame.gameObject, winBoard, joyStick);

        (Ending.Player1GO, Ending.Player2GO, Ending.MainCamGO, Ending.JoyStickGO) = (Player1, Player2, MainCamera, joyStick);
        Ending.UI_BtnsGO = attackBtns;
        Ending.ResetGOs = new GameObject[0];
        (Ending.EndingCam1GO, Ending.LastCamGO) = (Cam("EndingCam1"), Cam("LastCam"));
        (Ending.ReplayCamGO1, Ending.ReplayCamGO2, Ending.ReplayCamGO3) = (Cam("ReplayCam1"), Cam("ReplayCam2"), Cam("ReplayCam3"));
        (Ending.WinnerPlaceEndGO, Ending.LooserPlaceEndGO) = (Go("WinnerPlaceEnd"), Go("LooserPlaceEnd"));
        Ending.KO_Sound_Source = Add<AudioSource>("KO_Sound").gameObject;

        // the venues: Arena_Script keeps the one for the mode and destroys the others
        (arena.start_script, arena.ending_Script, arena.skip_Script) = (Start, Ending, skip);
        arena.AmbientSoundGO = Add<AudioSource>("AmbientSound");
        (arena.FlootMaterial, arena.Medium_Arena_Material, arena.Big_Arena_Blue, arena.LaserLightMaterial) =
            (new Material(), new Material(), new Material(), new Material());
        arena.SmalArenaGO = Go("SmalArena", null, false);
        arena.MediumArenaGO = Go("MediumArena", null, false);
        arena.BigArenaGO = Go("BigArena", null, false);
        (arena.Crowd3D_SmalArena, arena.Crowd2D_SmalArena) = (Go("Crowd3D", arena.SmalArenaGO), Go("Crowd2D", arena.SmalArenaGO));
        (arena.Crowd3D_MediumArena, arena.Crowd2D_MediumArena) = (Go("Crowd3D", arena.MediumArenaGO), Go("Crowd2D", arena.MediumArenaGO));
        (arena.Crowd3D_BigArena, arena.Crowd2D_BigArena) = (Go("Crowd3D", arena.BigArenaGO), Go("Crowd2D", arena.BigArenaGO));
        arena.BigArena_ScreenGO = Add<MeshRenderer>("Screen", arena.BigArenaGO).gameObject;
        arena.CommercialUPGO = Add<MeshRenderer>("CommercialUp", arena.BigArenaGO).gameObject;
        arena.CommercialDownGO = Add<MeshRenderer>("CommercialDown", arena.BigArenaGO).gameObject;
        (arena.Cam_End_Big, arena.Cam_End_Gym, arena.Very_Last_Cam_Medium_ArenaGO) = (Cam("Cam_End_Big"), Cam("Cam_End_Gym"), Cam("VeryLastCamMedium"));
        (arena.SmalArena_CamGO, arena.MediumArena_CamGO, arena.Big_Arena_CamGO) = (Cam("SmalArenaCam"), Cam("MediumArenaCam"), Cam("BigArenaCam"));
        Start.FirstStartCam = skip.StartCam = arena.SmalArena_CamGO; // the scene's; Arena_Script sets the venue's
    }
}
