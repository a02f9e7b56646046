/*
 * Checks two kinds of boost. One is the versus-screen Boosts counter, which spends from the Boosts
 * pool onto the selected fighter's saved Boosts, capped at 10. The other is the permanent boost
 * bought with a token in the fight club and in the multiplayer lobby. VersusScreen links the
 * counter and Load_Career_Fighters to each other, and the career saves written first give the
 * versus screen an opponent at stage 0. Each test reads back prefs, ES2 saves and the stat labels.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static AbilitiesScene;

/// <summary>C4: boosts spent on the selected fighter (at most 10), and the fight club's permanent +1 %.</summary>
public class C4_BoostsTests : GameTest
{
    // The versus screen before a career fight: Load_Career_Fighters with the boost counter and its button.
    static Boosts VersusScreen()
    {
        Boosts boosts = null;
        EngineDriver.LoadScene("Versus", () =>
        {
            // The counter object carries an AudioSource, a Text showing the pool, and the Boosts
            // script; Displays then fills Power_Text, TotalStrength_Text and its other unset Text
            // and Image fields.
            var counter = Sound("Boosts");
            counter.AddComponent<Text>();
            boosts = Displays(counter.AddComponent<Boosts>());
            boosts.UI_SequenceGO = Sequence("BoostSequence");
            boosts.Boost_Flash_Light_GO = Hidden("Flash");
            // The flash needs an Animator because the first test checks that it entered the
            // ColorFlash state.
            boosts.Boost_Flash_Light_GO.AddComponent<Animator>();
            boosts.UnlockBorder_GO = Hidden("UnlockBorder");
            boosts.InfoBorder = Hidden("MaxBoostsInfo");

            var versus = Displays(NewObject("Versus").AddComponent<Load_Career_Fighters>());
            // The two scripts point at each other: Boosts reaches the versus object through
            // SelectionScript, and the versus screen reaches the counter through RecalcBoosts.
            boosts.SelectionScript = versus.gameObject;
            versus.RecalcBoosts = counter;
            versus.Player1GO = Posed("Player1");
            versus.Player2GO = Posed("Player2");
        });
        EngineDriver.Step();
        return boosts;
    }

    [Fact]
    public void C4_a_boost_is_spent_on_the_selected_fighter_up_to_10()
    {
        FirstRun();
        ES2.Save("DummyFighter_LW", "My_LW_FighterCareer.txt?tag=Career_Opponent_Stage0"); // the career ladder's next opponent
        ES2.Save(0, "My_LW_FighterCareer.txt?tag=CareerStage");
        ObscuredPrefs.SetInt("Boosts", 12);
        var boosts = VersusScreen();
        // Step ran the versus start, and the counter shows the 12 set before loading.
        Assert.Equal("12", boosts.GetComponent<Text>().text);

        boosts.Add_Boost_Points();
        Assert.Equal(1, ES2.Load<int>("My_LW_Fighter.txt?tag=Boosts"));
        Assert.Equal(11, ObscuredPrefs.GetInt("Boosts"));
        Assert.Equal("11", boosts.GetComponent<Text>().text);
        // One boost: pool 12 → 11, fighter Boosts 0 → 1, Power 100 → 101 and total 5 × 101 = 505.
        Assert.Equal("101", boosts.Power_Text.text);
        Assert.Equal("505", boosts.TotalStrength_Text.text);
        Assert.True(boosts.Boost_Flash_Light_GO.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("ColorFlash"));

        for (int i = 0; i < 10; i++) boosts.Add_Boost_Points();
        // Of the ten further taps only nine fit: the fighter's Boosts stop at 10 and the pool at
        // 12 − 10 = 2. The last call is refused and shows InfoBorder, and Power reads 110.
        Assert.Equal(10, ES2.Load<int>("My_LW_Fighter.txt?tag=Boosts"));
        Assert.Equal(2, ObscuredPrefs.GetInt("Boosts"));
        Assert.Equal("110", boosts.Power_Text.text);
        Assert.True(boosts.InfoBorder.activeSelf);
        NoScriptErrors();
    }

    [Fact]
    public void C4_permanent_boost_in_the_fight_club_spends_a_token_for_1_percent()
    {
        FirstRun();
        ObscuredPrefs.SetInt("PermanentBoosts", 1);
        Show_Club_Fighters club = null;
        EngineDriver.LoadScene("FightClub", () =>
        {
            var go = NewObject("FightClub");
            go.AddComponent<LoadCustomPlayers>();
            go.AddComponent<AudioSource>();
            go.AddComponent<PlaySingleAudio>();
            club = Displays(go.AddComponent<Show_Club_Fighters>());
            club.Player1GO = Posed("Player1");
            club.GlobalGoldGO = Label("PermanentBoosts").gameObject;
            club.GlobalGoldGO.AddComponent<GlobalPermanentBoost>();
            club.BeepSoundGO = Sound("Beep");
            club.BoostSequenceGO = Sequence("BoostSequence");
            club.BannerGO = Hidden("BuyPermanentBoosts");
        });
        EngineDriver.Step();
        Assert.Equal("100", club.Player1Power.text);

        club.PermanentBoost();
        Assert.Equal(0, ObscuredPrefs.GetInt("PermanentBoosts"));
        Assert.Equal("0", club.GlobalGoldGO.GetComponent<Text>().text);
        // The count is kept in ObscuredPrefs under PermanentBoost followed by the fighter's name;
        // one token raises it to 1, Power to 101 and the total to 505.
        Assert.Equal(1, ObscuredPrefs.GetInt("PermanentBoostMy_LW_Fighter"));
        Assert.Equal("101", club.Player1Power.text);
        Assert.Equal("505", club.Player1TotalStrength.text);

        club.PermanentBoost(); // no token left: refused, the offer to buy some
        Assert.Equal(1, ObscuredPrefs.GetInt("PermanentBoostMy_LW_Fighter"));
        Assert.True(club.BannerGO.activeSelf);
        Assert.Equal(1, club.BeepSoundGO.GetComponent<AudioSource>().PlayCount);
        NoScriptErrors();
    }

    [Fact]
    public void C4_permanent_boost_for_the_multiplayer_fighter()
    {
        FirstRun();
        ObscuredPrefs.SetInt("PermanentBoosts", 1);
        ShowMultiplayerFighter lobby = null;
        EngineDriver.LoadScene("Multiplayer", () => lobby = AbilitiesScene.AddLobby(NewObject("Lobby")));
        EngineDriver.Step();

        lobby.PermanentBoost();
        // Same flow in the lobby, but the count lands under the multiplayer fighter's name.
        Assert.Equal(0, ObscuredPrefs.GetInt("PermanentBoosts"));
        Assert.Equal(1, ObscuredPrefs.GetInt("PermanentBoostMy_Multiplayer_Fighter"));
        Assert.Equal("101", lobby.Player1Power.text);
        NoScriptErrors();
    }
}
