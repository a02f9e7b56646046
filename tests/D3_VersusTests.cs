/*
 * Checks the versus screen for stage 4 of a lightweight career. Four simulated wins bring the
 * career to stage 4, and CareerShow is registered to build the versus scene. Starting the fight
 * fills both sides and saves the two fighters' names for the fight.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;
using static CareerScenes;

/// <summary>D3: the versus screen before a career fight (Load_Career_Fighters).</summary>
public class D3_VersusTests : GameTest
{
    [Fact]
    public void D3_versus_screen_shows_the_stage_opponent_scaled_for_the_stage()
    {
        Own("My_LW_Fighter");
        LoadCareer();
        for (int stage = 0; stage < 4; stage++)
        {
            ObscuredPrefs.SetInt("My_Selected_Opponent_Career_Stage", stage);
            Ladder.SimulateFight();
        }
        EngineDriver.RegisterScene("CareerShow", BuildVersus);
        Ladder.StartFight(4);
        EngineDriver.Step();

        FighterStats opponent = Stats(ES2.Load<string>("My_LW_FighterCareer.txt?tag=Career_Opponent_Stage4"));
        // Every stat is multiplied by the same factor, so the opponent's total becomes 880.8 and
        // shows rounded as 881; health is checked at that factor.
        float scale = (420 + 96 * (4 * 0.2f + 4 * 1)) / Total(opponent);   // stage 4: 880.8 in all
        Assert.Equal(opponent.ShownName, Versus.Player2Name.text);
        Assert.Equal("881", Versus.Player2TotalStrength.text);
        Assert.Equal((opponent.Health * scale).ToString("0"), Versus.Player2Health.text);
        Assert.Equal("Your", Versus.Player1Name.text);
        Assert.Equal("500", Versus.Player1TotalStrength.text);
        Assert.Equal(opponent.Name, ObscuredPrefs.GetString("Player2"));
        Assert.Equal("My_LW_Fighter", ObscuredPrefs.GetString("Player1"));
        NoScriptErrors();
    }
}
