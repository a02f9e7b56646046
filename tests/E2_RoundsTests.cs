using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>E2: StartScript's intro starts the fight; RoundTimer, RoundPoints and WinningByPoints run the rounds.</summary>
public class E2_RoundsTests : GameTest
{
    // what the AI's jab clip and the physics send when its left fist reaches player 1's body
    static void RedLandsAJab(FightScene fight)
    {
        // The order matters: the clip arms the fist before it touches the body, and EndOfAttack
        // closes the attack.
        EngineDriver.Send(fight.Player2, "AttackFunction", 1);
        EngineDriver.Send(fight.Spawn.LeftArm_Player2, "OnTriggerEnter", fight.Spawn.BodyColliderPlayer1.GetComponent<Collider>());
        EngineDriver.Send(fight.Player2, "EndOfAttack");
    }

    [Fact]
    public void E2_the_intro_starts_the_fight_each_round_is_scored_and_the_points_leader_wins()
    {
        var fight = FightScene.QuickFight();
        Text clock = fight.Timer.TimerText, round = fight.Timer.RoundText;
        EngineDriver.RunFor(12f); // the walk-ins of the red and the blue corner
        Assert.True(fight.Start.BlueCornerStart.activeSelf);
        Assert.False(fight.Touch.enabled);
        Assert.Equal("5:00", clock.text);
        Assert.Single(GameObject.Find("Announcer").GetComponent<AudioSource>().OneShots); // the welcome

        Assert.True(EngineDriver.RunUntil(() => fight.Touch.enabled, 5f));
        Assert.True(fight.Controller.enabled && fight.Start.JoyStickGO.activeSelf && fight.Player2.GetComponent<AICombat>().enabled);
        Assert.True(fight.Logic.GetComponent<ComboBarsScript>().ComboBarGO.activeSelf);
        Assert.Equal("Round 1", round.text);
        RedLandsAJab(fight);
        // With 0.1 s steps, just over a minute moves the clock from 5:00 to 4:00.
        EngineDriver.RunFor(60.5f, 0.1f);
        Assert.Equal("4:00", clock.text);

        // 241 s covers the four minutes left plus a margin.
        Assert.True(EngineDriver.RunUntil(() => fight.Points.ScoreGO.activeSelf, 241f, 0.1f)); // the bell
        Assert.Equal("0:00", clock.text);
        Assert.Equal("BoxingBell", fight.Start.SoundsGO.GetComponent<AudioSource>().clip.name);
        Assert.False(fight.Touch.enabled);
        var blue = fight.Player1.GetComponent<HealthScript>();
        Assert.True(blue.life < blue.StartLife); // what is left of the jab
        Assert.Equal("9", fight.Points.Player1RoundTexts[0].text); // red landed more
        Assert.Equal("10", fight.Points.Player2RoundTexts[0].text);

        Assert.True(EngineDriver.RunUntil(() => fight.Touch.enabled, 30f)); // the break in the corners, then round 2
        Assert.Equal("Round 2", round.text);
        Assert.Equal("5:00", clock.text);
        Assert.Equal(blue.StartLife, blue.life); // rested in the corner
        // An empty text means round 2 is not scored yet. 301 s covers a full five-minute round.
        Assert.True(EngineDriver.RunUntil(() => fight.Points.Player1RoundTexts[1].text != "", 301f, 0.1f));
        Assert.Equal("10", fight.Points.Player1RoundTexts[1].text); // even rounds go to the blue corner
        Assert.Equal("9", fight.Points.Player2RoundTexts[1].text);

        Assert.True(EngineDriver.RunUntil(() => fight.Touch.enabled, 30f));
        Assert.Equal("Round 3", round.text);
        RedLandsAJab(fight);
        Assert.True(EngineDriver.RunUntil(() => fight.Ending.WinnerByDecissionBool, 305f, 0.1f));
        // Three rounds scored 9, 10, 9 give 28 for blue; 10, 9, 10 give 29 for red.
        Assert.Equal("28", fight.Points.Player1PointsText.text);
        Assert.Equal("29", fight.Points.Player2PointsText.text);
        Assert.False(fight.Ending.Player1WinsBool); // the decision goes to the red corner
        Assert.Equal(29, fight.Decision.WinBoardGO.GetComponent<WinBoard>().Player2_WinningByPoints);
        Assert.False(fight.Touch.enabled || fight.Timer.enabled);
        NoScriptErrors();
    }

    [Fact]
    public void E2_skipping_the_intro_starts_the_fight_and_the_intro_does_not_come_back()
    {
        var fight = FightScene.QuickFight();
        EngineDriver.RunFor(1f);
        fight.Logic.GetComponent<SkipScript>().SkipIntro(); // the skip button
        Assert.False(fight.Start.SkipBtn.activeSelf);
        Assert.True(fight.MainCamera.activeSelf);
        Assert.True(EngineDriver.RunUntil(() => fight.Touch.enabled, 3f));

        // After a skip, the walk-in timers must not bring the corners or the start camera back.
        EngineDriver.RunFor(12.5f); // when the corners' walk-ins would have come
        Assert.False(fight.Start.RedCornerStart.activeSelf || fight.Start.BlueCornerStart.activeSelf);
        Assert.False(fight.Start.FirstStartCam.activeSelf);
        // The clock has run about 12 s since the fight started: 5:00 less 12 s is 4:48.
        Assert.Equal("4:48", fight.Timer.TimerText.text);
        NoScriptErrors();
    }
}
