/*
 * Builds the abilities screen and the multiplayer lobby the way their scenes would, then checks
 * that spending ability points raises a fighter's saved stat. FirstRun creates the new player's
 * saves. Add and AddLobby attach the scripts and give them hidden borders, sound objects and
 * labels, and Displays fills every Text or Image field still unset. Each test writes ES2 saves and
 * ObscuredPrefs before LoadScene, so the scripts read them when Step runs their start. The test
 * then calls a spend method directly and reads back prefs, saves and label text.
 */
using System.Collections.Generic;
using System.Reflection;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Scene wiring shared by the C2–C4 and B6 tests: the abilities screen, the multiplayer lobby, UI pieces.</summary>
internal static class AbilitiesScene
{
    /// <summary>A new player's first start (CreateNewPlayer): the custom fighters' and the multiplayer fighter's saves.</summary>
    internal static void FirstRun()
    {
        // CreateNewPlayer goes on a fresh object and Step lets it run, so the fighter saves exist
        // before a test overwrites any of them. After this, the tests read the LW fighter's Power
        // and Health and the multiplayer fighter's Power as 100.
        EngineDriver.LoadScene("MainMenu", () => new GameObject("NewPlayer").AddComponent<CreateNewPlayer>());
        EngineDriver.Step();
    }

    /// <summary>Adds Abillity_Script (and, outside multiplayer, LoadCustomPlayers) to the logic object.</summary>
    internal static Abillity_Script Add(GameObject logic, bool multiplayer)
    {
        // Only the single-player screen gets LoadCustomPlayers; in multiplayer mode the spend goes
        // to My_Multiplayer_Fighter instead, as the third test shows.
        if (!multiplayer) logic.AddComponent<LoadCustomPlayers>();
        // Displays runs before the assignments below, so it fills only the plain Text and Image
        // fields. The image list and the GameObject references are set by hand because Displays
        // skips anything not typed exactly Text or Image.
        var a = Displays(logic.AddComponent<Abillity_Script>());
        a.MultiplayerBool = multiplayer;
        a.Player1GO = Posed("Player1");
        a.Weight_Clasees_image = new List<Image> { Picture("LW"), Picture("MW"), Picture("HW") };
        a.Global_AbillityPointsGO = Label("AbilityPoints").gameObject;
        // The label's counter component differs by mode, and the tests read its Text as the pool
        // just spent from: 145 multiplayer points in the third test, 29 ability points in the
        // first.
        if (multiplayer) a.Global_AbillityPointsGO.AddComponent<GlobalMultiplayerAttributes>();
        else a.Global_AbillityPointsGO.AddComponent<GlobalAbillityPoints>();
        a.BeepSoundGO = Sound("Beep");
        a.Add_AbillitySound_GO = Sound("AddSound");
        // The borders and the buy offer start inactive, so a test can tell from activeSelf that a
        // tap showed them.
        a.MAX_AbillityPointsBorderGO = Hidden("MaxBorder");
        a.Max_PermanentBorderGO = Hidden("MaxPermanentBorder");
        a.MP_Points_GO = Hidden("BuyMultiplayerPoints");
        return a;
    }

    /// <summary>Adds the multiplayer lobby's ShowMultiplayerFighter to the logic object.</summary>
    internal static ShowMultiplayerFighter AddLobby(GameObject logic)
    {
        logic.AddComponent<AudioSource>();
        logic.AddComponent<PlaySingleAudio>();
        // The lobby's sounds come from the AudioSource and PlaySingleAudio added just above;
        // Displays then fills its unset Text and Image fields.
        var m = Displays(logic.AddComponent<ShowMultiplayerFighter>());
        m.Player1GO = Posed("Player1");
        m.UI_StarPos = Picture("LadderStart").gameObject;
        m.UI_EndPos = Picture("LadderEnd").gameObject;
        m.PromotedGO = Hidden("Promoted");
        m.RelegatedGO = Hidden("Relegated");
        m.Stage_Class_Int = new List<int> { 10, 20 };
        m.ClassesImage = new List<GameObject> { Hidden("Class1"), Hidden("Class2") };
        m.GlobalGoldGO = Label("PermanentBoosts").gameObject;
        m.GlobalGoldGO.AddComponent<GlobalPermanentBoost>();
        m.BeepSoundGO = Sound("Beep");
        m.BannerGO = Hidden("BuyPermanentBoosts");
        m.BoostSequenceGO = Sequence("BoostSequence");
        return m;
    }

    /// <summary>Gives each Text and Image field the script leaves unset its own UI object, as the scene's canvas does.</summary>
    internal static T Displays<T>(T script) where T : Component
    {
        // Only public instance fields are scanned, and a field that already holds an object is
        // kept. Each filled field gets a new, active GameObject named after the field. Generic
        // lists of Image don't match and must be set by the caller.
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
            if ((f.FieldType == typeof(Text) || f.FieldType == typeof(Image)) && f.GetValue(script) == null)
                f.SetValue(script, new GameObject(f.Name).AddComponent(f.FieldType));
        return script;
    }

    internal static Text Label(string name) => new GameObject(name).AddComponent<Text>();
    internal static Image Picture(string name) => new GameObject(name).AddComponent<Image>();
    /// <summary>
    /// Counts how often the object's AudioSource was played; works on objects made by Sound or on a
    /// logic object given its own AudioSource.
    /// </summary>
    internal static int Plays(GameObject go) => go.GetComponent<AudioSource>().PlayCount;

    internal static GameObject Posed(string name)
    {
        var go = new GameObject(name);
        go.AddComponent<Animator>();
        return go;
    }

    internal static GameObject Sound(string name)
    {
        var go = new GameObject(name);
        go.AddComponent<AudioSource>();
        go.AddComponent<PlaySingleAudio>();
        return go;
    }

    internal static GameObject Sequence(string name)
    {
        var go = Hidden(name);
        // The folder follows the object's name: Sequence("BoostSequence") sets SequenceFolder to
        // Sequences/BoostSequence, and the object stays inactive until the script turns it on.
        go.AddComponent<UI_Sequence>().SequenceFolder = "Sequences/" + name;
        return go;
    }

    internal static GameObject Hidden(string name)
    {
        var go = new GameObject(name);
        // New GameObjects start active, so this is what keeps activeSelf false until the code
        // under test shows the object.
        go.SetActive(false);
        return go;
    }
}

/// <summary>C2: ability points are spent on a stat of the chosen fighter up to its cap.</summary>
public class C2_AbilitiesTests : GameTest
{
    [Fact]
    public void C2_a_tap_spends_its_points_on_power_up_to_the_cap()
    {
        AbilitiesScene.FirstRun();
        // Saved before the scene loads, so the script starts from 1990 rather than the 100
        // FirstRun wrote, and only a few taps fit under the cap.
        ES2.Save(1990f, "My_LW_Fighter.txt?tag=Power"); // trained before; the custom fighter's cap is 2000
        ObscuredPrefs.SetInt("AbillityPoints", 30);
        Abillity_Script abilities = null;
        // The builder runs inside LoadScene. The button is spawned after it, holding the script
        // and the stat name it raises, and Step then lets both start.
        EngineDriver.LoadScene("Abilities", () => abilities = AbilitiesScene.Add(NewObject("Abilities"), multiplayer: false));
        var button = Spawn<Send_Training>(b => { b.trainingScript = abilities; b.To_Add_Attribut = "Power"; });
        EngineDriver.Step();
        Assert.Equal("My_LW_Fighter", abilities.Script_Prefab_Player1.Name);
        Assert.Equal("1990.0", abilities.Player1Power.text);

        button.Add_training_P(); // 30 points: 1 a tap, worth 0.91^18 at this level
        // One tap with 30 in the pool leaves 30 − 1 = 29 in prefs and on the label. Power goes
        // from 1990 to about 1990.18, shown with one decimal as 1990.2.
        Assert.Equal(29, ObscuredPrefs.GetInt("AbillityPoints"));
        Assert.Equal("29", abilities.Global_AbillityPointsGO.GetComponent<Text>().text);
        Assert.Equal(1990.18f, ES2.Load<float>("My_LW_Fighter.txt?tag=Power"), 0.01f);
        Assert.Equal("1990.2", abilities.Player1Power.text);
        // Total strength adds the five stats: 1990.18 plus 4 × 100 for the others gives 2390.18,
        // shown without decimals.
        Assert.Equal("2390", abilities.Player1TotalStrength.text);
        Assert.Equal(1, AbilitiesScene.Plays(abilities.Add_AbillitySound_GO));

        ObscuredPrefs.SetInt("AbillityPoints", 1000); // 25 a tap
        button.Add_training_P();
        button.Add_training_P();
        // The spend per tap follows the pool: 1000 points give 25 a tap, so two taps leave 1000 −
        // 50 = 950 and raise Power from about 1990.18 to 1999.34.
        Assert.Equal(950, ObscuredPrefs.GetInt("AbillityPoints"));
        Assert.Equal(1999.34f, ES2.Load<float>("My_LW_Fighter.txt?tag=Power"), 0.01f);
        button.Add_training_P(); // never past the cap
        Assert.Equal(2000f, ES2.Load<float>("My_LW_Fighter.txt?tag=Power"));
        button.Add_training_P(); // at the cap: the max border, nothing spent
        // The third tap still costs 25 (950 → 925) while Power is clipped to exactly 2000. The
        // fourth finds the stat at its cap, shows the max border and leaves 925.
        Assert.Equal(925, ObscuredPrefs.GetInt("AbillityPoints"));
        Assert.True(abilities.MAX_AbillityPointsBorderGO.activeSelf);
        NoScriptErrors();
    }

    [Fact]
    public void C2_without_points_nothing_changes()
    {
        AbilitiesScene.FirstRun();
        Abillity_Script abilities = null;
        EngineDriver.LoadScene("Abilities", () => abilities = AbilitiesScene.Add(NewObject("Abilities"), multiplayer: false));
        EngineDriver.Step();

        // Prefs start empty after FirstRun, so the pool reads 0. The tap only beeps, Health stays
        // at 100, and outside multiplayer the buy-points offer stays hidden.
        abilities.ADD_Abillity_Points_Health();
        Assert.Equal(0, ObscuredPrefs.GetInt("AbillityPoints"));
        Assert.Equal(100f, ES2.Load<float>("My_LW_Fighter.txt?tag=Health"));
        Assert.Equal("100.0", abilities.Player1Health.text);
        Assert.Equal(1, AbilitiesScene.Plays(abilities.BeepSoundGO));
        Assert.False(abilities.MP_Points_GO.activeSelf);
        NoScriptErrors();
    }

    [Fact]
    public void C2_the_multiplayer_fighter_uses_its_own_pool()
    {
        AbilitiesScene.FirstRun();
        ObscuredPrefs.SetInt("AbillityPoints", 30);
        Abillity_Script abilities = null;
        EngineDriver.LoadScene("Multiplayer", () =>
        {
            var lobby = NewObject("Lobby");
            AbilitiesScene.AddLobby(lobby);
            // Both scripts share one Lobby object: AddLobby supplies its AudioSource, and Add in
            // multiplayer mode adds no LoadCustomPlayers.
            abilities = AbilitiesScene.Add(lobby, multiplayer: true);
        });
        EngineDriver.Step();

        abilities.ADD_Abillity_Points_Power(); // no multiplayer points: offer to buy some
        Assert.True(abilities.MP_Points_GO.activeSelf);
        // With MultiplayerAbillityPoints unset, the 30 ordinary points are not used and the
        // multiplayer Power stays at 100.
        Assert.Equal(100f, ES2.Load<float>("My_Multiplayer_Fighter.txt?tag=Power"));

        ObscuredPrefs.SetInt("MultiplayerAbillityPoints", 150); // 5 a tap
        abilities.ADD_Abillity_Points_Power();
        // 150 points give 5 a tap: 150 − 5 = 145 and Power 100 + 5 = 105. The single-player pool
        // (30) and My_LW_Fighter's Power (100) are untouched.
        Assert.Equal(145, ObscuredPrefs.GetInt("MultiplayerAbillityPoints"));
        Assert.Equal("145", abilities.Global_AbillityPointsGO.GetComponent<Text>().text);
        Assert.Equal(105f, ES2.Load<float>("My_Multiplayer_Fighter.txt?tag=Power"));
        Assert.Equal(30, ObscuredPrefs.GetInt("AbillityPoints"));
        Assert.Equal(100f, ES2.Load<float>("My_LW_Fighter.txt?tag=Power"));
        NoScriptErrors();
    }
}
