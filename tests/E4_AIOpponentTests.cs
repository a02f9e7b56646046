using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>E4: AICombat attacks and blocks, AIMovement steps, MidPosition counts the fighters in the centre.</summary>
public class E4_AIOpponentTests : GameTest
{
    static void Place(FightScene fight, float distance) => fight.Player2.transform.position = fight.Player1.transform.position + new Vector3(distance, 0f, 0f);

    [Fact]
    public void E4_in_range_the_AI_attacks_and_blocks_tired_it_keeps_its_distance_and_the_centre_counts_both()
    {
        var fight = FightScene.QuickFight();
        fight.SkipToTheFight();
        var ai = fight.Player2.GetComponent<AICombat>();
        var red = fight.Player2.GetComponent<Animator>();
        Collider body1 = fight.Player1.GetComponent<Collider>(), body2 = fight.Player2.GetComponent<Collider>();

        // the physics: both fighters' capsules enter the centre's trigger; one leaves and comes back
        var mid = ai.MidPositionScript;
        EngineDriver.Send(mid.gameObject, "OnTriggerEnter", body1);
        EngineDriver.Send(mid.gameObject, "OnTriggerEnter", body2);
        EngineDriver.Send(mid.gameObject, "OnTriggerEnter", body2);
        Assert.Equal(2, mid.PlayersInTheRing);
        EngineDriver.Send(mid.gameObject, "OnTriggerExit", body1);
        Assert.Equal(1, mid.PlayersInTheRing);
        Assert.False(mid.Player1InsideBool);
        EngineDriver.Send(mid.gameObject, "OnTriggerEnter", body1);
        Assert.Equal(2, mid.PlayersInTheRing);

        // 1 m apart, both between clips: within three seconds the AI throws punches of more than one kind
        Place(fight, 1f);
        FightScene.Stand(fight.Player1);
        FightScene.Stand(fight.Player2);
        var attacks = new HashSet<int>();
        for (int i = 0; i < 90; i++)
        {
            EngineDriver.Step();
            attacks.Add(red.GetInteger("Attack"));
        }
        Assert.True(attacks.Count(a => a > 0) >= 2);

        // the chosen punch's clip arms its fist (AttackFunction), the physics brings it to player 1's body
        Assert.True(EngineDriver.RunUntil(() => red.GetInteger("Attack") > 0, 2f));
        var blue = fight.Player1.GetComponent<HealthScript>();
        var redInput = fight.Player2.GetComponent<InputScript>();
        EngineDriver.Send(fight.Player2, "AttackFunction", red.GetInteger("Attack"));
        foreach (var fist in new[] { redInput.MyLeftHand, redInput.MyRightHand })
            EngineDriver.Send(fist.gameObject, "OnTriggerEnter", fight.Spawn.BodyColliderPlayer1.GetComponent<Collider>());
        EngineDriver.Send(fight.Player2, "EndOfAttack");
        Assert.True(blue.life < blue.StartLife);
        Assert.Equal(blue.life.ToString("0."), blue.LifeText.text);

        // player 1's jab clip asks the AI to block (HeadBlockBool): it guards by its block chance, throws nothing
        // while guarding and lowers the guard within 1.25 s
        bool guarded = false;
        for (int i = 0; i < 20 && !guarded; i++)
        {
            EngineDriver.Send(fight.Player1, "HeadBlockBool");
            guarded = red.GetBool("BlockUp");
            if (!guarded) EngineDriver.Step(15);
        }
        Assert.True(guarded && ai.BlockingBool);
        EngineDriver.Send(fight.Player2, "EndOfAttack");
        Assert.True(EngineDriver.RunUntil(() => !red.GetBool("BlockUp"), 1.3f));
        Assert.Equal(0, red.GetInteger("Attack"));

        // 2.2 m away: fresh, it steps in; out of breath after seven punches' clips, it backs off and throws nothing
        Place(fight, 2.2f);
        Assert.True(EngineDriver.RunUntil(() => red.GetBool("StepForward"), 1f));
        for (int i = 0; i < 7; i++) EngineDriver.Send(fight.Player2, "AttackFunction", 1);
        EngineDriver.Send(fight.Player2, "EndOfAttack");
        Assert.Equal(0f, fight.Player2.GetComponent<HealthScript>().energy);
        Assert.True(EngineDriver.RunUntil(() => red.GetBool("BigStepBackward"), 0.5f));
        Assert.False(red.GetBool("StepForward"));
        Place(fight, 1f);
        EngineDriver.Step(10);
        Assert.True(ai.gotoncebelow20); // in reach, but under 20 energy it does not attack
        Assert.Equal(0, red.GetInteger("Attack"));
        NoScriptErrors();
    }

    [Fact]
    public void E4_a_defensive_AI_guards_as_it_steps_in_and_keeps_the_guard_for_a_random_part_of_a_second_less()
    {
        var fight = FightScene.QuickFight();
        fight.SkipToTheFight();
        var ai = fight.Player2.GetComponent<AICombat>();
        ai.AIMovement.DefensivBool = true; // as SpawnScript makes the career's defensive opponents
        FightScene.Stand(fight.Player1);
        FightScene.Stand(fight.Player2);
        Place(fight, 1.5f);

        var cuts = new List<float>();
        for (int i = 0; i < 900; i++)
        {
            bool guarding = ai.BlockingBool;
            EngineDriver.Step();
            if (!guarding && ai.BlockingBool) cuts.Add(ai.RandomBlockChanceTimer);
        }
        Assert.True(cuts.Count >= 3);
        Assert.Contains(cuts, c => c > 0f && c < 1f); // Random.Range(0, 100) / 100f, not the integer division's 0
        NoScriptErrors();
    }
}
