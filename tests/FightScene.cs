/*
 * Builds every GameObject and component the fight's scripts read and sets each cross-reference by
 * hand. Build runs Make and the optional configure callback inside EngineDriver.Build, so all
 * wiring and any test change are in place before an Awake reads them. Make creates the two
 * fighters first, then the logic object with its scripts, then fills each script's fields. Many
 * fields share one object, such as the joystick, attack buttons, win board, ground camera spot and
 * camera script, so a change one script makes to them is seen by all. Hit boxes and per-fighter
 * HealthScript children are made in early steps and read back later by SpawnScript, Controller and
 * Tackle.
 */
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
/// <c>fight.Player2.GetComponent&lt;HealthScript&gt;().LifeText</c>).
/// </summary>
public sealed class FightScene
{
    /// <summary>
    /// Handles a test uses to reach the scene; Make fills every one of them before Build returns.
    /// </summary>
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
        // configure runs after Make inside the same callback, so it sees every field already wired
        // and can still override any of them before the Awakes; a null configure is skipped.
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
        // One frame first, so the scene's scripts have started before the skip is tapped.
        EngineDriver.Step();
        Logic.GetComponent<SkipScript>().SkipIntro();
        // RunUntil's result is not checked here: if the controls are still off after 5 s the
        // method simply returns and the test's own checks see it.
        EngineDriver.RunUntil(() => Touch.enabled, 5f);
    }

    /// <summary>Puts a fighter's animator layers in the states they rest in between clips (attack 2, 3, hit 4, event 5,
    /// block 6), as the controller's clips leave them: the AI attacks and blocks only from these.</summary>
    public static void Stand(GameObject fighter)
    {
        // Each pair below is a state name and its layer index; Animator.Play with a layer puts
        // that layer in the state at once, without a blend.
        var anim = fighter.GetComponent<Animator>();
        (string, int)[] rest = { ("NoAttack", 2), ("New State", 3), ("NoPassiv", 4), ("New State", 5), ("NoBlock", 6) };
        foreach (var (state, layer) in rest) anim.Play(state, layer);
    }

    /// <summary>
    /// Every helper object is made here, parented when a parent is given and made inactive when
    /// asked.
    /// </summary>
    static GameObject Go(string name, GameObject parent = null, bool active = true)
    {
        var g = new GameObject(name);
        if (parent) g.transform.SetParent(parent.transform);
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The object's active flag is set before the component is added, so on a hidden object the
    /// component's Awake waits until a script shows the object.
    /// </summary>
    static T Add<T>(string name, GameObject parent = null, bool active = true) where T : Component =>
        Go(name, parent, active).AddComponent<T>();

    static Image Bar(string name)
    {
        // Every life, energy, body, kick, ground and progress bar is one of these, a UI Image with
        // a 300 by 30 rect.
        var image = Add<Image>(name);
        image.rectTransform.sizeDelta = new Vector2(300f, 30f);
        return image;
    }

    static GameObject Cam(string name, bool active = false)
    {
        // Only the main camera and SubCam are built active; every other camera starts hidden until
        // a script switches it on.
        var c = Go(name, null, active);
        c.AddComponent<Camera>();
        c.AddComponent<Animator>();
        return c;
    }

    // the fighters stand 3 m apart: out of the AI's reach until a test moves them
    static GameObject Fighter(string name, float x, params Type[] scripts)
    {
        // The tag is the name, "Player1" or "Player2"; the extra scripts, the AI's for Player2,
        // are added after the eight components both fighters share.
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
        // The box is hidden under its own fighter and points at the opponent's HealthScript.
        var box = Add<CapsuleCollider>(name, fighter, false).gameObject.AddComponent<HitScript>();
        box.InputScript = fighter.GetComponent<InputScript>();
        box.otherHealthScript = other.GetComponent<HealthScript>();
        // Chosen by name, so only Player2's four boxes are marked as the AI's.
        box.AI_Bool = fighter.name == "Player2";
        return box;
    }

    void Make()
    {
        // The fighters come first because almost every later field points at them or their
        // components.
        Player1 = Fighter("Player1", -1.5f);
        // Only Player2 gets the AI scripts; Player1 is the one Controller drives, as its animator
        // and HealthScript show below.
        Player2 = Fighter("Player2", 1.5f, typeof(AICombat), typeof(AIMovement));
        MainCamera = Cam("Main Camera", true);
        var camScript = MainCamera.AddComponent<CameraScript>();
        camScript.Player1 = Player1;
        camScript.Player2 = Player2;
        camScript.CamPOS = Go("CamPOS");

        // All the fight logic scripts share this one object; WinScript and ReplayScript are added
        // to it at the end.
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
        var announcer = Add<AudioSource>("Announcer").gameObject.AddComponent<Announcer>();
        announcer.WelcomeSound_Clip = new AudioClip { name = "Welcome" };
        var ads = Add<MyBannerAds>("Commercial");
        ads.IngameBool = true;
        var mid = Add<MidPosition>("MidPosition");
        // The joystick, logo, score, attack buttons and win board start hidden, so WinBoard's
        // Awake waits until its board is shown.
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
        // boxes[i] holds fighter i's four boxes in the order left arm, right arm, left lower leg,
        // right lower leg; the opponent is fighters[1 - i], so with i = 0 Player1's boxes point at
        // Player2's HealthScript and with i = 1 the reverse.
        var boxes = fighters.Select((f, i) => new[] { "LeftArm", "RightArm", "LowerLegLeft", "LowerLegRight" }
            .Select(n => HitBox(n, f, fighters[1 - i])).ToArray()).ToArray();
        // Three hidden super punch buttons, each given a Button; both fighters' InputScript and
        // HealthScript and WinScript all share these same three objects.
        var superBtns = Enumerable.Range(1, 3).Select(n => Add<Image>("SuperPunchBtn" + n, null, false).gameObject).ToArray();
        foreach (var btn in superBtns) btn.AddComponent<Button>();
        // Both fighters get the same wiring with the roles swapped: index i is this fighter and 1
        // - i its opponent.
        for (int i = 0; i < 2; i++)
        {
            GameObject f = fighters[i], other = fighters[1 - i];
            // Both InputScripts get Player2's AICombat and the one Controller; AI_Bool is true
            // only for i = 1.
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
            // Three takedown damages, all 0.
            f.GetComponent<Tackle>().TakeDownDamageF = new float[3];

            // Both fighters start at 100 percent life, with a super punch interval of 6 and a
            // regeneration interval of 1.
            var health = f.GetComponent<HealthScript>();
            (health.AIBool, health.lifePercentage, health.SuperPunchIntervall, health.IntervalRegen) = (i == 1, 100f, 6, 1f);
            // Both keys are 1, so the curve gives 1 wherever it is evaluated.
            health.StaminaRegenerationCruve = new AnimationCurve(new Keyframe(0f, 1f), new Keyframe(1f, 1f));
            health.MainCamGO = MainCamera;
            // The cheering object hangs under its fighter and gets its own AudioSource.
            health.CherringSoundGO = Add<PlaySingleAudio>("Cheering", f).gameObject;
            health.CherringSoundGO.AddComponent<AudioSource>();
            (health.LifeBar, health.EnergyBar, health.BodyImage) = (Bar(f.name + "Life"), Bar(f.name + "Energy"), Bar(f.name + "Body"));
            (health.KickBarOtherPlayer, health.GroundBarImage) = (Bar(f.name + "KickBar"), Bar(f.name + "GroundBar"));
            health.HealthBGBorder = Bar(f.name + "HealthBG").rectTransform;
            (health.LifeText, health.EnergyText) = (Add<Text>(f.name + "LifeText"), Add<Text>(f.name + "EnergyText"));
            (health.PlayerAnimator, health.OtherPlayerAnimC) = (anims[i], anims[1 - i]);
            health.Other_Inputscript = other.GetComponent<InputScript>();
            (health.Controller_Script, health.StartScriptS, health.EndingS, health.TimerGO) = (Controller, Start, Ending, timerText.gameObject);
            // Five flags to match the five cut textures, Cut1 to Cut5; both arrays have five
            // entries.
            health.OnceCutBool = new bool[5];
            health.CutsTexture = Enumerable.Range(1, 5).Select(n => new Texture2D(2, 2) { name = "Cut" + n }).ToArray<Texture>();
            (health.SuperPunchBtn1, health.SuperPunchBtn2, health.SuperPunchBtn3) = (superBtns[0], superBtns[1], superBtns[2]);
            (health.WaterDropsAnimC, health.BloodDropsAnimC) = (Add<Animator>("WaterDrops", f, false), Add<Animator>("BloodDrops", f, false));
        }
        // The AI side: its own animator is Player2's, its target's is Player1's.
        var ai = Player2.GetComponent<AICombat>();
        (ai.AI_Animator, ai.Player1Animator) = (anims[1], anims[0]);
        ai.AIMovement = Player2.GetComponent<AIMovement>();
        ai.MidPositionScript = mid;
        ai.AIMovement.AI_AnimC = anims[1];
        ai.AIMovement.OtherPlayer = Player1;

        // the AI, health and the ground game (E4-E6)
        (ai.touchscript, ai.JoyStickGO, ai.playerLookAtScript, ai.CamScript, ai.ControllerPlayer1, ai.MiniGameBorderScript) =
            (Touch, joyStick, Player1.GetComponent<LookAtScript>(), camScript, Controller, miniGame);
        // The AI and the Controller share one clinch position object.
        ai.ClinchStayPos = Controller.ClinchStayPos = Go("ClinchStayPos").transform;
        ai.AIMovement.RingMiddle = mid.transform; // the centre trigger stands in the ring's middle
        (miniGame.GroundButtons, miniGame.MainCamScript) = (Go("GroundButtons"), camScript);
        (miniGame.IntervallGet, miniGame.Interval, miniGame.HardTime) = (10f, 0.1f, 0.5f); // 10 taps fill the bar; it sinks every 0.1 s
        // This one object also serves as every ground and submission camera position below,
        // whether the player is on top or bottom.
        var groundCam = Go("GroundCamPos"); // where the camera looks at the ground game from
        (camScript.GroundCamPos, camScript.GroundCamPos_Cam_POS_Player_ON_Bottom, camScript.ArmBarPos_Cam_POS_Player_ON_Bottom) = (groundCam, groundCam, groundCam);
        (camScript.Guitine_Cam_POS, camScript.Guitine_Cam_POS_Player_ON_Bottom) = (groundCam, groundCam);
        (camScript.Knee_Bar_Cam_POS, camScript.Knee_Bar_Cam_POS_Player_ON_Bottom) = (groundCam, groundCam);

        // Coach makes a coach object with an Animator; Body makes a collider under a fighter with
        // the tag BodyP1 or BodyP2.
        GameObject Coach(int n) => Add<Animator>("Coach" + n).gameObject;
        // the parts SpawnScript hangs on the meshes' bones
        GameObject Body(GameObject f, string tag)
        {
            var b = Add<CapsuleCollider>("BodyCollider", f).gameObject;
            b.tag = tag;
            return b;
        }
        // The water and blood drop objects passed to SpawnScript are the ones the fighter loop
        // created for each HealthScript, so that loop has to run first.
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
        // One hidden glass object is shared by SpawnScript and StartScript.
        Spawn.GlasGO = Start.GlasGO = Go("Glas", null, false);
        (Spawn.Player1Text, Spawn.Player2Text) = (new[] { Add<Text>("Player1Name") }, new[] { Add<Text>("Player2Name") });
        (Spawn.Winboard_FlagPlayer1, Spawn.Winboard_FlagPlayer2) = (Add<Image>("FlagPlayer1"), Add<Image>("FlagPlayer2"));
        Spawn.AI_CornerMinigame = miniGame;
        // Eleven entry fees from 0 to 7500; the win board's gold prices and abilities below also
        // have eleven entries each.
        Spawn.EntyFee_Int.AddRange(new[] { 0, 100, 250, 500, 1000, 1500, 2000, 3000, 4000, 5000, 7500 });
        moves.CornerMiniGame_GO = miniGame.gameObject;

        (Controller.PlayerAnimator, Controller.OtherPlayerAnimC) = (anims[0], anims[1]);
        // Controller drives Player1: its own animator is anims[0], its health h1, and its
        // opponent's animator anims[1].
        Controller.MyHealthScript = h1;
        (Controller.touchscript, Controller.JoyStickGO, Controller.MiniGameBorderScript, Controller.MidPositionScript) = (Touch, joyStick, miniGame, mid);
        Controller.CamScript = Controller.camScript = camScript;
        // Each fighter's four hit box objects, in the same order as in boxes.
        Controller.Player1Collider = boxes[0].Select(b => b.gameObject).ToArray();
        Controller.Player2Collider = boxes[1].Select(b => b.gameObject).ToArray();
        Touch.Controller_Script = Controller;
        string[] moveButtons = { "Forward", "Backward", "Left", "Right" }; // the joystick's: down ZControllerP2, up ZControllerP
        // SendEndInt is the button's index: Forward 0, Backward 1, Left 2, Right 3.
        for (int i = 0; i < moveButtons.Length; i++)
        {
            // The move buttons are children of the joystick, so they show and hide with it.
            var button = Add<SendInput>(moveButtons[i], joyStick);
            button.Controller = Controller;
            button.SendEndInt = i;
        }

        (Start.Player1, Start.Player2, Start.MainCamera) = (Player1, Player2, MainCamera);
        // Both sound fields point at the same Sounds object.
        Start.SoundsGO = Start.SoundGo = sounds.gameObject;
        // StartScript and SkipScript share the same four corner cameras, so when either one
        // switches a camera, the other sees the same object.
        Start.RedCornerStart = skip.CornerRedStartCam = Cam("RedCornerStart");
        Start.BlueCornerStart = skip.CornerBlueStartCam = Cam("BlueCornerStart");
        Start.RedCornerCam = skip.CornerRedCam = Cam("RedCornerCam");
        Start.BlueCornerCam = skip.CornerBlueCam = Cam("BlueCornerCam");
        Start.NextRoundCamGO = Cam("NextRoundCam");
        Start.LogoTransitionGO = skip.LogoTransitionGO = logo;
        // One skip button is shared by StartScript, SkipScript and Arena_Script.
        Start.SkipBtn = skip.BtnGO = arena.SkipBtnGO = skipBtn;
        Start.Ring_Mesh = Add<MeshRenderer>("Ring");
        (Start.Controller_Script, Start.PlayerMId_Script, Start.JoyStickGO) = (Controller, mid, joyStick);
        (Start.OptionsS, Start.JoystickShowS) = (Add<JoyStickShow>("OptionsBtn"), joyStick.AddComponent<JoyStickShow>());
        Start.Commercial_ADMOB_GO = ads.gameObject;
        // StartScript and RoundPoints share the score object; the round and points texts below are
        // its children.
        Start.ScoreGO = Points.ScoreGO = score;
        // Both attack button fields point at one object, which Ending and WinScript also use.
        Start.AttackBtnsGO = Start.AttackBtns = attackBtns;
        Start.BigPlayerBorderGO = Go("BigPlayerBorder");
        (Start.GroundBtns1, Start.GroundBtns2) = (Go("GroundBtns1", null, false), Go("GroundBtns2", null, false));
        (Start.AllGround_PassivGO, Start.BetweenRoundAllGO) = (Go("AllGround_Passiv", null, false), Go("BetweenRound", null, false));
        (Start.MMA_Coach1, Start.MMA_Coach2, Start.MMA_Coach3, Start.MMA_Coach4) = (Coach(1), Coach(2), Coach(3), Coach(4));
        (Start.Player1SittingPos, Start.Player2SittingPos) = (Go("Player1SittingPos"), Go("Player2SittingPos"));
        // A warming-up list of the values 1 to 5.
        Start.WarmingUpList.AddRange(new[] { 1, 2, 3, 4, 5 });
        // The combo bar starts hidden.
        combo.ComboBarGO = Go("ComboBar", null, false);

        (Timer.TimerText, Timer.RoundText) = (timerText, Add<Text>("RoundText"));
        // Three round texts per fighter, Player1Round1 to Player1Round3 and the same for Player2,
        // all under Score.
        Points.Player1RoundTexts = Enumerable.Range(1, 3).Select(r => Add<Text>("Player1Round" + r, score)).ToArray();
        Points.Player2RoundTexts = Enumerable.Range(1, 3).Select(r => Add<Text>("Player2Round" + r, score)).ToArray();
        (Points.Player1PointsText, Points.Player2PointsText) = (Add<Text>("Player1Points", score), Add<Text>("Player2Points", score));
        // RoundPoints reaches the points decision through this field.
        Points.WinningByPoints_S = Decision;
        (Decision.Player1, Decision.Player2, Decision.SoundsGO) = (Player1, Player2, sounds.gameObject);
        (Decision.MiniGameGO, Decision.WinBoardGO, Decision.JoyStickGO) = (miniGame.gameObject, winBoard, joyStick);

        (Ending.Player1GO, Ending.Player2GO, Ending.MainCamGO, Ending.JoyStickGO) = (Player1, Player2, MainCamera, joyStick);
        Ending.UI_BtnsGO = attackBtns;
        // An empty array, not null, so Ending has no extra objects to reset.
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
        // The three venues start hidden; each one's crowds are its children, so destroying a venue
        // also destroys its crowds.
        arena.SmalArenaGO = Go("SmalArena", null, false);
        arena.MediumArenaGO = Go("MediumArena", null, false);
        arena.BigArenaGO = Go("BigArena", null, false);
        (arena.Crowd3D_SmalArena, arena.Crowd2D_SmalArena) = (Go("Crowd3D", arena.SmalArenaGO), Go("Crowd2D", arena.SmalArenaGO));
        (arena.Crowd3D_MediumArena, arena.Crowd2D_MediumArena) = (Go("Crowd3D", arena.MediumArenaGO), Go("Crowd2D", arena.MediumArenaGO));
        (arena.Crowd3D_BigArena, arena.Crowd2D_BigArena) = (Go("Crowd3D", arena.BigArenaGO), Go("Crowd2D", arena.BigArenaGO));
        // The screen and both commercial boards belong to the big arena.
        arena.BigArena_ScreenGO = Add<MeshRenderer>("Screen", arena.BigArenaGO).gameObject;
        arena.CommercialUPGO = Add<MeshRenderer>("CommercialUp", arena.BigArenaGO).gameObject;
        arena.CommercialDownGO = Add<MeshRenderer>("CommercialDown", arena.BigArenaGO).gameObject;
        (arena.Cam_End_Big, arena.Cam_End_Gym, arena.Very_Last_Cam_Medium_ArenaGO) = (Cam("Cam_End_Big"), Cam("Cam_End_Gym"), Cam("VeryLastCamMedium"));
        (arena.SmalArena_CamGO, arena.MediumArena_CamGO, arena.Big_Arena_CamGO) = (Cam("SmalArenaCam"), Cam("MediumArenaCam"), Cam("BigArenaCam"));
        Start.FirstStartCam = skip.StartCam = arena.SmalArena_CamGO; // the scene's; Arena_Script sets the venue's

        // the end (E7-E9): Ending's sounds, cameras and places, the win board, and the older KO replay of WinScript
        Logic.AddComponent<AudioSource>();
        (announcer.KO_Sound_Clip, announcer.TKO_Sound_Clip) = (new AudioClip { name = "KO" }, new AudioClip { name = "TKO" });
        (announcer.Winner_By_Decission, announcer.Winner_By_Submission) = (new AudioClip { name = "Decision" }, new AudioClip { name = "Submission" });
        (Ending.AnnouncerGO, Ending.UnityAdsGO, Ending.WinboardGO, Ending.LogoTransitionGO) = (announcer.gameObject, ads.gameObject, winBoard, logo);
        (Ending.KO_Sound, Ending.KO_Sound2, Ending.EndingThemeSound) = (new AudioClip { name = "KO_Hit" }, new AudioClip { name = "KO_Hit2" }, new AudioClip { name = "EndingTheme" });
        // Ending's ambient sound is the arena's own object, which also gets a PlaySingleAudio.
        Ending.AmbientSoundGO = arena.AmbientSoundGO.gameObject;
        Ending.AmbientSoundGO.AddComponent<PlaySingleAudio>();
        Ending.EndingFlashingUI = Add<Animator>("EndingFlashingUI", null, false).gameObject;
        // The ending's skip button starts hidden.
        Ending.SkipGO = Go("SkipEndingBtn", null, false);
        (Ending.PosWinner, Ending.PosWinner1, Ending.PosLooser) = (Go("PosWinner"), Go("PosWinner1"), Go("PosLooser"));
        Ending.ReplayCamsGOS = Go("ReplayCams");
        (Ending.ReplayCamGO1_SubCam, Ending.ReplayCamGO2_SubCam, Ending.ReplayCamGO3_SubCam) = (Cam("ReplayCam1Sub"), Cam("ReplayCam2Sub"), Cam("ReplayCam3Sub"));
        // The main camera and the six replay cameras each get a disabled ColorCorrectionCurves.
        foreach (var cam in new[] { MainCamera, Ending.ReplayCamGO1, Ending.ReplayCamGO2, Ending.ReplayCamGO3, Ending.ReplayCamGO1_SubCam, Ending.ReplayCamGO2_SubCam, Ending.ReplayCamGO3_SubCam })
            cam.AddComponent<ColorCorrectionCurves>().enabled = false;
        // Only the three main replay cameras get a ReplayCams, also disabled.
        foreach (var cam in new[] { Ending.ReplayCamGO1, Ending.ReplayCamGO2, Ending.ReplayCamGO3 })
            cam.AddComponent<ReplayCams>().enabled = false;
        (Ending.EndingCamArenaView, Ending.VeryLastCamAngle) = (arena.Cam_End_Big, Cam("VeryLastCam")); // the big arena's; Arena_Script sets the others'
        // One hidden object to show for the big celebration and none to hide.
        Ending.BigCelebrationShow = new[] { Go("BigCelebration", null, false) };
        Ending.BigCelebrationHide = new GameObject[0];
        (Ending.BigCelebrationPosition, Ending.BigCelebration_130) = (Go("BigCelebrationPosition"), Go("BigCelebration130", null, false));
        var nextRoundCam = Start.NextRoundCamGO.AddComponent<NextRoundCam>(); // its clip shows the win board
        (nextRoundCam.GameLogicGo, nextRoundCam.WinBoardGO) = (Logic, winBoard);

        var board = winBoard.GetComponent<WinBoard>();
        winBoard.AddComponent<AudioSource>();
        board.CashSound = new AudioClip { name = "Cash" };
        (board.Player1, board.Player2, board.GameLogicGO, board.ControllerGO) = (Player1, Player2, Logic, Logic);
        // Board texts are children of the win board and active unless asked, so they show with the
        // board; VictoryLoose and TotalGold start hidden.
        Text BoardText(string name, bool active = true) => Add<Text>(name, winBoard, active);
        board.VictoryLooseText = BoardText("VictoryLoose", false);
        (board.NamePlayer1, board.NamePlayer2) = (BoardText("NamePlayer1"), BoardText("NamePlayer2"));
        (board.TotalPunchesPlayer1, board.TotalPunchesPlayer2, board.TotalPunchesStartedPlayer1, board.TotalPunchesStartedPlayer2) =
            (BoardText("Punches1"), BoardText("Punches2"), BoardText("PunchesThrown1"), BoardText("PunchesThrown2"));
        (board.PunchPercentagePlayer1, board.PunchPercentagePlayer2) = (BoardText("PunchAccuracy1"), BoardText("PunchAccuracy2"));
        (board.TotalKicksPlayer1, board.TotalKicksPlayer2, board.TotalKicksStartedPlayer1, board.TotalKicksStartedPlayer2) =
            (BoardText("Kicks1"), BoardText("Kicks2"), BoardText("KicksThrown1"), BoardText("KicksThrown2"));
        (board.KicksPercentagePlayer1, board.KicksPercentagePlayer2) = (BoardText("KickAccuracy1"), BoardText("KickAccuracy2"));
        (board.TotalStrikesPlayer1, board.TotalStrikesPlayer2, board.TotalStrikesStartedPlayer1, board.TotalStrikesStartedPlayer2) =
            (BoardText("Strikes1"), BoardText("Strikes2"), BoardText("StrikesThrown1"), BoardText("StrikesThrown2"));
        (board.TotalStrikesPercentagePlayer1, board.TotalStrikesPercentagePlayer2) = (BoardText("StrikeAccuracy1"), BoardText("StrikeAccuracy2"));
        (board.TotalPointsText, board.TotalGoldText, board.GoldText) = (BoardText("TotalSilver"), BoardText("TotalGold", false), BoardText("Gold"));
        (board.SuperiorBoost, board.GoldIcon) = (Go("SuperiorBoost", winBoard, false), Go("GoldIcon", winBoard, false));
        (board.RematchGO, board.QuitGO, board.ChallengeBorderGO) = (Go("Rematch", winBoard, false), Add<LoadLevel>("Quit", winBoard, false).gameObject, Go("ChallengeBorder", winBoard, false));
        (board.Player1Flag, board.Player2Flag) = (Spawn.Winboard_FlagPlayer1, Spawn.Winboard_FlagPlayer2);
        (board.OldImage1, board.OldImage2) = (Add<Image>("OldImage1", winBoard), Add<Image>("OldImage2", winBoard));
        board.MissionBorderGO = Go("MissionBorder", winBoard, false);
        (board.GoldMIssionText, board.BoostMissionText, board.AbilityText) =
            (Add<Text>("MissionGold", board.MissionBorderGO), Add<Text>("MissionBoosts", board.MissionBorderGO), Add<Text>("MissionAbility", board.MissionBorderGO));
        board.Gold_Prices_Int.AddRange(new[] { 50, 200, 500, 1000, 2000, 3000, 4000, 6000, 8000, 10000, 15000 }); // per multiplayer event
        // Eleven ability values, 1 to 10 and then 12.
        board.Abillity_Int.AddRange(new[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 12 });

        // Six hidden ground super buttons: indices 0 to 2 are the active moves and 3 to 5 the
        // passive ones, and both loops below use that split.
        var groundBtns = new[] { "1", "2", "3", "1_Passiv", "2_Passiv", "3_Passiv" }.Select(n => Go("SuperGroundBtn" + n, null, false)).ToArray();
        for (int i = 0; i < 2; i++) // what Tackle.EndGround (called by Ending) uses
        {
            var tackle = fighters[i].GetComponent<Tackle>();
            (tackle.Player1AnimC, tackle.Player2AnimC, tackle.CamScript, tackle.touchscript) = (anims[i], anims[1 - i], camScript, Touch);
            (tackle.JoyStickGO, tackle.ControllerScript) = (joyStick, Controller);
            // The ground bar is the HealthScript's GroundBarImage made in the fighter loop, so
            // that loop has to run first.
            tackle.GroundBarGO = fighters[i].GetComponent<HealthScript>().GroundBarImage.gameObject;
            var health = fighters[i].GetComponent<HealthScript>();
            (health.SuperGroundBtn1, health.SuperGroundBtn2, health.SuperGroundBtn3) = (groundBtns[0], groundBtns[1], groundBtns[2]);
            (health.SuperGroundBtn1_Passiv, health.SuperGroundBtn2_Passiv, health.SuperGroundBtn3_Passiv) = (groundBtns[3], groundBtns[4], groundBtns[5]);
        }

        // Both scripts join the logic object and share the main camera, the replay cameras and the
        // attack and super buttons already built.
        var win = Logic.AddComponent<WinScript>();
        var replay = Logic.AddComponent<ReplayScript>();
        (win.Player1, win.Player2, win.OldCarema, win.SoundGO, win.BigBorderGO) = (Player1, Player2, MainCamera, sounds.gameObject, Start.BigPlayerBorderGO);
        (win.WinCamera1, win.WinCamera2, win.HidePlayerBorder) = (Cam("WinCamera1"), Cam("WinCamera2"), Start.BigPlayerBorderGO);
        (win.ButtonsGO, win.ButtonsGO1, win.ButtonsGO2, win.ButtonsGO3) = (attackBtns, superBtns[0], superBtns[1], superBtns[2]);
        (win.KOBarBorder1, win.KOBarBorder2, win.SuperPunchBorder) = (Go("KOBarBorder1"), Go("KOBarBorder2"), Go("SuperPunchBorder"));
        (replay.MainCamGO, replay.ReplayCamGOs) = (MainCamera, new[] { Ending.ReplayCamGO1, Ending.ReplayCamGO2, Ending.ReplayCamGO3 });

        // the AI, health and the ground game (E4-E6): the rest of what Tackle, HealthScript, Idle_Generator and RandomRage use
        foreach (var btn in groundBtns) btn.AddComponent<Image>(); // the ground super buttons show their move
        var (passivBar, activBar, groundSpot) = (Go("PassivGroundBar"), Go("ActivGroundBar"), Go("GroundSpot")); // the spot takedowns and submissions use
        var subCam = Cam("SubCam", true); // the main camera's image effects, coloured while a fighter is hurt badly
        subCam.AddComponent<ColorCorrectionCurves>().enabled = false;
        for (int i = 0; i < 2; i++)
        {
            // Unlike the swapped animators set earlier, Player1GO and Player2GO are the same for
            // both fighters, while the audio pair puts this fighter's own source first.
            var tackle = fighters[i].GetComponent<Tackle>();
            (tackle.Player1GO, tackle.Player2GO, tackle.CornerMiniGame, tackle.AllButtonsGO) = (Player1, Player2, miniGame.gameObject, attackBtns);
            (tackle.Passiv_Ground_Bar, tackle.Activ_Ground_Bar) = (passivBar, activBar);
            (tackle.EndGroundPosIdleGround, tackle.TackleFinalPos) = (groundSpot.transform, groundSpot.transform);
            (tackle.GroundArmbarPos, tackle.GuitineStartPos, tackle.KneeBar_Start_Pos) = (groundSpot, groundSpot, groundSpot);
            (tackle.SuperBunchBtn1, tackle.SuperBunchBtn2, tackle.SuperBunchBtn3) = (groundBtns[0], groundBtns[1], groundBtns[2]);
            (tackle.SuperPassivBtn1, tackle.SuperPassivBtn2, tackle.SuperPassivBtn3) = (groundBtns[3], groundBtns[4], groundBtns[5]);
            (tackle.Player1AudioSource, tackle.Player2AudioSource) = (fighters[i].GetComponent<AudioSource>(), fighters[1 - i].GetComponent<AudioSource>());
            // The mini-game border, the fighter's AudioSource and the shared SubCam go to each
            // HealthScript.
            var health = fighters[i].GetComponent<HealthScript>();
            (health.MiniGameBarBorderGO, health.ParticleSoundGO, health.SubCamGO) = (miniGame.gameObject, fighters[i].GetComponent<AudioSource>(), subCam);
            // Each fighter gets its own critical-sound object with a PlaySingleAudio.
            health.CriticalSoundGO = Add<AudioSource>("CriticalSound", fighters[i]).gameObject;
            health.CriticalSoundGO.AddComponent<PlaySingleAudio>();
            health.BodyImage.gameObject.AddComponent<Animator>().enabled = false; // the body icon flashes while the fighter is hurt badly
            // Each sprite covers its whole 2 by 2 texture, one elbow and one hammer image per
            // fighter.
            health.Elbow_Images.Add(Sprite.Create(new Texture2D(2, 2) { name = "Elbow" }, new Rect(0f, 0f, 2f, 2f), Vector2.zero));
            health.Hammer_Images.Add(Sprite.Create(new Texture2D(2, 2) { name = "Hammer" }, new Rect(0f, 0f, 2f, 2f), Vector2.zero));
            fighters[i].AddComponent<Idle_Generator>(); // now and then a random idle, when out of reach
            anims[i].SetFloat("Speed", 1f); // the controller's default, until StartScript sets the fighter's own
        }
        foreach (bool red in new[] { false, true }) // each corner's rage: by chance, once a fight
        {
            // Each corner gets its own rage object; AIBool is true for the red one.
            var rage = Add<AudioSource>(red ? "RageRed" : "RageBlue").gameObject.AddComponent<RandomRage>();
            (rage.AIBool, rage.Player1, rage.Player2, rage.MainCamGO, rage.SoundsGO) = (red, Player1, Player2, MainCamera, rage.gameObject);
            (rage.Interval, rage.RandomRangePercentage, rage.RageSound) = (10f, 10f, new AudioClip { name = "Rage" }); // a 10% chance every 10 s
            (rage.RageImgPlayer, rage.RageBGImage) = (Go("RageImage", rage.gameObject, false), Add<Animator>("RageBackground", rage.gameObject, false).gameObject);
        }
    }
}
