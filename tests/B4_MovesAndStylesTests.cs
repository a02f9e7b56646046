/*
 * Tests the moves screen. BuildMovesScreen puts Moves_Custom and GroundMoves on one object and
 * points both at the same sequence, beep, gold and move texts. Whichever move list is active
 * therefore writes to the fields the assertions read. The tests run the first-run player creation,
 * restart, and build the screen against the saved fighters. They then check the gold prices of
 * move upgrades, the Silver purchase of a style and the weight-class swipes.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>B4: the moves screen upgrades stand-up and ground moves for Gold and sells styles for Silver.</summary>
public class B4_MovesAndStylesTests : GameTest
{
    // The styles in the order the screen's switch numbers them.
    static readonly string[] Styles = { "BOXING", "KICKBOXING", "WRESTLING", "BRAWLING", "BJJ", "KARATE", "SAMBO",
        "JUDO", "TAEKWONDO", "MUAY THAI", "CAPOEIRA", "JEET KUNE DO" };

    /// <summary>
    /// Go creates a named object and adds each listed component type in order.
    /// </summary>
    static GameObject Go(string name, params System.Type[] components)
    {
        var go = NewObject(name);
        foreach (var c in components) go.AddComponent(c);
        return go;
    }

    /// <summary>
    /// Sequence builds an inactive Image with a UI_Sequence. Its activeSelf later shows whether the
    /// screen started the animation.
    /// </summary>
    static GameObject Sequence(string name)
    {
        var go = Go(name, typeof(Image));
        go.AddComponent<UI_Sequence>().SequenceFolder = "Blizzard";
        go.SetActive(false);
        return go;
    }

    /// <summary>
    /// Builds the screen and steps one frame before returning. Both move scripts get all twelve
    /// styles in the order of Styles, and each gets eight move buttons with matching flash
    /// sequences and level texts.
    /// </summary>
    static Moves_Custom BuildMovesScreen()
    {
        Moves_Custom m = null;
        EngineDriver.Build(() =>
        {
            // LoadCustomPlayers sits on the same object as both move scripts.
            var go = Go("Moves", typeof(AudioSource), typeof(PlaySingleAudio), typeof(LoadCustomPlayers));
            m = go.AddComponent<Moves_Custom>();
            var g = go.AddComponent<GroundMoves>();
            m.SequenceGO = g.SequenceGO = Sequence("Blizzard");
            m.BeepSoundGO = g.BeepSoundGO = Go("Beep", typeof(AudioSource), typeof(PlaySingleAudio));
            m.GlobalGold_GO = g.GlobalGold_GO = Go("Gold", typeof(Text), typeof(GlobalGoldScript));
            m.GlobalSilverGo = Go("Silver", typeof(Text), typeof(GlobalExpScript));
            m.ShowUnlockBorderGO = Go("UnlockBorder", typeof(Image));
            m.GOld_Price_GeneralGO = Go("StylePrice");
            m.GoldPriceText = NewText("StylePriceText");
            m.Hired_Sequence = Go("Hired", typeof(Animator));
            m.HiredBtnGO = Go("HireButton");
            m.Bloacked_BorderGO = Go("Blocked");
            m.Player1GO = Go("Player1", typeof(Animator));
            m.Player1Name = NewText("Name"); m.Player1SurName = NewText("Surname");
            m.Player1Country = NewText("Country"); m.Player1Style = NewText("Style");
            m.Player1WeightClassImage = Go("Weight", typeof(Image)).GetComponent<Image>();
            m.Player1FlagImage = Go("Flag", typeof(Image)).GetComponent<Image>();
            m.GroundMovesGO = Go("GroundMoves"); m.StandupMovesGO = Go("StandupMoves");
            m.GroundBtnGO = Go("GroundButton", typeof(Button), typeof(Image));
            m.StandupBtnGO = Go("StandupButton", typeof(Button), typeof(Image));
            m.Fighting_Style_Text = g.Fighting_Style_Text = NewText("StyleName");
            m.UpgradeBtnGO = g.UpgradeBtnGO = Go("Upgrade");
            m.Max_Upgrade_GO = g.Max_Upgrade_GO = Go("MaxUpgrade");
            m.Clinch_Btn_GO = Go("Clinch");
            m.Base_Damage_Text = g.Base_Damage_Text = NewText("Damage");
            m.Move_Name_Text = g.Move_Name_Text = NewText("MoveName");
            m.GoldPrice_Move = g.GoldPrice_Move = NewText("MovePrice");
            m.Swipe_StyleBtnL = Go("StyleLeft"); m.Swipe_StyleBtnR = Go("StyleRight");
            // Three weight-class images are added.
            for (int i = 0; i < 3; i++) m.Weight_Clasees_image.Add(Go("Weight" + i, typeof(Image)).GetComponent<Image>());
            foreach (string style in Styles)
            {
                m.AllStyles.Add(Resources.Load<GameObject>("Styles/" + style));
                g.AllStyles.Add(Resources.Load<GameObject>("Styles/" + style));
                m.ALL_Styles_Images.Add(Resources.Load<Sprite>("StyleSprites/" + style));
            }
            for (int i = 0; i < 8; i++)
            {
                m.All_StandUp_Btns.Add(Go("Standup" + i, typeof(Image)).GetComponent<Image>());
                m.AllBtns_Sequences.Add(Sequence("StandupFlash" + i));
                m.All_Moves_LevelText.Add(NewText("StandupLevel" + i));
                g.All_Ground_Btns.Add(Go("Ground" + i, typeof(Image)).GetComponent<Image>());
                g.AllBtns_Sequences.Add(Sequence("GroundFlash" + i));
                g.All_Moves_LevelText.Add(NewText("GroundLevel" + i));
            }
        });
        EngineDriver.Step();
        return m;
    }

    /// <summary>
    /// ShowStyle swipes right at most Styles.Length times, stopping once the style name matches. If
    /// the name never appears, the assertion fails instead of the loop running forever.
    /// </summary>
    static void ShowStyle(Moves_Custom moves, string style)
    {
        for (int i = 0; i < Styles.Length && moves.Fighting_Style_Text.text != style; i++) moves.SwipeStyleR();
        Assert.Equal(style, moves.Fighting_Style_Text.text);
    }

    /// <summary>
    /// Gold reads the pref again on every access, so the values taken before and after an upgrade
    /// differ.
    /// </summary>
    static int Gold => ObscuredPrefs.GetInt("Gold");

    [Fact]
    public void B4_moves_are_upgraded_for_gold_to_level_10_and_styles_bought_for_silver()
    {
        Spawn<CreateNewPlayer>(); // the first run saves the player's own fighters, the LW one runs the career
        EngineDriver.Step();
        Restart();
        ObscuredPrefs.SetInt("Gold", 1000);
        ObscuredPrefs.SetInt("Silver", 1000);
        var moves = BuildMovesScreen();
        // After the first run, the screen opens on the player's own lightweight fighter.
        Assert.Equal("My_LW_Fighter", moves.Script_Prefab_Player1.Name);
        Assert.True(moves.MY_OwnFighters_Bool);
        // Move levels are saved per fighter: the file name carries the fighter's name and each tag
        // is a move name.
        string file = "ALL_MY_MOVESMy_LW_Fighter.txt?tag=";

        Assert.Equal("BOXING", moves.Fighting_Style_Text.text); // opens on the fighter's own style
        Assert.False(moves.Bloacked_BorderGO.activeSelf);
        var boxing = moves.AllStyles[0].GetComponent<Fighting_Styles>();
        moves.Move_StandUp_Btn_Pressed(0);
        string jab = boxing.Standup_List[0].GetComponent<Moves>().Name;
        Assert.Equal(jab, moves.Move_Name_Text.text);
        // An upgrade from level L costs L*10 Gold. Going from level 1 to 10 costs 10 + 20 + ... +
        // 90 = 450, which leaves 1000 - 450 = 550.
        Assert.Equal("10", moves.GoldPrice_Move.text);
        for (int level = 1; level < 10; level++)
        {
            int gold = Gold;
            moves.UpgradeMove();
            Assert.Equal(gold - level * 10, Gold);
            Assert.Equal(level + 1, ES2.Load<int>(file + jab));
            Assert.Equal((level + 1).ToString(), moves.All_Moves_LevelText[0].text);
        }
        // At level 10 the max marker replaces the upgrade button. The extra upgrade is refused
        // with one beep and no Gold spent.
        Assert.True(moves.Max_Upgrade_GO.activeSelf);
        Assert.False(moves.UpgradeBtnGO.activeSelf);
        moves.UpgradeMove(); // level 10 is the top
        Assert.Equal(1000 - 450, Gold);
        Assert.Equal(10, ES2.Load<int>(file + jab));
        Assert.Equal(1, moves.BeepSoundGO.GetComponent<AudioSource>().PlayCount);

        moves.ActivateGround();
        var ground = moves.GetComponent<GroundMoves>();
        // After ActivateGround, calls on Moves_Custom act on the selected ground move. Its prices
        // traced here are 75 at level 1, 100 at level 2 and 125 at level 3, so two upgrades take
        // 550 - 175 = 375 Gold.
        ground.Move_StandUp_Btn_Pressed(1);
        string groundMove = boxing.Ground_List[1].GetComponent<Moves>().Name;
        Assert.Equal(groundMove, moves.Move_Name_Text.text);
        Assert.Equal("75", moves.GoldPrice_Move.text);
        moves.UpgradeMove();
        moves.UpgradeMove();
        Assert.Equal(550 - 75 - 100, Gold);
        Assert.Equal(3, ES2.Load<int>(file + groundMove));
        Assert.Equal("125", moves.GoldPrice_Move.text);
        moves.ActivateStandup();

        ShowStyle(moves, "KARATE");
        Assert.Equal("BRAWLING", ES2.Load<string>("My_LW_Fighter.txt?tag=fightingStyle")); // the last one owned
        // KARATE sits at index 5 in Styles and in AllStyles.
        var karate = moves.AllStyles[5].GetComponent<Fighting_Styles>();
        // An unowned style shows the blocked border, and the price text shows its SilverPrice.
        Assert.True(moves.Bloacked_BorderGO.activeSelf);
        Assert.Equal(karate.SilverPrice.ToString(), moves.GoldPriceText.text);
        Assert.Equal("1", ground.All_Moves_LevelText[1].text); // its second ground move was never upgraded
        // Buying the style takes SilverPrice off the shown Silver, marks the style Unlocked and
        // clears the border. It also saves a coach entry under the fighter's name and stores the
        // Karate enum value as the fighter's style.
        moves.Buy_New_Style();
        Assert.Equal((1000 - karate.SilverPrice).ToString(), moves.GlobalSilverGo.GetComponent<Text>().text);
        Assert.True(karate.Unlocked);
        Assert.False(moves.Bloacked_BorderGO.activeSelf);
        Assert.True(ES2.Exists("ALL_MY_COACHESMy_LW_Fighter.txt?tag=KARATE"));
        Assert.Equal((int)FighterStats.FightingStyle.Karate, ES2.Load<int>("My_LW_Fighter.txt?tag=fightingStyleInt"));
        NoScriptErrors();

        Restart(); // the screen opens again on the bought style
        moves = BuildMovesScreen();
        Assert.Equal("KARATE", moves.Fighting_Style_Text.text);
        Assert.False(moves.Bloacked_BorderGO.activeSelf);
        NoScriptErrors();
    }

    [Fact]
    public void B4_a_left_swipe_after_switching_to_a_smaller_weight_class_shows_its_fighter()
    {
        Spawn<CreateNewPlayer>(); // the first run saves the player's own fighters, one in each class
        EngineDriver.Step();
        Restart();
        CareerScenes.Own("Tony");
        CareerScenes.Own("Brice"); // bought: three lightweights, one middleweight
        var moves = BuildMovesScreen();
        // Two right swipes select the third lightweight.
        moves.Player1SwipeR();
        moves.Player1SwipeR(); // the third lightweight

        // After switching to class 1, the left swipe must show the only middleweight. No script
        // errors are checked first, so an exception is reported before the name comparison.
        moves.ChangeWeightClass(1);
        moves.Player1SwipeL();
        NoScriptErrors();
        Assert.Equal("My_MW_Fighter", moves.Script_Prefab_Player1.Name);
        Assert.Equal("Middleweight", moves.Player1WeightClassImage.sprite.name);
    }
}
