/*
 * Drives whole fights to their end and checks what the win board pays and saves in each game mode.
 * OwnFighters lets the first-start code save the player's fighters. Fight stores the two fighters
 * and the mode, then waits until touch input opens. FightEnd knocks one side out and runs on to
 * the WinBoard. WinnersSilver recomputes the win pay from the fight's strengths and landed
 * strikes, so the asserts can check Silver, of which a loss pays a fifth. Prefs and ES2 tags
 * survive Restart, so the second half of a test builds on the wins, losses and Gold of the first.
 */
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>E8: the win board (WinBoard) pays the fight and moves the career, challenge, tournament and multiplayer on.</summary>
public class E8_ResultsTests : GameTest
{
    /// <summary>The player's own fighters as the first start saves them (stats 100 each); a fight of theirs in the mode.</summary>
    static void OwnFighters()
    {
        // The first-start component gets a banner object and a Silver text, and one step lets it
        // save the fighters.
        var firstStart = Spawn<CreateNewPlayer>(c => (c.DemoThankYouBanner, c.Silver) = (NewObject("DemoBanner"), NewText("DemoSilver")));
        EngineDriver.Step();
        // Only what it saved is needed, so the object is removed before the fight scene is built.
        Object.Destroy(firstStart.gameObject);
    }

    static FightScene Fight(string mode, string player1 = "My_LW_Fighter")
    {
        // Player1 and Player2 name the fighters the scene loads, and the mode tag picks the win
        // board's branch; all three must be stored before Build.
        ObscuredPrefs.SetString("Player1", player1);
        ObscuredPrefs.SetString("Player2", "Reck");
        ES2.Save(mode, "Current_GameMode.txt?tag=Name");
        var fight = FightScene.Build();
        fight.SkipToTheFight();
        // Touch input turning on marks the fight as started; the test fails if that takes more
        // than 10 seconds of engine time.
        Assert.True(EngineDriver.RunUntil(() => fight.Touch.enabled, 10f));
        return fight;
    }

    // the Silver a win pays: half of 200, 350 x the opponent's strength over yours, 10 a punch landed and 3 a kick
    static int WinnersSilver(FightScene fight)
    {
        var landed = fight.Player1.GetComponent<InputScript>();
        // The halving comes last. For one punch, no kicks and strengths 1418.4 against 500, the
        // sum is (200 + 992.88 + 10) / 2 = 601.44, and the cast drops it to 601.
        return (int)((200 + 350 * fight.Spawn.TotalStrengthP2 / fight.Spawn.TotalStrengthP1 + landed.TotalKicks * 3 + landed.TotalPunches * 10) / 2);
    }

    [Fact]
    public void E8_a_career_win_on_the_selected_stage_advances_the_career_and_pays_20_ability_points_and_silver()
    {
        OwnFighters();
        // The saved career stage and the selected opponent's stage are both 12, so this is a win
        // on the selected stage, which moves the stage to 13.
        ObscuredPrefs.SetString("Current_Career_Fighter", "My_LW_Fighter");
        ES2.Save(12, "My_LW_FighterCareer.txt?tag=CareerStage");
        ObscuredPrefs.SetInt("My_Selected_Opponent_Career_Stage", 12);
        ObscuredPrefs.SetInt("Silver", 1000);
        // The starting values make the increments visible: 5 + 20 = 25 ability points and 1000 +
        // 601 = 1601 Silver.
        ObscuredPrefs.SetInt("AbillityPoints", 5);
        var fight = Fight("Career");
        FightEnd.KnockOut(fight);
        var board = FightEnd.RunToTheWinBoard(fight);

        Assert.Equal("WINNER", board.VictoryLooseText.text);
        Assert.Equal(13, ES2.Load<int>("My_LW_FighterCareer.txt?tag=CareerStage"));
        Assert.Equal(25, ObscuredPrefs.GetInt("AbillityPoints"));
        Assert.Equal(1, ObscuredPrefs.GetInt("ShowAbillity"));
        Assert.Equal(601, WinnersSilver(fight)); // (200 + 350 x 1418.4 / 500 + 10) / 2
        Assert.Equal(1601, ObscuredPrefs.GetInt("Silver"));
        Assert.Equal("601", board.TotalPointsText.text);
        // After a career win only Quit is offered, not Rematch.
        Assert.True(board.QuitGO.activeSelf);
        Assert.False(board.RematchGO.activeSelf);
        NoScriptErrors();
    }

    [Fact]
    public void E8_a_lost_challenge_pays_a_fifth_of_the_silver_keeps_the_stage_and_HandleLooseAfterFight_resets_it()
    {
        OwnFighters();
        ES2.Save(3, "Challenge_Stage_LW.txt?tag=Stage");
        // Stage 3 is stored both as the saved challenge stage and as the selected stage, and the
        // opponent's name is saved under the challenge tag.
        ObscuredPrefs.SetInt("My_Slected_Opponent_Stage", 3);
        ES2.Save("Reck", "MY_Challange_Lightweight.txt?tag=Name");
        var fight = Fight("LW_Challenge");
        // With blueWins false the player's own fighter is knocked out.
        FightEnd.KnockOut(fight, blueWins: false);
        var board = FightEnd.RunToTheWinBoard(fight);

        Assert.Equal("LOSER", board.VictoryLooseText.text);
        // A loss pays the winner's sum divided by 5 and cast down. No Silver is set beforehand, so
        // the balance must equal this pay.
        int silver = (int)(WinnersSilver(fight) / 5f);
        Assert.Equal(silver, ObscuredPrefs.GetInt("Silver"));
        Assert.Equal(silver.ToString(), board.TotalPointsText.text);
        // A loss keeps the stage while the board is still open.
        Assert.Equal(3, ES2.Load<int>("Challenge_Stage_LW.txt?tag=Stage"));
        Assert.True(board.QuitGO.activeSelf && board.SuperiorBoost.activeSelf);

        board.HandleLooseAfterFight(); // leaving the board: the challenge starts over
        Assert.False(ES2.Exists("Challenge_Stage_LW.txt?tag=Stage"));
        Assert.False(ES2.Exists("MY_Challange_Lightweight.txt?tag=Name"));
        NoScriptErrors();

        // Restart keeps prefs and ES2 saves, so the loss counter carries over from the challenge.
        Restart();
        fight = Fight("QuickFight"); // a second loss of the fighter's
        FightEnd.KnockOut(fight, blueWins: false);
        FightEnd.RunToTheWinBoard(fight);
        // The challenge loss plus this one gives 2 under the fighter's loss key.
        Assert.Equal(2, ES2.Load<int>("LOOSESMy_LW_Fighter"));
        NoScriptErrors();
    }

    [Fact]
    public void E8_winning_the_last_challenge_and_tournament_stage_celebrates_pays_the_gold_prize_and_marks_it_complete()
    {
        OwnFighters();
        // Stage 6 with the selected stage 6 makes this win the last one of the challenge.
        ES2.Save(6, "Challenge_Stage_LW.txt?tag=Stage");
        ObscuredPrefs.SetInt("My_Slected_Opponent_Stage", 6);
        ES2.Save("Reck", "MY_Challange_Lightweight.txt?tag=Name");
        // Starting at 1000 Gold, the prize shows as 1125 - 1000 = 125.
        ObscuredPrefs.SetInt("Gold", 1000);
        var fight = Fight("LW_Challenge");
        FightEnd.KnockOut(fight);
        var board = FightEnd.RunToTheWinBoard(fight);

        Assert.True(fight.Ending.BigCelebrationShow[0].activeSelf); // the 7th win
        // The winner is moved to the celebration's position.
        Assert.Equal(fight.Ending.BigCelebrationPosition.transform.position, fight.Player1.transform.position);
        Assert.Equal(1, ObscuredPrefs.GetInt("Challange_LW_Once"));
        Assert.Equal(1125, ObscuredPrefs.GetInt("Gold")); // strength 500: the 2nd prize, 100 + 25
        Assert.Equal("125", board.TotalGoldText.text);
        Assert.True(board.TotalGoldText.gameObject.activeSelf && board.ChallengeBorderGO.activeSelf && board.GoldIcon.activeSelf);
        // A challenge prize is shown in Gold, so the Silver total is hidden.
        Assert.False(board.TotalPointsText.gameObject.activeSelf);
        Assert.Equal(1, ObscuredPrefs.GetInt("Complete_LW_Challenge"));
        // Finishing clears the saved stage and opponent, so the next challenge starts from the
        // beginning.
        Assert.False(ES2.Exists("Challenge_Stage_LW.txt?tag=Stage") || ES2.Exists("MY_Challange_Lightweight.txt?tag=Name"));
        NoScriptErrors();

        // the final (3rd) fight of the lightweight tournament: the prize is halved
        Restart();
        // Stage 2 is the tournament's third and last fight.
        ES2.Save(2, "Tournament_Stage_LW.txt?tag=Stage");
        ObscuredPrefs.SetInt("My_Slected_Opponent_Stage_Tournament", 2); // the challenge's key still holds 6
        ES2.Save("Reck", "MY_Tournament_Lightweight.txt?tag=Name");
        fight = Fight("LW_Tournament");
        FightEnd.KnockOut(fight);
        board = FightEnd.RunToTheWinBoard(fight);
        Assert.True(fight.Ending.BigCelebrationShow[0].activeSelf);
        Assert.True(board.WonFinalFight_OF_Event_Bool);
        Assert.Equal(1, ObscuredPrefs.GetInt("Tournament_LW_Once"));
        // Half the challenge prize: 125 / 2 = 62.5, stored as 62, on top of the 1125 left from the
        // challenge.
        Assert.Equal(1125 + 62, ObscuredPrefs.GetInt("Gold"));
        Assert.Equal("62", board.TotalGoldText.text);
        Assert.Equal(1, ObscuredPrefs.GetInt("Complete_Tournamnet_LW"));
        Assert.False(ES2.Exists("Tournament_Stage_LW.txt?tag=Stage") || ES2.Exists("MY_Tournament_Lightweight.txt?tag=Name"));
        Assert.Equal(2, ES2.Load<int>("WINSMy_LW_Fighter")); // the fighter's two wins
        NoScriptErrors();
    }

    [Fact]
    public void E8_a_multiplayer_win_and_a_loss_move_the_wins_the_losses_and_the_ladder()
    {
        OwnFighters();
        // These country codes are what the board's two flags show.
        ES2.Save("DE", "My_Multiplayer_Fighter.txt?tag=CountryCode");
        ES2.Save(1, "MissionName.txt?tag=Multiplayer_First_Win"); // the online debut mission is behind us
        // Event 2 sets both the fee of 250 and the prize of 500 checked below.
        ObscuredPrefs.SetInt("MultiplayerEvent", 2);
        ObscuredPrefs.SetInt("Gold", 5000);
        // Ladder stage 4: the win moves it to 5, and the loss after Restart moves it back to 4.
        ObscuredPrefs.SetInt("StageCounterMultiplayer", 4);
        File.Copy(Path.Combine(SaveDir, "My_MW_Fighter.txt"), Path.Combine(SaveDir, "MultiplayerOpponent.txt")); // the opponent as it is saved
        // The copied save's country is overwritten, so the second flag differs from the first.
        ES2.Save("US", "MultiplayerOpponent.txt?tag=CountryCode");

        // The fight uses the multiplayer fighter rather than the lightweight one.
        var fight = Fight("Multiplayer", "My_Multiplayer_Fighter");
        FightEnd.KnockOut(fight);
        var board = FightEnd.RunToTheWinBoard(fight);
        Assert.Equal("WINNER", board.VictoryLooseText.text);
        Assert.Equal(1, ObscuredPrefs.GetInt("MultiplayerWins"));
        Assert.Equal(5, ObscuredPrefs.GetInt("StageCounterMultiplayer"));
        Assert.Equal(5000 - 250 + 500, ObscuredPrefs.GetInt("Gold")); // event 2: the fee and the prize
        // A multiplayer win also adds 3 to the separate multiplayer ability points.
        Assert.Equal(3, ObscuredPrefs.GetInt("MultiplayerAbillityPoints"));
        Assert.Equal("500", board.TotalGoldText.text);
        Assert.Equal("DE", board.Player1Flag.sprite.name);
        Assert.Equal("US", board.Player2Flag.sprite.name);
        // After a multiplayer fight the Quit button's LoadLevel has DoNotCalcLooseBool set, and
        // Rematch and the boost offer stay hidden.
        Assert.True(board.QuitGO.activeSelf && board.QuitGO.GetComponent<LoadLevel>().DoNotCalcLooseBool);
        Assert.False(board.RematchGO.activeSelf || board.SuperiorBoost.activeSelf);
        NoScriptErrors();

        Restart();
        // Same event and fighter, now losing; the win's counts carry over through Restart.
        fight = Fight("Multiplayer", "My_Multiplayer_Fighter");
        FightEnd.KnockOut(fight, blueWins: false);
        board = FightEnd.RunToTheWinBoard(fight);
        Assert.Equal("LOSER", board.VictoryLooseText.text);
        Assert.Equal(1, ObscuredPrefs.GetInt("MultiplayerWins"));
        Assert.Equal(1, ObscuredPrefs.GetInt("MultiplayerLooses"));
        Assert.Equal(4, ObscuredPrefs.GetInt("StageCounterMultiplayer"));
        // A loss still costs the 250 fee and pays nothing, so 5250 falls to 5000 and the board
        // shows 0.
        Assert.Equal(5250 - 250, ObscuredPrefs.GetInt("Gold"));
        Assert.Equal("0", board.TotalGoldText.text);
        NoScriptErrors();
    }
}
