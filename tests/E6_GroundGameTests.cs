using UnityEngine;
using Xunit;

/// <summary>E6: Tackle and CornerMiniGame: takedowns, ground strikes, submissions and the button-mash mini-game.</summary>
public class E6_GroundGameTests : GameTest
{
    static FightScene Fight()
    {
        var fight = FightScene.QuickFight();
        fight.SkipToTheFight();
        fight.Player2.transform.position = fight.Player1.transform.position + new Vector3(1f, 0f, 0f);
        EngineDriver.Step(3);
        return fight;
    }

    internal static CornerMiniGame MiniGame(FightScene fight) => fight.Player1.GetComponent<Tackle>().CornerMiniGame.GetComponent<CornerMiniGame>();

    // StartScript empties the centre's trigger every second; the physics then reports both fighters inside it again
    static void InTheCentre(FightScene fight)
    {
        var centre = fight.Player2.GetComponent<AICombat>().MidPositionScript.gameObject;
        EngineDriver.Send(centre, "OnTriggerEnter", fight.Player1.GetComponent<Collider>());
        EngineDriver.Send(centre, "OnTriggerEnter", fight.Player2.GetComponent<Collider>());
    }

    static void Tap(CornerMiniGame miniGame, int times)
    {
        for (int i = 0; i < times; i++) miniGame.ButtonPushEnergy();
    }

    // player 1's takedown: the super button the AI's health charged with the style's takedown ("G") starts the slam,
    // whose clip holds at the grip (RejectTacle) for the mini-game, then lands (TakeDownDamage, ActivateGroundLogic)
    internal static void TakeDown(FightScene fight, int taps)
    {
        var input = fight.Player1.GetComponent<InputScript>();
        input.SuperBtn1Int = 3;
        input.SuperBtn1();
        EngineDriver.Send(fight.Player1, "RejectTacle");
        Tap(MiniGame(fight), taps);
        EngineDriver.Send(fight.Player1, "TakeDownDamage", 0);
        EngineDriver.Send(fight.Player1, "ActivateGroundLogic");
    }

    // ground punches: the button (RegularAttacks), the punch's clip playing and its hit event (Player1GroundAttack)
    static void Strike(FightScene fight, int strikes)
    {
        for (int i = 0; i < strikes; i++)
        {
            fight.Player1.GetComponent<Tackle>().RegularAttacks();
            fight.Player1.GetComponent<Animator>().Play("Ground_RightJab", 5);
            EngineDriver.Send(fight.Player1, "Player1GroundAttack", 0);
            EngineDriver.Step(10);
        }
    }

    [Fact]
    public void E6_a_takedown_starts_the_ground_game_strikes_hurt_and_a_submission_held_by_mashing_wins()
    {
        var fight = Fight();
        var red = fight.Player2.GetComponent<HealthScript>();
        var ai = fight.Player2.GetComponent<AICombat>();
        var tackle = fight.Player1.GetComponent<Tackle>();
        var miniGame = MiniGame(fight);
        float full = red.life;

        var input = fight.Player1.GetComponent<InputScript>();
        input.SuperBtn1Int = 3;
        input.SuperBtn1();
        Assert.True(fight.Player1.GetComponent<Animator>().IsTriggerSet("SlamAttacker") && fight.Player2.GetComponent<Animator>().IsTriggerSet("SlamDefender"));
        Assert.True(miniGame.gameObject.activeSelf && miniGame.PlayerTackleDown);
        Assert.False(fight.Touch.enabled || fight.Controller.JoyStickGO.activeSelf || input.SuperPunchBtn1.activeSelf);
        EngineDriver.Send(fight.Player1, "RejectTacle"); // the slam clip holds at the grip
        Tap(miniGame, 11); // ten quick taps fill the bar: the takedown goes through
        Assert.False(miniGame.gameObject.activeSelf);
        Assert.True(tackle.GroundBarGO.activeSelf);

        EngineDriver.Send(fight.Player1, "TakeDownDamage", 0); // the slam clip lands
        EngineDriver.Send(fight.Player1, "ActivateGroundLogic");
        Assert.Equal(full - (tackle.TakeDownDamageF[0] * red.DefenceValue + 3f), red.life, 1);
        Assert.True(ai.GroundBool2 && tackle.Activ_Ground_Bar.activeSelf);
        Assert.False(fight.Player2.GetComponent<AIMovement>().enabled || tackle.Player1_LAY_On_Ground_Bool);

        float landed = red.life;
        Strike(fight, 20);
        float punch = tackle.Damage_RegularPunches * -tackle.MultiplyDmgValue * red.DefenceValue + 3f;
        Assert.Equal(landed - 20 * punch, red.life, 0);
        Assert.Equal(red.life.ToString("0."), red.LifeText.text);
        Assert.True(red.SuperGroundBtn1.activeSelf && red.SuperGroundBtn2.activeSelf && red.SuperGroundBtn3.activeSelf); // every 7th: elbow, hammer, submission

        tackle.RandomSubmission(); // the submission button: the style's submission, a guillotine
        Assert.True(fight.Player1.GetComponent<Animator>().IsTriggerSet("GuitineAttacker"));
        Assert.True(EngineDriver.RunUntil(() => miniGame.Player1_DMG_MiniGame, 3.1f));
        Assert.True(miniGame.gameObject.activeSelf);
        for (int i = 0; i < 150 && !fight.Ending.WinnerBySubmission; i++) // a tap a frame: each one chokes
        {
            miniGame.ButtonPushEnergy();
            EngineDriver.Step();
        }
        Assert.True(fight.Ending.WinnerBySubmission && fight.Ending.Player1WinsBool && fight.Ending.EndingOnGroundBool);
        Assert.Equal(0f, red.life);
        Assert.False(fight.Player2.GetComponent<AICombat>().enabled);
        NoScriptErrors();
    }

    [Fact]
    public void E6_tapping_too_slowly_the_defender_escapes_the_submission_and_both_stand_up()
    {
        var fight = Fight();
        var red = fight.Player2.GetComponent<HealthScript>();
        var miniGame = MiniGame(fight);
        TakeDown(fight, 11);
        Strike(fight, 20);
        fight.Player1.GetComponent<Tackle>().RandomSubmission();
        Assert.True(EngineDriver.RunUntil(() => miniGame.Player1_DMG_MiniGame, 3.1f));
        float caught = red.life;

        for (int i = 0; i < 11; i++) // a tap every half second: the bar never fills, and after 5 s the AI is out
        {
            miniGame.ButtonPushEnergy();
            EngineDriver.Step(15);
        }
        Assert.False(miniGame.Player1_DMG_MiniGame || miniGame.gameObject.activeSelf);
        Assert.True(red.life < caught && red.life > 0f);
        Assert.Equal(500, fight.Player1.GetComponent<Animator>().GetInteger("SubmissionInt")); // both get up
        Assert.Equal(500, fight.Player2.GetComponent<Animator>().GetInteger("SubmissionInt"));

        var ai = fight.Player2.GetComponent<AICombat>();
        Assert.True(EngineDriver.RunUntil(() => fight.Touch.enabled, 1f));
        Assert.False(ai.GroundBool2 || fight.Player1.GetComponent<Tackle>().GroundBarGO.activeSelf);
        Assert.True(ai.enabled && fight.Player2.GetComponent<AIMovement>().enabled && fight.Controller.JoyStickGO.activeSelf);
        Assert.True(fight.Player1.GetComponent<Tackle>().AllButtonsGO.activeSelf && fight.Player1.GetComponent<LookAtScript>().enabled);
        Assert.False(fight.Ending.KO_Bool || fight.Ending.WinnerBySubmission);

        // the AI under the player tries to get up (Submission2(0)); untapped, it gets up; at its next try the bar still drains
        for (int attempt = 0; attempt < 2; attempt++)
        {
            TakeDown(fight, 11);
            fight.Player2.GetComponent<Tackle>().Submission2(0);
            Assert.True(miniGame.PlayerGetTackledContinue && miniGame.gameObject.activeSelf);
            if (attempt == 0) Assert.True(EngineDriver.RunUntil(() => fight.Touch.enabled, 5f));
        }
        Tap(miniGame, 3);
        EngineDriver.Step(10);
        Assert.True(miniGame.CurrentSize < 3f);
        NoScriptErrors();
    }

    [Fact]
    public void E6_the_AI_takes_down_only_with_both_in_the_centre_quick_taps_reject_it_else_it_ends_on_top()
    {
        var fight = Fight();
        var ai = fight.Player2.GetComponent<AICombat>();
        var miniGame = MiniGame(fight);
        ai.GroundTakeDowns(); // what AICombat's Update decides once the fight has gone on
        Assert.False(ai.GroundBool2); // nobody has entered the centre's trigger yet
        InTheCentre(fight);
        ai.GroundTakeDowns();
        Assert.True(ai.GroundBool2 && miniGame.AI_TackleDownBool && miniGame.gameObject.activeSelf);
        Assert.False(fight.Touch.enabled);
        Tap(miniGame, 11);
        Assert.True(fight.Player1.GetComponent<Animator>().GetBool("RejectTacle") && fight.Player2.GetComponent<Animator>().GetBool("RejectTacle"));
        Assert.False(miniGame.gameObject.activeSelf);
        Assert.True(EngineDriver.RunUntil(() => fight.Touch.enabled, 1.5f)); // back on their feet
        Assert.False(ai.GroundBool2);
        InTheCentre(fight);
        ai.GroundTakeDowns();
        Assert.False(miniGame.AI_TackleDownBool); // no new takedown until 1.5 s after the first one ended

        EngineDriver.RunFor(1.5f);
        InTheCentre(fight);
        ai.GroundTakeDowns();
        Assert.True(miniGame.AI_TackleDownBool);
        EngineDriver.RunFor(2.6f); // no taps
        Assert.False(miniGame.AI_TackleDownBool);
        EngineDriver.Send(fight.Player2, "ActivateGroundLogic"); // the AI's takedown clip lands
        Assert.True(ai.AI_IsON_TOP_Ground_Bool && fight.Player1.GetComponent<Tackle>().Player1_LAY_On_Ground_Bool);
        Assert.True(fight.Player2.GetComponent<Tackle>().Passiv_Ground_Bar.activeSelf);
        NoScriptErrors();
    }
}
