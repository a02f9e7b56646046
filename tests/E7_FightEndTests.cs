using CodeStage.AntiCheat.ObscuredTypes;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;

/// <summary>How a fight ends in these tests (E7–E9): the finishing punch or the last round's bell, then the end sequence.</summary>
static class FightEnd
{
    /// <summary>The one left standing lands a jab on the other, who has 1 health left: what its clip and the physics send.</summary>
    public static void KnockOut(FightScene fight, bool blueWins = true)
    {
        // The loser is the other fighter, so one flag picks both roles.
        GameObject winner = blueWins ? fight.Player1 : fight.Player2, loser = blueWins ? fight.Player2 : fight.Player1;
        // One health left means the single jab ends the fight.
        loser.GetComponent<HealthScript>().life = 1f;
        HitScript fist = winner.GetComponent<InputScript>().MyLeftHand;
        GameObject body = blueWins ? fight.Spawn.BodyCollider_Player2 : fight.Spawn.BodyColliderPlayer1;
        // This follows the clip's order: the attack event first, then the fist touching the
        // loser's body.
        EngineDriver.Send(winner, "AttackFunction", 1);
        EngineDriver.Send(fist.gameObject, "OnTriggerEnter", body.GetComponent<Collider>());
    }

    /// <summary>Player 1 takes the other down and makes him, 1 health left, tap out: what the buttons, the clips and the mini-game send.</summary>
    public static void Submission(FightScene fight)
    {
        // Submission is called on a fight already under way, with the fighters at their starting
        // spots. They are brought together as E6's Fight does.
        fight.Player2.transform.position = fight.Player1.transform.position + new Vector3(1f, 0f, 0f);
        EngineDriver.Step(3);
        var miniGame = E6_GroundGameTests.MiniGame(fight);
        E6_GroundGameTests.TakeDown(fight, 11);
        // Life is set to 1 after the takedown, because the takedown deals its own damage first.
        // The first choke then finishes him.
        fight.Player2.GetComponent<HealthScript>().life = 1f;
        fight.Player1.GetComponent<Tackle>().RandomSubmission();
        Assert.True(EngineDriver.RunUntil(() => miniGame.Player1_DMG_MiniGame, 3.1f));
        // The 150-frame cap keeps a submission that never wins from looping forever.
        for (int i = 0; i < 150 && !fight.Ending.WinnerBySubmission; i++)
        {
            miniGame.ButtonPushEnergy();
            EngineDriver.Step();
        }
    }

    /// <summary>The last second of the third round, with the first two rounds' points already counted.</summary>
    public static void LastSecond(FightScene fight, int bluePoints, int redPoints)
    {
        (fight.Timer.RoundInt, fight.Timer.TimeLeft) = (3, 1f);
        (fight.Decision.Player1Points, fight.Decision.Player2Points) = (bluePoints, redPoints);
    }

    public static WinBoard RunToTheWinBoard(FightScene fight)
    {
        // Forty seconds covers the slow motion, the replay and the end cameras before the board
        // appears.
        Assert.True(EngineDriver.RunUntil(() => fight.Ending.WinboardGO.activeSelf, 40f));
        EngineDriver.RunFor(3f); // the board counts up the statistics
        return fight.Ending.WinboardGO.GetComponent<WinBoard>();
    }
}

/// <summary>E7: Ending (KO replay or decision), WinningByPoints, the announcer's call, the win board, the ad every 2nd fight.</summary>
public class E7_FightEndTests : GameTest
{
    /// <summary>
    /// OneShots lists the clips the announcer played one-shot; the tests look for "KO" and
    /// "Decision" there.
    /// </summary>
    static AudioSource Announcer(FightScene fight) => fight.Ending.AnnouncerGO.GetComponent<AudioSource>();

    [Fact]
    public void E7_a_KO_runs_the_slow_motion_and_the_replay_to_the_win_board_with_the_KO_call()
    {
        var fight = FightScene.QuickFight();
        fight.SkipToTheFight();
        // Only the change from this starting count is checked, so ads from other tests do not
        // matter.
        int ads = InterstitialAd.ShownCount;

        FightEnd.KnockOut(fight);
        // One frame lets the ending register the KO.
        EngineDriver.Step();
        Assert.True(fight.Ending.KO_Bool && fight.Ending.Player1WinsBool);
        Assert.Equal(0.5f, Time.timeScale); // slow motion
        Assert.Equal("KO_Hit", fight.Logic.GetComponent<AudioSource>().clip.name);
        Assert.True(fight.Ending.EndingFlashingUI.activeSelf);
        Assert.False(fight.Touch.enabled || fight.Controller.enabled || fight.Player2.GetComponent<AICombat>().enabled);

        Assert.True(EngineDriver.RunUntil(() => fight.Ending.EndingCam1GO.activeSelf, 5f)); // the winner celebrates
        Assert.False(fight.MainCamera.activeSelf);
        Assert.True(fight.Player2.GetComponent<Animator>().GetCurrentAnimatorStateInfo(0).IsName("SittingDazedKO"));

        GameObject replay1 = fight.Ending.ReplayCamGO1, replay2 = fight.Ending.ReplayCamGO2;
        Assert.True(EngineDriver.RunUntil(() => replay1.activeSelf, 10f)); // the replay: first the one knocked out
        Assert.Same(fight.Player2, replay1.GetComponent<ReplayCams>().Player1);
        // The loser is moved back to where the punch landed for the replay.
        Assert.Equal(fight.Ending.KO_Pos_Looser, fight.Player2.transform.position); // back where the punch landed
        Assert.True(fight.Ending.SkipGO.activeSelf);
        Assert.True(EngineDriver.RunUntil(() => replay2.activeSelf, 5f)); // then both
        Assert.False(replay1.activeSelf);
        Assert.Same(fight.Player1, replay2.GetComponent<ReplayCams>().Player1);
        Assert.Same(fight.Player2, replay2.GetComponent<ReplayCams>().Player2);
        // One frame lets the camera settle before its position is taken.
        EngineDriver.Step();
        Vector3 at = replay2.transform.position;
        fight.Player1.transform.position += new Vector3(0f, 0f, 1f); // the replayed punch moves them: the camera goes along
        fight.Player2.transform.position += new Vector3(0f, 0f, 1f);
        EngineDriver.Step();
        // Both fighters moved 1 along z, and the camera follows by the same 1, to three decimals.
        Assert.Equal(at.z + 1f, replay2.transform.position.z, 3);

        var board = FightEnd.RunToTheWinBoard(fight);
        Assert.Contains(Announcer(fight).OneShots, c => c.name == "KO");
        Assert.True(board.YouWonByKOBool);
        Assert.Equal("WINNER", board.VictoryLooseText.text);
        Assert.True(board.VictoryLooseText.gameObject.activeSelf && board.RematchGO.activeSelf);
        Assert.Equal("1", board.TotalPunchesPlayer1.text);
        Assert.Equal("100%", board.PunchPercentagePlayer1.text);
        Assert.True(fight.Ending.VeryLastCamAngle.activeSelf);
        Assert.False(fight.Ending.LastCamGO.activeSelf || fight.Ending.ReplayCamGO3.activeSelf);
        Assert.Equal(1f, Time.timeScale);
        // Shown_Ads counts fights since the last ad. The first fight raises it from 0 to 1 and
        // shows nothing.
        Assert.Equal(ads, InterstitialAd.ShownCount); // the first fight shows no ad
        Assert.Equal(1, ObscuredPrefs.GetInt("Shown_Ads"));
        NoScriptErrors();
    }

    [Fact]
    public void E7_a_decision_goes_to_the_points_leader_and_every_second_fight_shows_the_full_screen_ad()
    {
        ObscuredPrefs.SetInt("Shown_Ads", 1); // one fight since the last ad
        var fight = FightScene.QuickFight();
        fight.SkipToTheFight();
        int ads = InterstitialAd.ShownCount;
        // The score is 19–19 after two rounds. Blue's lone punch wins the third 10–9, so blue
        // leads 29–28 at the bell.
        FightEnd.LastSecond(fight, 19, 19); // a round each; the blue corner lands the only punch of the third
        EngineDriver.Send(fight.Player1, "AttackFunction", 1);
        // These are the same sends as KnockOut, but life is not lowered, so the punch only scores.
        EngineDriver.Send(fight.Player1.GetComponent<InputScript>().MyLeftHand.gameObject, "OnTriggerEnter", fight.Spawn.BodyCollider_Player2.GetComponent<Collider>());

        // One second remains on the clock, so the bell and the decision come well within 5 s.
        Assert.True(EngineDriver.RunUntil(() => fight.Ending.WinnerByDecissionBool, 5f));
        Assert.Equal(29, fight.Decision.Player1Points);
        Assert.Equal(28, fight.Decision.Player2Points);
        Assert.True(fight.Ending.Player1WinsBool);
        Assert.True(fight.Ending.SkipBool); // no replay after a decision
        Assert.True(fight.Ending.LastCamGO.activeSelf);

        var board = FightEnd.RunToTheWinBoard(fight);
        Assert.Contains(Announcer(fight).OneShots, c => c.name == "Decision");
        Assert.DoesNotContain(Announcer(fight).OneShots, c => c.name == "KO");
        Assert.Equal("EndingTheme", fight.Ending.KO_Sound_Source.GetComponent<AudioSource>().clip.name);
        Assert.Equal("WINNER", board.VictoryLooseText.text);
        Assert.True(board.YouWonByPointsBool);
        Assert.False(board.YouWonByKOBool || fight.Ending.ReplayCamGO1.GetComponent<ReplayCams>().enabled);
        // Shown_Ads was 1, so this fight shows the ad and puts the count back to 0.
        Assert.Equal(ads + 1, InterstitialAd.ShownCount); // the second fight: the ad
        Assert.Equal(0, ObscuredPrefs.GetInt("Shown_Ads"));
        NoScriptErrors();

        // the next time red leads on points (an even third round goes to blue: 28-29); ads were bought off: none, though it is the 2nd fight again
        ObscuredPrefs.SetInt("Shown_Ads", 1);
        ObscuredPrefs.SetInt("NoCommercial", 1);
        Restart();
        fight = FightScene.QuickFight();
        fight.SkipToTheFight();
        ads = InterstitialAd.ShownCount;
        // No punches are thrown, so the even third round ends 10–9 for blue, and red wins 28–29.
        FightEnd.LastSecond(fight, 18, 20);
        board = FightEnd.RunToTheWinBoard(fight);
        Assert.False(fight.Ending.Player1WinsBool);
        Assert.Equal("LOSER", board.VictoryLooseText.text);
        Assert.True(board.SuperiorBoost.activeSelf); // the boost offer for the one who lost
        Assert.Equal(ads, InterstitialAd.ShownCount);
        // The count goes back to 0 even though no ad was shown.
        Assert.Equal(0, ObscuredPrefs.GetInt("Shown_Ads"));
        NoScriptErrors();
    }

    [Fact]
    public void E7_skipping_the_replay_goes_straight_to_the_end_cameras_and_the_win_board()
    {
        var fight = FightScene.QuickFight();
        fight.SkipToTheFight();
        // Red is the winner, so the board later reads "LOSER".
        FightEnd.KnockOut(fight, blueWins: false);
        // The skip button only appears once the replay is running.
        Assert.True(EngineDriver.RunUntil(() => fight.Ending.SkipGO.activeSelf, 15f));
        fight.Ending.SkipEnding(); // the skip button
        Assert.True(fight.Ending.LastCamGO.activeSelf);
        Assert.False(fight.Ending.ReplayCamGO1.activeSelf || fight.MainCamera.activeSelf);
        // The winner, player 2, is moved to the end spot.
        Assert.Equal(fight.Ending.WinnerPlaceEndGO.transform.position, fight.Player2.transform.position);
        var board = FightEnd.RunToTheWinBoard(fight);
        Assert.False(fight.Ending.ReplayCamGO2.activeSelf || fight.Ending.ReplayCamGO3.activeSelf); // the replay did not go on
        Assert.Equal("LOSER", board.VictoryLooseText.text);
        // The KO call is made exactly once, even with the replay cut short.
        Assert.Single(Announcer(fight).OneShots, c => c.name == "KO");
        NoScriptErrors();
    }

    [Fact]
    public void E7_WinScript_replays_the_KO_through_the_replay_cameras_then_its_win_cameras_and_NextRoundCam_shows_the_board()
    {
        var fight = FightScene.QuickFight();
        fight.SkipToTheFight();
        var win = fight.Logic.GetComponent<WinScript>();
        var replay = fight.Logic.GetComponent<ReplayScript>();
        win.Win(false); // player 2 is knocked out
        Assert.False(fight.Controller.enabled || fight.Start.enabled || fight.MainCamera.activeSelf);
        Assert.False(win.BigBorderGO.activeSelf || win.ButtonsGO1.activeSelf);
        // Each replay camera runs for 2.6 s, so the three take about 7.8 s. Only the first shows
        // the knocked-out fighter alone.
        for (int i = 0; i < 3; i++)
        {
            var cam = replay.ReplayCamGOs[i].GetComponent<ReplayCams>();
            Assert.True(cam.gameObject.activeSelf && cam.enabled);
            Assert.Same(fight.Player2, cam.Player2); // the one knocked out is always in the picture
            Assert.Same(i == 0 ? fight.Player2 : fight.Player1, cam.Player1);
            EngineDriver.RunFor(2.6f);
            Assert.False(cam.gameObject.activeSelf);
        }
        Assert.True(fight.MainCamera.activeSelf && win.StartWinBoardBool);
        // After the replay the main camera is back for 2.6 s, then the first win camera takes
        // over, and 2.6 s later the second.
        EngineDriver.RunFor(2.6f);
        Assert.True(win.WinCamera1.activeSelf);
        Assert.False(fight.MainCamera.activeSelf || win.HidePlayerBorder.activeSelf);
        EngineDriver.RunFor(2.6f);
        Assert.True(win.WinCamera2.activeSelf);
        Assert.False(win.WinCamera1.activeSelf);

        // The board only opens on this event from the camera clip.
        EngineDriver.Send(fight.Start.NextRoundCamGO, "WinBoardShow"); // the camera clip's event
        Assert.True(fight.Ending.WinboardGO.activeSelf);
        EngineDriver.RunFor(3f);
        Assert.True(fight.Ending.WinboardGO.GetComponent<WinBoard>().VictoryLooseText.gameObject.activeSelf);
        NoScriptErrors();
    }
}
