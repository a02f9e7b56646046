/*
 * Checks that CreateNewPlayer turns a first start into a set-up player, and that a second start
 * changes nothing. The test seeds state left over from the demo, which is Coins in ObscuredPrefs
 * and one demo fighter's ES2 save. It then asserts the defaults, the Silver conversion, the
 * removal of the demo save and the four created fighter files. After the player edits some of that
 * state, it restarts and compares every save file byte for byte.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>A1: the first start (CreateNewPlayer) sets up the player's fighters and defaults, once.</summary>
public class A1_FirstRunTests : GameTest
{
    /// <summary>
    /// Builds a CreateNewPlayer with an inactive thank-you banner, a Silver text and a demo list
    /// holding only "Halk", then steps once so its start code runs; both starts use this same
    /// wiring.
    /// </summary>
    CreateNewPlayer StartMenu()
    {
        var banner = NewObject("DemoThankYouBanner");
        banner.SetActive(false);
        var firstRun = Spawn<CreateNewPlayer>(c =>
        {
            c.DemoThankYouBanner = banner;
            c.Silver = NewText("DemoSilver");
            c.DemoFighters = new List<string> { "Halk" };
        });
        EngineDriver.Step();
        return firstRun;
    }

    /// <summary>
    /// Snapshots every file in SaveDir as name and content, so any new, removed or rewritten file
    /// makes two snapshots differ.
    /// </summary>
    Dictionary<string, string> SavedFiles() =>
        Directory.GetFiles(SaveDir).ToDictionary(Path.GetFileName, File.ReadAllText);

    [Fact]
    public void A1_first_run_creates_the_custom_and_multiplayer_fighters_and_a_second_run_changes_nothing()
    {
        ObscuredPrefs.SetInt("Coins", 560); // left from the demo version
        ES2.Save(3, "Halk.txt?tag=Halk");   // a demo fighter's save

        CreateNewPlayer firstRun = StartMenu();
        Assert.Equal("Halk", ObscuredPrefs.GetString("Player1"));
        Assert.Equal("Goro", ObscuredPrefs.GetString("Player2"));
        Assert.Equal("Career", PlayerPrefs.GetString("MenuScene"));
        Assert.Equal("My_LW_Fighter", ObscuredPrefs.GetString("Current_Career_Fighter"));
        // "Halk" is in DemoFighters, so its demo save seeded above has to be gone.
        Assert.False(ES2.Exists("Halk.txt?tag=Halk"));
        // The expected 56 is one tenth of the 560 Coins seeded above.
        Assert.Equal(56, ObscuredPrefs.GetInt("Silver"));
        Assert.True(firstRun.DemoThankYouBanner.activeSelf);
        Assert.Equal("56", firstRun.Silver.text);

        // Each of the three career fighters must be listed in ALL_MY_FIGHTERS under its own name,
        // with its weight class, 100 Health and the starting gloves.
        foreach (var (file, weight) in new[] { ("My_LW_Fighter", "Lightweight"), ("My_MW_Fighter", "Middleweight"), ("My_HW_Fighter", "Heavyweight") })
        {
            Assert.Equal(file, ES2.Load<string>("ALL_MY_FIGHTERS.txt?tag=" + file));
            Assert.Equal(weight, ES2.Load<string>(file + ".txt?tag=weightclass"));
            Assert.Equal(100f, ES2.Load<float>(file + ".txt?tag=Health"));
            Assert.Equal("Gloves 1", ES2.Load<string>(file + ".txt?tag=Gloves_Name"));
        }
        Assert.Equal("My_Multiplayer_Fighter", ES2.Load<string>("ALL_MY_FIGHTERS.txt?tag=My_Multiplayer_Fighter"));
        Assert.Equal("My_Multiplayer_Fighter", ES2.Load<string>("My_Multiplayer_Fighter.txt?tag=Name"));
        string shorts = ES2.Load<string>("My_Multiplayer_Fighter.txt?tag=Shorts_Name");
        // The shorts and the style are only required to be among the Resources prefabs, so any
        // pick passes.
        Assert.Contains(shorts, Resources.LoadAll("ShortsPrefab").Select(s => ((GameObject)s).GetComponent<SkinScript>().NameString));
        Assert.Contains(ES2.Load<string>("My_Multiplayer_Fighter.txt?tag=fightingStyle"),
            Resources.LoadAll("Styles").Select(s => ((GameObject)s).GetComponent<Fighting_Styles>().FightingStyle));
        NoScriptErrors();

        // The player customises a fighter and spends Silver; the next start keeps all of it.
        ES2.Save("Hair Afro", "My_MW_Fighter.txt?tag=Hair_Name");
        // These values differ from the first-start defaults, so rerunning the setup would show up
        // in the snapshot comparison.
        ObscuredPrefs.SetInt("Silver", 6);
        ObscuredPrefs.SetString("Player1", "Reck");
        var before = SavedFiles();
        Restart();
        firstRun = StartMenu();
        // Equal snapshots mean the second start wrote no save file at all.
        Assert.Equal(before, SavedFiles());
        Assert.False(firstRun.DemoThankYouBanner.activeSelf);
        NoScriptErrors();
    }
}
