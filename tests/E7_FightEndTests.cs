using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

public class E7_FightEndTests : GameTest
{
    [Fact]
    public void E7_probe()
    {
        var fight = FightScene.QuickFight();
        fight.SkipToTheFight();
        var other = fight.Player2.GetComponent<HealthScript>();
        other.life = 1f;
        var input = fight.Player1.GetComponent<InputScript>();
        EngineDriver.Send(fight.Player1, "AttackFunction", 1);
        EngineDriver.Send(input.MyLeftHand.gameObject, "OnTriggerEnter", fight.Spawn.BodyCollider_Player2.GetComponent<Collider>());
        EngineDriver.RunFor(30f);
        foreach (var e in EngineDriver.Exceptions) Console.WriteLine(e);
        NoScriptErrors();
    }
}
