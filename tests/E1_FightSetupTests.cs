using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>E1: SpawnScript, Load_Moves and Arena_Script set up the fighters and the venue for the mode.</summary>
public class E1_FightSetupTests : GameTest
{
    static void CustomFighters()
    {
        var creator = new GameObject("Creator").AddComponent<CreateNewPlayer>();
        creator.CreateNewFighters();
        Object.Destroy(creator.gameObject);
    }

    [Fact]
    public void E1_saved_player1_gets_its_boosts_and_the_opponent_is_scaled_for_the_career_stage()
    {
        CustomFighters(); // the save files of the custom fighters (stats 100 each)
        ObscuredPrefs.SetString("Player1", "My_LW_Fighter");
        ObscuredPrefs.SetString("Player2", "Reck");
        ObscuredPrefs.SetString("Current_Career_Fighter", "My_LW_Fighter");
        ES2.Save("Career", "Current_GameMode.txt?tag=Name");
        // Career stage 12 is the thirteenth fight, which decides the small arena at 183.
        ES2.Save(12, "My_LW_FighterCareer.txt?tag=CareerStage");
        ES2.Save(20, "My_LW_Fighter.txt?tag=Boosts");
        ObscuredPrefs.SetInt("PermanentBoostMy_LW_Fighter", 5);

        var fight = FightScene.Build();
        EngineDriver.Step();

        Assert.Equal("Fighter", fight.Spawn.Player1Text[0].text);
        Assert.Equal("1250", fight.Player1.GetComponent<HealthScript>().LifeText.text); // (100 + 20% + 5%) x 10
        Assert.Equal(0, ES2.Load<int>("My_LW_Fighter.txt?tag=Boosts")); // the boosts are spent on this fight
        Assert.Contains(115, fight.Player1.GetComponent<InputScript>().SuperPunchesF); // the Super Jab of BOXING

        // stage 12: the opponent's stats are scaled to 420 + 96 * (12 * 0.2 + 4 * (13 / 5)) = 1418.4 in total
        var reck = Resources.Load<GameObject>("Fighters/Reck").GetComponent<FighterStats>();
        float total = reck.Health + reck.Power + reck.Speed + reck.Stamina + reck.Defense;
        Assert.Equal("Lesnor", fight.Spawn.Player2Text[0].text);
        // Health takes its share of the scaled total, times 10 for display, rounded to whole
        // units: Health / total x 1418.4 x 10.
        Assert.Equal((reck.Health * 1418.4f / total * 10f).ToString("0."), fight.Player2.GetComponent<HealthScript>().LifeText.text);
        Assert.True(GameObject.Find("SmalArena").activeSelf); // fight 13 of the career is in the small arena
        Assert.Null(GameObject.Find("BigArena"));
        NoScriptErrors();
    }

    [Fact]
    public void E1_a_second_quick_fight_with_a_store_fighter_deals_the_same_takedown_and_submission_damage()
    {
        var fight = FightScene.QuickFight(); // Halk, not owned: WRESTLING's ground moves scaled by his stats
        EngineDriver.Step();
        float slam = fight.Player1.GetComponent<Tackle>().TakeDownDamageF[0];
        float guillotine = fight.Player1.GetComponent<Tackle>().CornerMiniGame.GetComponent<CornerMiniGame>().GuitineDmg_P1;

        // A fresh scene load and a second build must give the same ground damage. Scaling that
        // built up across fights would fail here.
        EngineDriver.LoadScene("MMA_GameScene", () => fight = FightScene.QuickFight());
        EngineDriver.Step();
        Assert.Equal(slam, fight.Player1.GetComponent<Tackle>().TakeDownDamageF[0]);
        Assert.Equal(guillotine, fight.Player1.GetComponent<Tackle>().CornerMiniGame.GetComponent<CornerMiniGame>().GuitineDmg_P1);
        NoScriptErrors();
    }

    [Fact]
    public void E1_multiplayer_takes_the_entry_fee_once_and_skips_the_intro()
    {
        CustomFighters();
        File.Copy(Path.Combine(SaveDir, "My_MW_Fighter.txt"), Path.Combine(SaveDir, "MultiplayerOpponent.txt")); // the online opponent as it is saved
        ObscuredPrefs.SetString("Player1", "My_LW_Fighter");
        ObscuredPrefs.SetString("Player2", "Reck");
        ES2.Save("Multiplayer", "Current_GameMode.txt?tag=Name");
        // Event 2 picks both the fee (EntyFee_Int[2]) and the medium arena.
        ObscuredPrefs.SetInt("MultiplayerEvent", 2);
        ObscuredPrefs.SetInt("Gold", 5000);
        // The online health is shown times 10: 900 becomes "9000".
        ObscuredPrefs.SetFloat("Fake_Health", 900f);

        var fight = FightScene.Build();
        // The fee is taken as soon as the fight is built.
        Assert.Equal(5000 - fight.Spawn.EntyFee_Int[2], ObscuredPrefs.GetInt("Gold"));

        Assert.True(EngineDriver.RunUntil(() => fight.Touch.enabled, 10f)); // no intro: the fight starts after 5 + 2.75 s
        // After the start the gold is unchanged, so the fee is taken only once.
        Assert.Equal(5000 - fight.Spawn.EntyFee_Int[2], ObscuredPrefs.GetInt("Gold"));
        Assert.Equal("9000", fight.Player2.GetComponent<HealthScript>().LifeText.text); // the opponent's online health
        Assert.True(GameObject.Find("MediumArena").activeSelf); // event 2 is in the medium arena
        NoScriptErrors();
    }
}
