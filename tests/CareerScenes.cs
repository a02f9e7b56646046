/*
 * Builds the objects and references that the career, versus, quick-fight, challenge and tournament
 * scenes give their scripts, and writes the saves an owned fighter would have. Each Build method
 * adds the scene's components and stores them in public statics for the tests. It fills their Text
 * and Image fields with WireUI, then sets the other references by hand. BoostsFor has to follow
 * WireUI because it borrows the texts WireUI made. Prefabs and FighterStats come from
 * Resources/Fighters by name, both for Own and for the fields Prefabs fills.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>The objects and references that the career, selection, challenge and tournament scenes give the
/// D-area scripts (built as a scene load builds them), and the save an owned fighter has.</summary>
static class CareerScenes
{
    /// <summary>
    /// The active flag is set at creation, so hidden panels start inactive.
    /// </summary>
    public static GameObject Go(string name, bool active = true)
    {
        var g = new GameObject(name);
        g.SetActive(active);
        return g;
    }

    public static Text T(string name, bool active = true) => Go(name, active).AddComponent<Text>();
    static Image Img(string name) => new GameObject(name).AddComponent<Image>();
    static GameObject Animated(string name) => new GameObject(name).AddComponent<Animator>().gameObject;
    /// <summary>
    /// A stage or challenge button is an Image with a Button and an Animator; Btns names them with
    /// a running index, such as Stage0 to Stage4.
    /// </summary>
    static GameObject Btn(string name) { var g = Img(name).gameObject; g.AddComponent<Button>(); g.AddComponent<Animator>(); return g; }
    static List<GameObject> Btns(string name, int n) => Enumerable.Range(0, n).Select(i => Btn(name + i)).ToList();
    static List<Text> Texts(string name, int n) => Enumerable.Range(0, n).Select(i => T(name + i)).ToList();

    /// <summary>
    /// Resources.Load returns null when nothing exists at Fighters/&lt;name&gt;, so a misspelt name
    /// gives a null prefab or stats object.
    /// </summary>
    public static GameObject Prefab(string name) => Resources.Load<GameObject>("Fighters/" + name);
    public static FighterStats Stats(string name) => Resources.Load<FighterStats>("Fighters/" + name);
    public static float Total(FighterStats f) => f.Health + f.Power + f.Speed + f.Stamina + f.Defense;
    public static string Name(GameObject g) => g.GetComponent<FighterStats>().Name;

    /// <summary>What creating or buying a fighter leaves: it is owned and has its save file (each stat as given).</summary>
    public static void Own(string name, float stat = 100f)
    {
        FighterStats fs = Stats(name);
        // These two calls run before any save, so the weight-class and fighting-style fields
        // written below hold whatever they set on the loaded stats.
        fs.Weight_Classes();
        fs.Fighting_Style();
        string f = name + ".txt?tag=";
        // Each listed name must be a public string field of FighterStats, since GetField returns
        // null for a missing field and the cast fails for another type. Every value goes to
        // <name>.txt under its own tag.
        foreach (string t in "Name ShownName Skin_Name Surname CountryName Prefab_MeshName Shorts_Name Gloves_Name NormalMap_Name SpecularMap_Name Tattoo_Name Hair_Name Beard_Name".Split(' '))
            ES2.Save((string)typeof(FighterStats).GetField(t).GetValue(fs), f + t);
        // All five stats get the same value, 100 unless given.
        foreach (string t in "Health Power Speed Stamina Defense".Split(' '))
            ES2.Save(stat, f + t);
        ES2.Save(fs.Fat, f + "Fat");
        ES2.Save(fs.Muscle, f + "Muscle");
        ES2.Save(fs.IdleFloat, f + "IdleFloat");
        ES2.Save(fs.PantsBool, f + "PantsBool");
        ES2.Save(fs.Height, f + "Height");
        // Enums are saved as ints: the hair colour under ColorEnum, and the fighting style under
        // fightingStyleInt beside its string form.
        ES2.Save((int)fs.haircolor, f + "ColorEnum");
        ES2.Save(fs.WeightClassString, f + "weightclass");
        ES2.Save(fs.FightinStyle_String, f + "fightingStyle");
        ES2.Save((int)fs.fightingStyle, f + "fightingStyleInt");
        // Ownership is recorded as a tag named after the fighter in ALL_MY_FIGHTERS.txt, holding
        // its name.
        ES2.Save(name, "ALL_MY_FIGHTERS.txt?tag=" + name);
    }

    /// <summary>Gives every Text and Image field of the script its own widget, named after the field.</summary>
    static S WireUI<S>(S script) where S : Component
    {
        // GetFields with no arguments returns the public fields, and every Text or Image field
        // gets a new widget whether set or not, unlike AbilitiesScene.Displays, which keeps filled
        // ones. Image lists are left to the caller.
        foreach (var f in typeof(S).GetFields())
            if (f.FieldType == typeof(Text)) f.SetValue(script, T(f.Name));
            else if (f.FieldType == typeof(Image)) f.SetValue(script, Img(f.Name));
        return script;
    }

    /// <summary>The boosts counter that also shows player 1's stats with boosts, over the script's own texts.</summary>
    static GameObject BoostsFor(Component s)
    {
        var b = T("Boosts").gameObject.AddComponent<Boosts>();
        // F reads a Text field of the given name by reflection, so the script must declare
        // Player1Health and the five others and WireUI must already have filled them.
        Text F(string n) => (Text)s.GetType().GetField(n).GetValue(s);
        b.SelectionScript = s.gameObject;
        b.Health_Text = F("Player1Health");
        b.Stamina_Text = F("Player1Stamina");
        b.Power_Text = F("Player1Power");
        b.Defence_Text = F("Player1Defence");
        b.Speed_Text = F("Player1Speed");
        b.TotalStrength_Text = F("Player1TotalStrength");
        return b.gameObject;
    }

    static void Prefabs(Component s, string prefix)
    {
        // The field name doubles as the asset name: a GameObject field called DummyFighter_LW
        // would be filled from Fighters/DummyFighter_LW.
        foreach (var f in s.GetType().GetFields().Where(f => f.FieldType == typeof(GameObject) && f.Name.StartsWith(prefix)))
            f.SetValue(s, Prefab(f.Name));
    }

    // ---- the Career menu scene ----
    public static Career CareerMenu;
    public static CareerStageSwiping Ladder;
    public static FirstTimeCareer Extras;
    public static Unboxing RewardBox;

    /// <summary>Loads the "Career" scene (and builds it again whenever the game reloads it) and runs its Start.</summary>
    public static void LoadCareer()
    {
        // Passing BuildCareer instead of building once lets each reload create fresh objects and
        // repoint the statics at them.
        EngineDriver.LoadScene("Career", BuildCareer);
        EngineDriver.Step();
    }

    static void BuildCareer()
    {
        // Career, CareerStageSwiping and FirstTimeCareer share this one object, along with its
        // AudioSource and PlaySingleAudio.
        var m = new GameObject("CareerManager");
        m.AddComponent<LoadCustomPlayers>();
        var c = CareerMenu = WireUI(m.AddComponent<Career>());
        var l = Ladder = WireUI(m.AddComponent<CareerStageSwiping>());
        var ft = Extras = m.AddComponent<FirstTimeCareer>();
        m.AddComponent<AudioSource>();
        m.AddComponent<PlaySingleAudio>();

        c.Player1GO = Go("Player1");
        c.PortraitPos = Go("PortraitPos");
        c.SelectionPos = Go("SelectionPos");
        c.WeightClassImage_list = new List<Image> { Img("LW"), Img("MW"), Img("HW") };
        c.CareerSelectionGO = Go("CareerSelection", false);
        c.BtnLeftSwipe = Go("BtnLeftSwipe");
        c.BtnRightSwipe = Go("BtnRightSwipe");
        c.Main_CamGO = Go("Main Camera");
        c.Main_CamGO.AddComponent<Camera>();
        c.Canvas_GO = Go("Canvas");
        c.Canvas_GO.AddComponent<Canvas>();
        // Created after WireUI(c), since BoostsFor reads the Player1 texts WireUI just made.
        c.RecalcBoosts = BoostsFor(c);

        // Career_Classes and Color_Code_List both hold three entries; the five stage buttons match
        // the five stars.
        l.Career_Classes = new List<GameObject> { Go("Amateur"), Go("Pro"), Go("Champion") };
        l.Color_Code_List = new List<Color> { Color.white, Color.yellow, Color.red };
        l.ALL_Stage_Btns_LightWeight = Btns("Stage", 5);
        l.Stars_List = Enumerable.Range(0, 5).Select(i => Go("Star" + i)).ToList();
        // Fills the ladder's end-fight and dummy-fighter prefab fields by their names.
        Prefabs(l, "END_Career_Fight_");
        Prefabs(l, "DummyFighter_");
        l.LoadingScreenGO = Go("LoadingScreenGO");
        l.LoadingScreenGO.AddComponent<LoadLevel>().LoadingScreen = Go("LoadingScreen", false);
        l.BoxGO = Btn("Box");                          // closed until a box is due
        l.BoxGO.GetComponent<Button>().enabled = false;
        l.BlockingLayer = Go("BlockingLayer", false);
        l.SwipeLeft_GO = Go("SwipeLeft");
        l.SwipeRight_GO = Go("SwipeRight");

        ft.WelcomeBorderGO = Go("Welcome", false);
        ft.FirstTimeChampion_100_GO = Go("Champion100", false);
        ft.FirstTImeChampion_130_GO = Go("Champion130", false);
        ft.RateBannerGO = Go("RateBanner", false);

        // One reward box is kept both by the ladder and in RewardBox; it shares the career menu's
        // boosts counter, camera and canvas.
        var u = RewardBox = l.unboxing_script = Box(c.RecalcBoosts);
        u.Career_scrpt = c;
        u.Career_Script = l;
        u.Main_CamGO = c.Main_CamGO;
        u.Canvas_GO = c.Canvas_GO;
        u.ShowFighter = Animated("ShowFighter");
        u.MY_Career_Fighter_Portrait = Go("Portrait");
        // The hints panel and the ability-earned border start hidden, and the hints script points
        // back at the ladder.
        var h = u.hintsScript = Go("Hints").AddComponent<Hints_AbillityShow>();
        h.careerScript = l;
        h.HintsGO = Go("HintsPanel", false);
        h.Show_Abillity_earned_Border = Go("AbilityEarned", false);
        h.Coins_Text = T("Coins");
    }

    /// <summary>The reward box (career and daily reward), closed, playing the blank frames of
    /// Resources/BlizzardSequence; it stays open until its Collect button closes it.</summary>
    public static Unboxing Box(GameObject boosts)
    {
        // Inactive until opened; the three reward texts start hidden, while their icons are active
        // animated objects.
        var box = Go("Unboxing", false);
        box.AddComponent<Image>();
        var u = box.AddComponent<Unboxing>();
        u.SequenceFolder = "BlizzardSequence";
        u.Do_Not_Disable_It = true;
        u.Text_1 = T("AbilityReward", false).gameObject;
        u.Text_2 = T("GoldReward", false).gameObject;
        u.Text_3 = T("BoostReward", false).gameObject;
        u.Show_Object1 = Animated("AbilityIcon");
        u.Show_Object2 = Animated("GoldIcon");
        u.Show_Object3 = Animated("BoostIcon");
        u.GlobalBoost = boosts;
        // The gold and ability-point counters get labels of their own, while the boost counter is
        // the one passed in, shared with the screen that built it.
        u.GlobalGold = T("Gold").gameObject.AddComponent<GlobalGoldScript>().gameObject;
        u.GlobalAbillityPoints = T("AbilityPoints").gameObject.AddComponent<GlobalAbillityPoints>().gameObject;
        return u;
    }

    // ---- the versus screen before a career fight ("CareerShow") ----
    public static Load_Career_Fighters Versus;

    public static void BuildVersus()
    {
        var m = new GameObject("Versus");
        // The versus scene gets no LoadCustomPlayers; its counter borrows the Player1 texts WireUI
        // gave it.
        var v = Versus = WireUI(m.AddComponent<Load_Career_Fighters>());
        v.Player1GO = Animated("Player1");
        v.Player2GO = Animated("Player2");
        v.UnlockBorder_Challenge = Img("UnlockBorder").gameObject;
        v.RecalcBoosts = BoostsFor(v);
    }

    // ---- quick-fight selection ("CharacterScene") ----
    public static SelectionScene Selection;

    public static void BuildSelection()
    {
        var m = new GameObject("Selection");
        m.AddComponent<LoadCustomPlayers>();
        var s = Selection = WireUI(m.AddComponent<SelectionScene>());
        s.Player1GO = Animated("Player1");
        s.Player2GO = Animated("Player2");
        s.UnlockBorder_Challenge = Go("UnlockBorder");
        s.RecalcBoosts = BoostsFor(s);
    }

    // ---- challenge / tournament fighter selection and tree ----
    public static ChallengeSelection ChallengePick;
    public static ChallengeScript Tree;

    public static void BuildChallengePick(params string[] tournamentFighters)
    {
        var m = new GameObject("ChallengeSelection");
        var cs = ChallengePick = WireUI(m.AddComponent<ChallengeSelection>());
        cs.Player1GO = Animated("Player1");
        var list = tournamentFighters.Select(Prefab).ToList();
        // One list object is assigned to all four weight-class fields, so a change made through
        // one of them shows in the other three.
        cs.TournamentFighters_LW = cs.TournamentFighters_MW = cs.TournamentFighters_HW = cs.TournamentFighters_Rumble = list;
        m.AddComponent<LoadCustomPlayers>();
    }

    public static void BuildTree(params string[] ladder)
    {
        var m = new GameObject("ChallengeTree");
        var ch = Tree = m.AddComponent<ChallengeScript>();
        // The tree object carries its own LoadLevel with a hidden loading screen and is handed to
        // itself as LoadLevelGO.
        m.AddComponent<LoadLevel>().LoadingScreen = Go("LoadingScreen", false);
        ch.LoadLevelGO = m;
        Prefabs(ch, "DummyFighter_");
        ch.ChallengeImages = new[] { Img("LW"), Img("MW"), Img("HW"), Img("Rumble") };
        ch.Challenge_Btns_List = Btns("Challenge", 7);
        ch.Stars_List = Enumerable.Range(0, 7).Select(i => Img("Star" + i).gameObject).ToList();
        // Seven challenge buttons pair with seven stars, and the tournament name slots halve per
        // round: 8, 4, then 2, named Round1_0 to Round1_7, Round2_0 to Round2_3, and Final0 and
        // Final1.
        ch.Tournament_Stage1_Names = Texts("Round1_", 8);
        ch.Tournament_Stage2_Names = Texts("Round2_", 4);
        ch.Tournament_Stage3_Names = Texts("Final", 2);
        var list = ladder.Select(Prefab).ToList();
        // As in BuildChallengePick, all four ladder fields share one list built from the given
        // prefab names.
        ch.Challange_Fighters_LW = ch.Challange_Fighters_MW = ch.Challange_Fighters_HW = ch.Challange_Fighters_Rumble = list;
    }
}
