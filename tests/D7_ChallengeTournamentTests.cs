/*
 * Checks the lightweight challenge ladder and the middleweight tournament bracket. PickFighter
 * saves the game mode, builds the pick scene and saves the owned fighter as the run's fighter. A
 * saved stage then decides which buttons, stars and bracket names the tree scene shows. Starting a
 * stage saves the opponent and the stage before the fight's show scene loads.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static CareerScenes;

/// <summary>D7: challenges and tournaments (ChallengeSelection, ChallengeScript, LeagueSorting).</summary>
public class D7_ChallengeTournamentTests : GameTest
{
    static void PickFighter(string mode, params string[] tournamentFighters)
    {
        ES2.Save(mode, "Current_GameMode.txt?tag=Name");
        // The pick is saved straight after the scene is built, without a Step.
        EngineDriver.LoadScene("Ch_Selection", () => BuildChallengePick(tournamentFighters));
        ChallengePick.Save_Player_When_Click_On_Start();
    }

    [Fact]
    public void D7_challenge_ladder_is_sorted_by_strength_starts_the_chosen_stage_and_resets()
    {
        Own("Tony", 500f);
        PickFighter("LW_Challenge");
        Assert.Equal("Tony", ES2.Load<string>("MY_Challange_Lightweight.txt?tag=Name"));
        ES2.Save(2, "Challenge_Stage_LW.txt?tag=Stage");                  // two challenges won
        EngineDriver.LoadScene("Ch_Tree", () => BuildTree("Konor", "Tony", "Goro", "Max", "Habib", "Hose", "Frankie"));
        EngineDriver.Step();

        var ladder = Tree.ChallengeSorted_List;
        Assert.Equal(7, ladder.Count);
        Assert.Contains(Prefab("DummyFighter_LW"), ladder);                // your own fighter is not your opponent
        Assert.DoesNotContain(Prefab("Tony"), ladder);
        // Strictly rising totals: ladder[0] is the weakest and ladder[6] the strongest.
        for (int i = 1; i < 7; i++) Assert.True(Total(Stats(Name(ladder[i - 1]))) < Total(Stats(Name(ladder[i]))));
        // With 2 saved, buttons 0 to 2 are enabled: the two won stages and the next one.
        for (int i = 0; i < 7; i++) Assert.Equal(i <= 2, Tree.Challenge_Btns_List[i].GetComponent<Button>().enabled);
        // Stars show for won stages, so index 1 is lit and index 2 is not yet.
        Assert.True(Tree.Stars_List[1].GetComponent<Image>().enabled);
        Assert.False(Tree.Stars_List[2].GetComponent<Image>().enabled);

        string opponent = Name(ladder[2]);
        Tree.StartChallenge(2);
        Assert.True(EngineDriver.RunUntilSceneLoad("Ch_Show_Fighter", 2f));
        Assert.Equal(opponent, ES2.Load<string>("MY_Challange_Lightweight.txt?tag=MyOpponent"));
        Assert.Equal(2, ObscuredPrefs.GetInt("My_Slected_Opponent_Stage"));

        EngineDriver.LoadScene("Ch_Tree");
        // The reset deletes both the fighter key and the stage key, so the next run starts again
        // from the pick scene.
        Tree.Reset_Challenge();
        Assert.False(ES2.Exists("MY_Challange_Lightweight.txt?tag=Name"));
        Assert.False(ES2.Exists("Challenge_Stage_LW.txt?tag=Stage"));
        Tree.ChangeGameMode("LW_Challenge");                                  // a new run starts at the pick
        Assert.Equal("Ch_Selection", EngineDriver.ActiveScene);
        NoScriptErrors();
    }

    [Fact]
    public void D7_tournament_bracket_decides_the_other_bouts_by_strength_and_sets_the_next_opponent()
    {
        Own("Cold", 500f);
        PickFighter("MW_Tournament", "Cold", "Georges", "Hamzat", "Izzy", "Johny", "Nate", "Paulo");
        Assert.Equal("Cold", ES2.Load<string>("MY_Tournament_Middleweight.txt?tag=Name"));
        ES2.Save(1, "Tournament_Stage_MW.txt?tag=Stage");                 // first bout won
        EngineDriver.LoadScene("Tournament_Tree", () => BuildTree());
        EngineDriver.Step();

        var field = Tree.Challange_Fighters_MW;
        Assert.Equal(7, field.Count);
        Assert.Contains(Prefab("DummyFighter_MW"), field);                 // Cold drawn against himself: the MW stand-in
        Assert.Equal("Austen", Tree.Tournament_Stage1_Names[0].text);
        Assert.Equal("Austen", Tree.Tournament_Stage2_Names[0].text);
        // Bouts 1 to 3 pair neighbours 1-2, 3-4 and 5-6 of the field; bout 2, for example, is
        // field[3] against field[4], and the larger total goes through.
        for (int bout = 1; bout <= 3; bout++)
        {
            FighterStats a = Stats(Name(field[2 * bout - 1])), b = Stats(Name(field[2 * bout]));
            Assert.Equal((Total(a) > Total(b) ? a : b).Surname, Tree.Tournament_Stage2_Names[bout].text);
        }
        // No third-round result yet, so slot 1 shows a dash.
        Assert.Equal("-", Tree.Tournament_Stage3_Names[1].text);

        // Read before StartChallenge, so it can be matched against the saved opponent after the
        // scene load.
        string next = Name(Tree.Tournament_Stage2_List[1]);
        Tree.StartChallenge(1);
        Assert.True(EngineDriver.RunUntilSceneLoad("TournamentShow", 2f));
        Assert.Equal(next, ES2.Load<string>("MY_Tournament_Middleweight.txt?tag=MyOpponent"));
        Assert.Equal(1, ObscuredPrefs.GetInt("My_Slected_Opponent_Stage_Tournament"));
        NoScriptErrors();
    }
}
