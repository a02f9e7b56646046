/*
 * Checks the quick-fight selection scene, built under the QuickFight mode. It lists each side's
 * fighters by weight class and shows owned fighters only on player 1's list. It restores saved
 * picks and saves new ones. When nothing is saved it falls back to index 7 of each lightweight
 * list.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;
using static CareerScenes;

/// <summary>D6: quick-fight selection (SelectionScene with LoadCustomPlayers).</summary>
public class D6_QuickFightSelectionTests : GameTest
{
    static void LoadSelection()
    {
        ES2.Save("QuickFight", "Current_GameMode.txt?tag=Name");
        EngineDriver.LoadScene("CharacterScene", BuildSelection);
        EngineDriver.Step();
    }

    /// <summary>
    /// Compares by the internal Name, the value the pick preferences hold, not the ShownName on
    /// screen.
    /// </summary>
    static string Shown(GameObject g) => g.GetComponent<FighterStats>().Name;

    [Fact]
    public void D6_player_1_picks_from_the_weight_class_with_owned_fighters_as_saved_and_picks_are_saved()
    {
        Own("My_LW_Fighter");
        Own("Tony", 500f);
        ObscuredPrefs.SetString("Player1", "Tony");
        ObscuredPrefs.SetString("Player2", "Goro");
        LoadSelection();

        var lightweights = Selection.Light_Weight_list.Select(g => g.GetComponent<FighterStats>()).ToList();
        Assert.All(lightweights, f => Assert.Equal("Lightweight", f.WeightClassString));
        FighterStats tony = Assert.Single(lightweights, f => f.Name == "Tony");
        // Single fails if both the owned and the store copy of Tony are listed.
        Assert.True(tony.YourFighter);                     // the owned Tony, not the store's
        Assert.Contains(lightweights, f => f.Name == "My_LW_Fighter");
        Assert.DoesNotContain(Selection.Light_Weight_list_Player2, g => g.GetComponent<FighterStats>().YourFighter);
        Assert.Equal("Tony", Selection.Player1Name.text);
        Assert.Equal("500", Selection.Player1Health.text);
        Assert.Equal("Goro", Selection.Player2Name.text);

        // Moving to the next weight class replaces player 1's pick with a middleweight and saves
        // it at once.
        Selection.SwipeR_WeightClass_player1();
        FighterStats middle = Stats(ObscuredPrefs.GetString("Player1"));
        middle.Weight_Classes();
        Assert.Equal("Middleweight", middle.WeightClassString);
        Assert.Equal("Middleweight", Selection.Player1WeightClassImage.sprite.name);
        Selection.Player2SwipeR();
        Assert.NotEqual("Goro", ObscuredPrefs.GetString("Player2"));
        // The label shows ShownName, so the saved Name is looked up to compare.
        Assert.Equal(Stats(ObscuredPrefs.GetString("Player2")).ShownName, Selection.Player2Name.text);
        NoScriptErrors();
    }

    [Fact]
    public void D6_with_no_saved_picks_both_sides_start_on_their_eighth_lightweight()
    {
        Own("My_LW_Fighter");
        LoadSelection();
        Assert.Equal(Shown(Selection.Light_Weight_list[7]), ObscuredPrefs.GetString("Player1"));
        Assert.Equal(Shown(Selection.Light_Weight_list_Player2[7]), ObscuredPrefs.GetString("Player2"));
        NoScriptErrors();
    }
}
