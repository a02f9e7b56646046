/*
 * Wires the training panel as its scene does, then checks that a ticket starts the stat sequences
 * and that the gains reach the fighter's saves only after collecting. TrainingPanel.Add fills the
 * script's widgets with Displays and hides its borders and buttons so the tests can see them
 * appear. It also gives the script two looping stage sequences that point back at it, plus one
 * flash sequence. The tests advance engine time with RunUntil and RunFor while the sequences play.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static AbilitiesScene;

/// <summary>The training panel as its scene wires TrainingPoints (also used by the ads tests).</summary>
internal static class TrainingPanel
{
    /// <summary>Adds TrainingPoints to the logic object: two looping stat sequences, one flash, the tickets counter.</summary>
    internal static TrainingPoints Add(GameObject logic)
    {
        logic.AddComponent<AudioSource>();
        logic.AddComponent<PlaySingleAudio>();
        var t = Displays(logic.AddComponent<TrainingPoints>());
        t.Training_Border_GO = Hidden("TrainingBorder");
        t.No_Tickets = Hidden("NoTickets");
        t.CollectButtonGO = Hidden("Collect");
        t.Watch_Btn = Hidden("WatchVideo");
        // Displays created this label active; hiding it lets the first test see StartTraining turn
        // it on.
        t.TrainingInProgress_Text.gameObject.SetActive(false);
        t.GlobalTraining_Tickets_GO = Label("Tickets").gameObject;
        t.GlobalTraining_Tickets_GO.AddComponent<GlobalTrainingTickets>();
        // ALL_Seq holds the looping power and health stages that report to this script; Sequences
        // holds one flash with no script.
        t.ALL_Seq = new[] { Stage("PowerSeq", t, power: true), Stage("HealthSeq", t, power: false) };
        t.Sequences = new[] { Stage("Flash", null, power: false) };
        t.EndSoundOfTrainingGO = Sound("EndSound");
        t.EndSeqOfTrainingGO = Sequence("EndSequence");
        return t;
    }

    static GameObject Stage(string name, TrainingPoints training, bool power)
    {
        var go = Hidden(name);
        go.AddComponent<AudioSource>();
        var s = go.AddComponent<UI_Training_Sequence>();
        s.SequenceFolder = "Sequences/" + name;
        // The flags follow from the arguments: PowerSeq gets Loop and Power, HealthSeq gets Loop
        // and Health, and the Flash (training null) gets none of the three.
        s.LoopBool = training != null;
        s.PowerBool = power;
        s.HealthBool = training != null && !power;
        s.TrainingP_Script = training;
        return go;
    }
}

/// <summary>C3: a training ticket buys random gains, applied to the fighter when collected.</summary>
public class C3_TrainingTests : GameTest
{
    [Fact]
    public void C3_a_ticket_starts_training_and_collecting_saves_the_gains()
    {
        AbilitiesScene.FirstRun();
        ObscuredPrefs.SetInt("TrainingTickets", 2);
        TrainingPoints training = null;
        Abillity_Script abilities = null;
        EngineDriver.LoadScene("Abilities", () =>
        {
            var logic = NewObject("Abilities");
            abilities = AbilitiesScene.Add(logic, multiplayer: false);
            training = TrainingPanel.Add(logic);
        });
        EngineDriver.Step();
        // The tickets label shows the 2 set before the load.
        Assert.Equal("2", training.GlobalTraining_Tickets_GO.GetComponent<Text>().text);

        training.StartTraining();
        Assert.Equal(1, ObscuredPrefs.GetInt("TrainingTickets"));
        Assert.Equal("1", training.GlobalTraining_Tickets_GO.GetComponent<Text>().text);
        Assert.True(training.Training_Border_GO.activeSelf);
        Assert.True(training.TrainingInProgress_Text.gameObject.activeSelf);
        Assert.False(training.CollectButtonGO.activeSelf);

        Assert.True(EngineDriver.RunUntil(() => training.CollectButtonGO.activeSelf, 5f)); // the sequences end
        Assert.False(training.ALL_Seq[0].activeSelf);
        // The expected gain is rebuilt from the rolled float. For example, PowerFloat 0.15 gives
        // 0.15 × 5 + 1.25 = 2, shown as "2", then saved as 100 + 2 = 102 and displayed as "102.0".
        float power = training.PowerFloat * 5 + 1.25f, health = training.HealthFloat * 5 + 1.25f;
        Assert.Equal(power.ToString("0"), training.PowerText.text);
        Assert.Equal(100f, ES2.Load<float>("My_LW_Fighter.txt?tag=Power")); // not yet collected

        training.EndTraining(); // the collect button
        Assert.False(training.Training_Border_GO.activeSelf);
        Assert.Equal("", training.PowerText.text);
        // The saves are read only after two seconds of engine time have passed since collecting.
        EngineDriver.RunFor(2.0f);
        Assert.Equal(100f + power, ES2.Load<float>("My_LW_Fighter.txt?tag=Power"), 0.01f);
        Assert.Equal(100f + health, ES2.Load<float>("My_LW_Fighter.txt?tag=Health"), 0.01f);
        Assert.Equal((100f + power).ToString("0.0"), abilities.Player1Power.text);
        NoScriptErrors();
    }

    [Fact]
    public void C3_without_a_ticket_nothing_starts()
    {
        // No FirstRun and no prefs, so TrainingTickets reads 0: StartTraining only shows
        // No_Tickets and starts no sequence.
        TrainingPoints training = null;
        EngineDriver.LoadScene("Abilities", () => training = TrainingPanel.Add(NewObject("Training")));
        EngineDriver.Step();

        training.StartTraining();
        Assert.True(training.No_Tickets.activeSelf);
        Assert.False(training.Training_Border_GO.activeSelf);
        Assert.False(training.ALL_Seq[0].activeSelf);
        Assert.Equal(0, ObscuredPrefs.GetInt("TrainingTickets"));
        NoScriptErrors();
    }
}
