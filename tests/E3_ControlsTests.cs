using UnityEngine;
using Xunit;

/// <summary>E3: TouchScript turns taps and swipes into Controller's punches; InputScript and HitScript land them.</summary>
public class E3_ControlsTests : GameTest
{
    // a finger down and up again one frame later (1920 x 1080 screen: the upper half aims at the head)
    static void Touch(float x0, float y0, float x1, float y1)
    {
        // Began and Ended each get their own frame. TouchScript sees the tap only across two
        // frames.
        Input.SetTouches(new Touch { phase = TouchPhase.Began, position = new Vector2(x0, y0) });
        EngineDriver.Step();
        Input.SetTouches(new Touch { phase = TouchPhase.Ended, position = new Vector2(x1, y1) });
        EngineDriver.Step();
    }

    static Touch Finger(int id, TouchPhase phase, float x, float y) => new Touch { fingerId = id, phase = phase, position = new Vector2(x, y) };

    // what the punch's clip and the physics send: the clip arms the fist, the fist reaches the other body
    static void Land(FightScene fight, int attack, HitScript fist)
    {
        EngineDriver.Send(fight.Player1, "AttackFunction", attack);
        EngineDriver.Send(fist.gameObject, "OnTriggerEnter", fight.Spawn.BodyCollider_Player2.GetComponent<Collider>());
    }

    [Fact]
    public void E3_a_tap_is_a_head_jab_and_a_swipe_a_hook_as_the_joystick_finger_lifts_and_each_lowers_the_opponents_health()
    {
        var fight = FightScene.QuickFight();
        fight.SkipToTheFight();
        var anim = fight.Player1.GetComponent<Animator>();
        var input = fight.Player1.GetComponent<InputScript>();
        var other = fight.Player2.GetComponent<HealthScript>();
        float full = other.life;

        // y = 800 is in the upper half of a 1080-high screen, so the tap aims at the head.
        Touch(960, 800, 960, 800);
        Assert.Equal(1, anim.GetInteger("Attack")); // the left jab to the head
        // Land leaves the attack open; EndOfAttack is sent separately so the hit is counted before
        // the clip ends.
        Land(fight, 1, input.MyLeftHand);
        EngineDriver.Send(fight.Player1, "EndOfAttack");
        float afterJab = other.life;
        Assert.True(afterJab < full);
        // The life text is life rounded to whole units ("0.").
        Assert.Equal(afterJab.ToString("0."), other.LifeText.text);

        // the swipe begins beside the joystick's finger, which lifts; Input then lists the swipe first, then alone
        Input.SetTouches(Finger(0, TouchPhase.Began, 300, 300), Finger(1, TouchPhase.Began, 800, 800));
        EngineDriver.Step();
        Input.SetTouches(Finger(0, TouchPhase.Ended, 300, 300), Finger(1, TouchPhase.Moved, 1000, 810));
        EngineDriver.Step();
        Input.SetTouches(Finger(1, TouchPhase.Ended, 1100, 820));
        EngineDriver.Step();
        Assert.Equal(5, anim.GetInteger("Attack")); // the hook, with the right after a left
        Land(fight, 5, input.MyRightHand);
        Assert.True(other.life < afterJab);
        Assert.Equal(other.life.ToString("0."), other.LifeText.text);
        // The jab and the hook are the round's two hits.
        Assert.Equal(2, input.RoundHits);
        NoScriptErrors();
    }

    [Fact]
    public void E3_a_punch_lands_once_low_taps_go_to_the_body_and_the_joystick_moves_and_a_tired_fighter_cannot_punch()
    {
        var fight = FightScene.QuickFight();
        fight.SkipToTheFight();
        var anim = fight.Player1.GetComponent<Animator>();
        var input = fight.Player1.GetComponent<InputScript>();
        var other = fight.Player2.GetComponent<HealthScript>();

        // y = 200 is in the lower half, so the tap goes to the body.
        Touch(960, 200, 960, 200);
        Assert.Equal(7, anim.GetInteger("Attack")); // the left jab to the body
        Land(fight, 7, input.MyLeftHand);
        float afterOneHit = other.life;
        EngineDriver.Send(input.MyLeftHand.gameObject, "OnTriggerEnter", fight.Spawn.BodyCollider_Player2.GetComponent<Collider>());
        Assert.Equal(afterOneHit, other.life); // the same fist still touching: no second hit
        Assert.Equal(1, input.RoundHits);
        EngineDriver.Send(fight.Player1, "EndOfAttack");

        var forward = GameObject.Find("Forward").GetComponent<SendInput>();
        // Pressing sets ForwardBool and releasing clears it; both come from the same SendInput
        // component.
        forward.ZControllerP2(); // the joystick's forward button held
        Assert.True(anim.GetBool("ForwardBool"));
        forward.ZControllerP();
        Assert.False(anim.GetBool("ForwardBool"));

        for (int i = 0; i < 4; i++) EngineDriver.Send(fight.Player1, "AttackFunction", 1); // four more punches thrown
        EngineDriver.Send(fight.Player1, "EndOfAttack");
        Assert.True(fight.Controller.MyHealthScript.energy < 30f); // out of breath
        // Below 30 energy a tap starts no attack: Attack stays 0.
        Touch(960, 800, 960, 800);
        Assert.Equal(0, anim.GetInteger("Attack"));
        NoScriptErrors();
    }

    [Fact]
    public void E3_with_the_dodge_button_pressed_the_player_dodges_the_AIs_jab()
    {
        var fight = FightScene.QuickFight();
        fight.SkipToTheFight();
        fight.Player2.transform.position = fight.Player1.transform.position + new Vector3(1f, 0f, 0f);
        // Three frames give LookAtScript time to measure the 1 m gap before the dodge is checked.
        EngineDriver.Step(3); // LookAtScript measures the distance
        FightScene.Stand(fight.Player1);
        var blue = fight.Player1.GetComponent<Animator>();

        // The dodge must be active before the AI's clip sends SendDodge. DodgeInt then takes the
        // value sent, 2.
        fight.Controller.DodgeActiv(); // the dodge button
        EngineDriver.Send(fight.Player2, "SendDodge", 2); // the AI's jab clip
        Assert.Equal(2, blue.GetInteger("DodgeInt"));
        NoScriptErrors();
    }
}
