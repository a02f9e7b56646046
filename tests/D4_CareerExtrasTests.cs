/*
 * Checks two one-time career popups: the welcome shows on the first load only, and a saved
 * CareerStage of 100 shows the champion popup once and adds royal shorts and gloves to the owned
 * gear.
 */
using UnityEngine;
using Xunit;
using static CareerScenes;

/// <summary>D4: the career's one-time popups and gear (FirstTimeCareer).</summary>
public class D4_CareerExtrasTests : GameTest
{
    [Fact]
    public void D4_welcome_popup_shows_once_and_stage_100_unlocks_the_royal_gear_once()
    {
        Own("My_LW_Fighter");
        LoadCareer();
        Assert.True(Extras.WelcomeBorderGO.activeSelf);
        LoadCareer();
        Assert.False(Extras.WelcomeBorderGO.activeSelf);
        Assert.False(Extras.FirstTimeChampion_100_GO.activeSelf);

        ES2.Save(100, "My_LW_FighterCareer.txt?tag=CareerStage");   // as 100 won fights leave it
        LoadCareer();
        Assert.True(Extras.FirstTimeChampion_100_GO.activeSelf);
        // Owned gear is keyed by its own name in each list file.
        Assert.Equal("Shorts Royal", ES2.Load<string>("ALL_MY_SHORTS.txt?tag=Shorts Royal"));
        Assert.Equal("Gloves Royal", ES2.Load<string>("ALL_MY_GLOVES.txt?tag=Gloves Royal"));
        LoadCareer();
        Assert.False(Extras.FirstTimeChampion_100_GO.activeSelf);
        NoScriptErrors();
    }
}
