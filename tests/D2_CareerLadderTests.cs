/*
 * Checks a lightweight career ladder from its first build to its reward box. Loading the career
 * writes 130 opponent names under the fighter's own save file. Simulated fights advance the saved
 * CareerStage only when fought at that stage, and stage 5 arms a box that pays out through
 * Collect. A save holding only 100 stages is then reloaded, for both weight classes, to check that
 * it grows to 130 and keeps its progress.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static CareerScenes;

/// <summary>D2: the 130-stage career ladder (CareerStageSwiping): built once, fights started and simulated, boxes.</summary>
public class D2_CareerLadderTests : GameTest
{
    const string Save = "My_LW_FighterCareer.txt?tag=";

    /// <summary>
    /// Selects a stage and simulates its fight without playing it; the checks below show that only
    /// the stage equal to the saved CareerStage counts as won.
    /// </summary>
    static void Simulate(int stage)
    {
        ObscuredPrefs.SetInt("My_Selected_Opponent_Career_Stage", stage);
        Ladder.SimulateFight();
    }

    [Fact]
    public void D2_first_career_builds_130_stages_then_fights_advance_it_and_box_stages_pay_rewards()
    {
        Own("My_LW_Fighter");
        Own("My_MW_Fighter");
        LoadCareer();
        Assert.Equal(130, ES2.Load<int>(Save + "Career_Max_Stages"));
        // Every one of the 130 opponents must classify as lightweight, the weight class of this
        // career's fighter.
        for (int i = 0; i < 130; i++)
        {
            FighterStats opponent = Stats(ES2.Load<string>(Save + "Career_Opponent_Stage" + i));
            opponent.Weight_Classes();
            Assert.Equal("Lightweight", opponent.WeightClassString);
        }
        Assert.Equal("END_Career_Fight_LW", ES2.Load<string>(Save + "Career_Opponent_Stage129"));
        Assert.False(ES2.Exists(Save + "Career_Opponent_Stage130"));
        // 130 stages make 26 groups of five, and stage 0 is in group 1.
        Assert.Equal("1/26", Ladder.CareerStage_Text.text);

        Ladder.StartFight(2);
        Assert.Equal(2, ObscuredPrefs.GetInt("Current_Career_Opponent_Int"));
        Assert.Equal("Career", ES2.Load<string>("Current_GameMode.txt?tag=Name"));
        Assert.Equal("CareerShow", EngineDriver.ActiveScene);
        Assert.Equal("Career", PlayerPrefs.GetString("MenuScene"));   // where the fight returns to

        LoadCareer();
        // Stage 1 is ahead of the saved stage 0, so the saved stage stays 0.
        Simulate(1);                                   // not the current stage: nothing won
        Assert.Equal(0, ES2.Load<int>(Save + "CareerStage"));
        // Stages 0 to 4, fought in order, each match the saved stage and bring it to 5, where the
        // box button turns on.
        for (int stage = 0; stage < 5; stage++) Simulate(stage);
        Assert.Equal(5, ES2.Load<int>(Save + "CareerStage"));
        Assert.True(Ladder.BoxGO.GetComponent<Button>().enabled);

        Ladder.PressOnBox();
        Assert.True(EngineDriver.RunUntil(() => RewardBox.Text_3.activeSelf, 5f)); // the box's frames play up to the last reward
        Assert.False(Ladder.BoxGO.GetComponent<Button>().enabled);
        Assert.True(RewardBox.Text_1.activeSelf && RewardBox.Text_2.activeSelf);
        Assert.Equal("100", RewardBox.Text_1.GetComponent<Text>().text);
        Assert.Equal("125", RewardBox.Text_2.GetComponent<Text>().text);
        Assert.Equal("5", RewardBox.Text_3.GetComponent<Text>().text);
        EngineDriver.RunFor(1f);
        Assert.True(RewardBox.gameObject.activeSelf);  // open until its Collect button
        RewardBox.CollectItems();
        Assert.False(RewardBox.gameObject.activeSelf);
        // Each text pays into its own preference: Text_2's 125 to Gold, Text_3's 5 to Boosts,
        // Text_1's 100 to AbillityPoints.
        Assert.Equal(125, ObscuredPrefs.GetInt("Gold"));
        Assert.Equal(5, ObscuredPrefs.GetInt("Boosts"));
        Assert.Equal(100, ObscuredPrefs.GetInt("AbillityPoints"));
        Assert.Equal("125", RewardBox.GlobalGold.GetComponent<Text>().text);

        LoadCareer();                                  // the box stays opened
        Assert.False(Ladder.BoxGO.GetComponent<Button>().enabled);
        NoScriptErrors();

        ES2.Save(100, Save + "Career_Max_Stages");     // as the earlier 100-stage version left it
        LoadCareer();                                  // grows to 130 stages, still at stage 5
        Assert.Equal(130, ES2.Load<int>(Save + "Career_Max_Stages"));
        Assert.Equal("END_Career_Fight_LW", ES2.Load<string>(Save + "Career_Opponent_Stage129"));
        // Stage 5 begins the second group of five, so the counter reads 2/26 once the stages have
        // grown back to 130.
        Assert.Equal("2/26", Ladder.CareerStage_Text.text);
        Assert.True(Ladder.ALL_Stage_Btns_LightWeight[0].GetComponent<Button>().enabled);
        NoScriptErrors();

        // Index 1 switches the career to the owned middleweight fighter, and the Step lets the
        // career scene reload for it.
        CareerMenu.ChangeWeightClass(1);               // a middleweight career, then as the 100-stage version left it
        EngineDriver.Step();
        ES2.Save(100, "My_MW_FighterCareer.txt?tag=Career_Max_Stages");
        LoadCareer();                                  // grows with middleweights and the middleweight final fight
        for (int i = 100; i < 130; i++)
        {
            FighterStats opponent = Stats(ES2.Load<string>("My_MW_FighterCareer.txt?tag=Career_Opponent_Stage" + i));
            opponent.Weight_Classes();
            Assert.Equal("Middleweight", opponent.WeightClassString);
        }
        Assert.Equal("END_Career_Fight_MW", ES2.Load<string>("My_MW_FighterCareer.txt?tag=Career_Opponent_Stage129"));
        NoScriptErrors();
    }
}
