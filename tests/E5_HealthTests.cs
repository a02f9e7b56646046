using UnityEngine;
using Xunit;

/// <summary>E5: HealthScript takes the hits (GetLife2), spends and regains stamina, fills the critical meter and ends the fight.</summary>
public class E5_HealthTests : GameTest
{
    // what player 1's punch clip and the physics send: the clip arms a fist and sets the pending damage (AttackFunction),
    // the armed fist reaches the AI's body (OnTriggerEnter), the clip ends (EndOfAttack)
    static void Land(FightScene fight, int attack)
    {
        var input = fight.Player1.GetComponent<InputScript>();
        EngineDriver.Send(fight.Player1, "AttackFunction", attack);
        foreach (var fist in new[] { input.MyLeftHand, input.MyRightHand })
            EngineDriver.Send(fist.gameObject, "OnTriggerEnter", fight.Spawn.BodyCollider_Player2.GetComponent<Collider>());
        EngineDriver.Send(fight.Player1, "EndOfAttack");
    }

    static FightScene Fight()
    {
        var fight = FightScene.QuickFight();
        fight.SkipToTheFight();
        FightScene.Stand(fight.Player1); // Animator.Play: both between clips, as the clips leave their layers
        FightScene.Stand(fight.Player2);
        return fight;
    }

    [Fact]
    public void E5_a_hit_costs_its_damage_a_guard_takes_it_stamina_comes_back_and_zero_health_is_a_KO()
    {
        var fight = Fight();
        HealthScript red = fight.Player2.GetComponent<HealthScript>(), blue = fight.Player1.GetComponent<HealthScript>();
        var redAnim = fight.Player2.GetComponent<Animator>();
        // One landed jab costs jab x 1.1 + 15. For 100 after defence that is 125.
        float jab = -fight.Player1.GetComponent<InputScript>().AttackListDmg[1] * red.DefenceValue; // the jab's damage after defence
        float full = red.life;

        Land(fight, 1);
        Assert.Equal(full - (jab * 1.1f + 15f), red.life, 2); // a punch hits 10% harder, plus 15
        Assert.Equal(red.life.ToString("0."), red.LifeText.text);
        // A punch costs 10 stamina, x 1.9 for the player: 19.
        Assert.Equal(blue.StartEnergy - 19f, blue.energy, 2); // the punch cost 10 stamina, x 1.9 for the player

        // player 1's next jab clip makes the AI guard (HeadBlockBool); two blocked punches break the guard, the third lands
        fight.Player2.GetComponent<AICombat>().Blockchance = 100; // an opponent who always guards
        EngineDriver.Send(fight.Player1, "HeadBlockBool");
        Assert.True(redAnim.GetBool("BlockUp"));
        float guarded = red.life;
        // The first blocked punch adds a block and costs no health. The second breaks the guard,
        // and only the third lands.
        Land(fight, 4);
        Assert.Equal(guarded, red.life);
        Assert.Equal(1, fight.Player2.GetComponent<InputScript>().TotalBlocks);
        Land(fight, 1);
        Assert.Equal(guarded, red.life);
        Assert.True(redAnim.GetBool("BlockBreaker"));
        Assert.False(redAnim.GetBool("BlockUp"));
        Land(fight, 1);
        float afterHits = red.life;
        Assert.Equal(guarded - (jab * 1.1f + 15f), afterHits, 2);

        // two seconds without a hit: 40% of each landed punch heals; player 1's stamina fills up again
        EngineDriver.RunFor(3f);
        // Healing uses the damage without the 10%: 40% of (jab + 15) for each of two punches. For
        // a jab of 100 that is 2 x 46 = 92.
        Assert.Equal(afterHits + 2 * 0.4f * (jab + 15f), red.life, 1);
        Assert.True(EngineDriver.RunUntil(() => blue.energy == blue.StartEnergy, 1f));
        // One more frame lets the energy text catch up with the full value.
        EngineDriver.Step();
        Assert.Equal(blue.StartEnergy.ToString("0."), blue.EnergyText.text);

        // later in the fight: the punch that takes the last health knocks the AI out
        red.life = 50f;
        Land(fight, 1);
        Assert.Equal(0f, red.life);
        Assert.Equal("0", red.LifeText.text);
        Assert.True(fight.Ending.KO_Bool && fight.Ending.Player1WinsBool);
        Assert.Equal(1, fight.Ending.LastPunchInt);
        Assert.Equal(2, redAnim.GetInteger("KO")); // the fall after a jab
        Assert.False(fight.Touch.enabled || fight.Controller.enabled || fight.Timer.TimerText.gameObject.activeSelf);
        Assert.False(fight.Player2.GetComponent<AICombat>().enabled || fight.Player2.GetComponent<AIMovement>().enabled);
        // A punch after the KO leaves life at 0.
        Land(fight, 1);
        Assert.Equal(0f, red.life);
        EngineDriver.RunFor(1f);
        NoScriptErrors();
    }

    [Fact]
    public void E5_six_hits_charge_a_super_button_a_run_of_hits_hurts_badly_and_seven_more_knock_out()
    {
        var fight = Fight();
        HealthScript red = fight.Player2.GetComponent<HealthScript>(), blue = fight.Player1.GetComponent<HealthScript>();
        var input = fight.Player1.GetComponent<InputScript>();

        // SuperPunchIntervall landed hits show the first special button.
        for (int i = 0; i < red.SuperPunchIntervall; i++) Land(fight, 1);
        Assert.True(input.SuperPunchBtn1.activeSelf); // the fighting style's first special: a punch
        Assert.Equal(1, input.SuperBtn1Int);
        Assert.Equal(red.PunchImage[0], input.SuperPunchBtn1.GetComponent<UnityEngine.UI.Image>().sprite);

        int hits = red.SuperPunchIntervall;
        // The 10 frames between hits keep them a run, and 40 hits cap the loop if the critical
        // state never comes.
        while (!red.CriticalDamageBool && hits++ < 40)
        {
            EngineDriver.Step(10);
            Land(fight, 1);
        }
        Assert.True(red.CriticalCounter > red.MaxStepsCounter);
        Assert.True(red.BodyImage.GetComponent<Animator>().enabled && red.SubCamGO.GetComponent<ColorCorrectionCurves>().enabled);
        Assert.Equal(blue.StartEnergy, blue.energy); // the hurt fighter's opponent gets its breath back
        Assert.True(fight.Player2.GetComponent<AICombat>().NoAttacksAIBool2 && fight.Player2.GetComponent<Animator>().GetBool("Injured"));

        // Once hurt, six more hits leave health above 0 and the seventh is the KO.
        for (int i = 0; i < 6; i++) Land(fight, 1);
        Assert.False(fight.Ending.KO_Bool);
        Assert.True(red.life > 0f);
        Land(fight, 1);
        Assert.True(fight.Ending.KO_Bool && fight.Ending.Player1WinsBool);
        Assert.Equal(0f, red.life);
        NoScriptErrors();
    }
}
