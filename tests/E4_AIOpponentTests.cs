using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>E4: AICombat attacks and blocks, AIMovement steps, MidPosition counts the fighters in the centre.</summary>
public class E4_AIOpponentTests : GameTest
{
    // where the step clips' root motion would have taken the AI: nothing moves by itself here
    static void Place(FightScene fight, float distance) => fight.Player2.transform.position = fight.Player1.transform.position + new Vector3(distance, 0f, 0f);

    [Fact]
    public void E4_in_range_the_AI_attacks_and_blocks_tired_it_keeps_its_distance_and_the_centre_counts_both()
    {
        var fight = FightScene.QuickFight();
        fight.SkipToTheFight();
        var ai = fight.Player2.GetComponent<AICombat>();
        var red = fight.Player2.GetComponent<Animator>();
        Collider body1 = fight.Player1.GetComponent<Collider>(), body2 = fight.Player2.GetComponent<Collider>();

        // the physics: both fighters' capsules enter the centre's trigger (a second report counts once); one leaves
        var mid = ai.MidPositionScript;
        // body2 is reported twice but counts once, so two fighters are inside, not three.
        foreach (var body in new[] { body1, body2, body2 }) EngineDriver.Send(mid.gameObject, "OnTriggerEnter", body);
        Assert.Equal(2, mid.PlayersInTheRing);
        EngineDriver.Send(mid.gameObject, "OnTriggerExit", body1);
        Assert.Equal(1, mid.PlayersInTheRing);
        // Only body1 left, so only player 1's flag is cleared.
        Assert.False(mid.Player1InsideBool);
        EngineDriver.RunFor(1f); // StartScript empties the trigger every second; the physics reports who is inside again
        Assert.Equal(0, mid.PlayersInTheRing);
        foreach (var body in new[] { body1, body2 }) EngineDriver.Send(mid.gameObject, "OnTriggerEnter", body);
        Assert.Equal(2, mid.PlayersInTheRing);

        // 1 m apart, both between clips (Animator.Play: the layers' resting states): within three seconds the AI
        // throws punches of more than one kind
        Place(fight, 1f);
        FightScene.Stand(fight.Player1);
        FightScene.Stand(fight.Player2);
        var attacks = new HashSet<int>();
        // 90 steps make the three seconds. Attack is sampled each frame, so short-lived values are
        // caught.
        for (int i = 0; i < 90; i++)
        {
            EngineDriver.Step();
            attacks.Add(red.GetInteger("Attack"));
        }
        // At least two different non-zero attacks, not one punch repeated.
        Assert.True(attacks.Count(a => a > 0) >= 2);

        // the chosen punch's clip arms its fist (AttackFunction), the physics brings it to player 1's body
        Assert.True(EngineDriver.RunUntil(() => red.GetInteger("Attack") > 0, 2f));
        var blue = fight.Player1.GetComponent<HealthScript>();
        var redInput = fight.Player2.GetComponent<InputScript>();
        EngineDriver.Send(fight.Player2, "AttackFunction", red.GetInteger("Attack"));
        // Either fist may be armed by the chosen punch, so both are brought to player 1's body.
        foreach (var fist in new[] { redInput.MyLeftHand, redInput.MyRightHand })
            EngineDriver.Send(fist.gameObject, "OnTriggerEnter", fight.Spawn.BodyColliderPlayer1.GetComponent<Collider>());
        EngineDriver.Send(fight.Player2, "EndOfAttack");
        Assert.True(blue.life < blue.StartLife);
        Assert.Equal(blue.life.ToString("0."), blue.LifeText.text);

        // player 1's jab clip asks the AI to block (HeadBlockBool): it guards by its block chance, throws nothing
        // while guarding and lowers the guard within 1.25 s
        bool guarded = false;
        // Guarding is by chance, so up to 20 tries are made, 15 frames apart.
        for (int i = 0; i < 20 && !guarded; i++)
        {
            EngineDriver.Send(fight.Player1, "HeadBlockBool");
            guarded = red.GetBool("BlockUp");
            if (!guarded) EngineDriver.Step(15);
        }
        Assert.True(guarded && ai.BlockingBool);
        EngineDriver.Send(fight.Player2, "EndOfAttack");
        // 1.3 s leaves a small margin over the 1.25 s guard.
        Assert.True(EngineDriver.RunUntil(() => !red.GetBool("BlockUp"), 1.3f));
        Assert.Equal(0, red.GetInteger("Attack"));

        // 2.2 m away and fresh, it steps in; 1 m away but out of breath after seven punches' clips, it backs off
        // and, under 20 energy, throws nothing
        Place(fight, 2.2f);
        EngineDriver.RunFor(1f); // the combo it may have begun is over: its follow-ups need it within 1.95 m
        Assert.True(red.GetBool("StepForward"));
        Place(fight, 1f);
        // Seven punch clips take the AI's energy down to exactly 0.
        for (int i = 0; i < 7; i++) EngineDriver.Send(fight.Player2, "AttackFunction", 1);
        EngineDriver.Send(fight.Player2, "EndOfAttack");
        Assert.Equal(0f, fight.Player2.GetComponent<HealthScript>().energy);
        // Half a second lets AIMovement see the low energy and choose to back off.
        EngineDriver.RunFor(0.5f);
        Assert.True(red.GetBool("BigStepBackward") && ai.gotoncebelow20);
        Assert.False(red.GetBool("StepForward"));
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
        // The timer is read on the frame the guard goes up, where the cut has just been drawn; 900
        // frames give several guards.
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

    [Fact]
    public void E4_once_a_fight_the_AI_rages_faster_and_fresher_for_a_few_seconds()
    {
        var fight = FightScene.QuickFight();
        fight.SkipToTheFight();
        var rage = GameObject.Find("RageRed").GetComponent<RandomRage>();
        rage.RandomRangePercentage = 100f; // sure to rage at its first chance
        Animator blue = fight.Player1.GetComponent<Animator>(), red = fight.Player2.GetComponent<Animator>();
        var redHealth = fight.Player2.GetComponent<HealthScript>();
        float blueSpeed = blue.GetFloat("Speed"), redSpeed = red.GetFloat("Speed");
        // Stopping just before the interval ends lets the out-of-breath state be set before the
        // rage check, which then falls inside 0.2 s.
        EngineDriver.RunUntil(() => rage.RandomTimer > rage.Interval - 0.1f, rage.Interval);
        for (int i = 0; i < 7; i++) EngineDriver.Send(fight.Player2, "AttackFunction", 1); // seven punches' clips: out of breath

        Assert.True(EngineDriver.RunUntil(() => rage.RageBool, 0.2f));
        Assert.True(rage.RageImgPlayer.activeSelf);
        // Rage refills the AI's energy to its starting value.
        Assert.Equal(redHealth.StartEnergy, redHealth.energy);
        // Red speeds up by 15% and blue slows by 10%, compared to three decimals.
        Assert.Equal(redSpeed * 1.15f, red.GetFloat("Speed"), 3);
        Assert.Equal(blueSpeed * 0.9f, blue.GetFloat("Speed"), 3);

        // 9 s is past the 8.75 s rage.
        EngineDriver.RunFor(9f); // it lasts 8.75 s
        Assert.False(rage.RageBool || rage.RageImgPlayer.activeSelf);
        Assert.Equal((blueSpeed, redSpeed), (blue.GetFloat("Speed"), red.GetFloat("Speed"))); // each back at its own speed
        // Two more full intervals without rage show it comes only once a fight.
        EngineDriver.RunFor(rage.Interval * 2f);
        Assert.False(rage.RageBool); // once a fight
        NoScriptErrors();
    }
}
