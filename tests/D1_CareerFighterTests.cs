using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;
using static CareerScenes;

/// <summary>D1: the career fighter (Career) shows its stats with boosts and can be swapped for another owned one.</summary>
public class D1_CareerFighterTests : GameTest
{
    [Fact]
    public void D1_choosing_another_owned_fighter_makes_it_the_career_fighter_shown_with_its_boosts()
    {
        // Default stat 100, so a total of 500.
        Own("My_LW_Fighter");
        Own("Tony", 500f);
        ES2.Save(10, "Tony.txt?tag=Boosts");
        ObscuredPrefs.SetInt("PermanentBoostTony", 2);
        LoadCareer();
        Assert.Equal("My_LW_Fighter", ObscuredPrefs.GetString("Current_Career_Fighter"));
        Assert.Equal("Your", CareerMenu.Player1Name.text);
        Assert.Equal("500", CareerMenu.Player1TotalStrength.text);

        CareerMenu.ChangeWeightClass(0); // the lightweight tab: the next owned lightweight
        EngineDriver.Step();

        Assert.Equal("Tony", ObscuredPrefs.GetString("Current_Career_Fighter"));
        // Changing the weight class reloads Career, hence two loads.
        Assert.Equal(new[] { "Career", "Career" }, EngineDriver.LoadedScenes);
        Assert.Equal("Tony", CareerMenu.Player1Name.text);
        // 500 × 1.12 = 560, and the total is 2500 × 1.12 = 2800.
        Assert.Equal("560", CareerMenu.Player1Health.text);           // 500 + 2% permanent + 10% boosts
        Assert.Equal("2800", CareerMenu.Player1TotalStrength.text);
        // Becoming the career fighter gave Tony his own ladder save.
        Assert.True(ES2.Exists("TonyCareer.txt?tag=Career_Opponent_Stage0"));

        CareerMenu.Player1SwipeR();                                // back to the first one: its career goes on
        Assert.Equal("My_LW_Fighter", ObscuredPrefs.GetString("Current_Career_Fighter"));
        // Swiping switches the fighter without another scene load.
        Assert.Equal(2, EngineDriver.LoadedScenes.Count);
        Assert.Equal("100", CareerMenu.Player1Health.text);        // no boosts of its own: none of Tony's
        NoScriptErrors();
    }
}
