/*
 * Drives the tutorial from start to finish through one shared fight scene builder and one long
 * test. TutorialScene attaches the tutorial's panels, sounds and fighters to a freshly built fight
 * scene. The test then calls the panel button methods in the order the player would, and sends the
 * walk and punch reports that the clips would send. It checks the ticks, sounds, coin balance and
 * next scene along the way. It then runs the scene a second time to show that the reward and the
 * customization detour happen only once.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>G1: the tutorial in the fight scene: the chosen track's steps, the one-time reward, the exit.</summary>
public class G1_TutorialTests : GameTest
{
    // The fight scene as the tutorial uses it: the tutorial's object and panels, the fighters' walk clips
    // reporting through Tutorial_Send on player 1.
    static TutorialScript TutorialScene()
    {
        // t is assigned inside the build callback, so returning it relies on FightScene.Build
        // running that callback before it returns.
        TutorialScript t = null;
        FightScene.Build(f =>
        {
            // Both objects get the tutorial flag, so the scene's start-up takes the tutorial path
            // instead of a normal fight.
            f.Spawn.TutorialBool = f.Start.TutorialBool = true;
            var go = new GameObject("Tutorial");
            go.AddComponent<AudioSource>();
            go.AddComponent<PlaySingleAudio>();
            t = go.AddComponent<TutorialScript>();
            // Every panel gets an Image so that Tick can read its colour later. Panels start
            // hidden unless active is passed.
            GameObject Panel(string name, bool active = false, GameObject parent = null)
            {
                var p = new GameObject(name);
                p.AddComponent<Image>();
                // Unity's bool conversion of a GameObject is false for null, so top-level panels
                // stay unparented.
                if (parent) p.transform.SetParent(parent.transform);
                p.SetActive(active);
                return p;
            }
            t.Player1GO = f.Player1;
            t.Player2GO = f.Player2;
            t.ControllerGO = f.Logic;
            t.Main_Cam = f.MainCamera;
            t.Joy_Stick_GO = f.Start.JoyStickGO;
            t.JoyStick_Off_Check_Quit_GO = f.Start.OptionsS;
            t.SoundGO = new GameObject("TutorialSound");
            t.SoundGO.AddComponent<AudioSource>();
            t.CashSound = new AudioClip { name = "Cash" };
            t.Welcome_Border = Panel("Welcome");
            t.Session1_Border_GO_1 = Panel("Session1_1", true);
            t.Session1_Border_GO_2 = Panel("Session1_2");
            t.WalkingGrpGO = Panel("Walking");
            // The four walk items are active but sit under the inactive Walking group, so they
            // stay hidden until the group is shown.
            t.WalkForwardGO = Panel("Forward", true, t.WalkingGrpGO);
            t.WalkBackwardGO = Panel("Backward", true, t.WalkingGrpGO);
            t.WalkLeftGO = Panel("Left", true, t.WalkingGrpGO);
            t.WalkRightGO = Panel("Right", true, t.WalkingGrpGO);
            t.Session1_Border_GO_3 = Panel("Session1_3");
            t.Players_Border_GO = Panel("Players");
            t.All_PUnches_GrpGO = Panel("Punches");
            t.Jabs_GO = Panel("Jab", true, t.All_PUnches_GrpGO);
            t.Hook_GO = Panel("Hook", true, t.All_PUnches_GrpGO);
            t.Uppercut_GO = Panel("Uppercut", true, t.All_PUnches_GrpGO);
            t.BodyPunches_Bool = Panel("BodyPunch", true, t.All_PUnches_GrpGO);
            t.Next_Event_Moves_GO = Panel("NextEvent");
            t.CoinsGO = Panel("Coins", true);
            t.End_TutoriaL_GO = Panel("EndTutorial");
            t.Completed_10K_COins_GO = Panel("Completed");
            f.Touch.TutorialGO = go;
            // The test sends move and punch strings to player 1. This component relays them to the
            // tutorial object named in TutorialGO.
            var send = f.Player1.AddComponent<Tutorial_Send>();
            send.TutorialBool = true;
            send.TutorialGO = go;
        });
        return t;
    }

    /// <summary>
    /// A step counts as ticked when its Image colour is Color.green.
    /// </summary>
    static Color Tick(GameObject step) => step.GetComponent<Image>().color;

    [Fact]
    public void G1_the_basics_track_starts_ticks_off_the_moves_rewards_once_and_leads_on()
    {
        // The start balance of 100 makes the reward measurable: 100 plus the first-time reward
        // gives the 2600 checked after END_TUTORIAL.
        ObscuredPrefs.SetInt("Silver", 100);
        ES2.Save("QuickFight", "Current_GameMode.txt?tag=Name"); // the last mode the menu saved; the scene's venue reads it
        Spawn<Tutorial_Selection>().TutorialSelection(1); // the menu's "basics" button
        var t = TutorialScene();
        // One frame lets the scene's start-up code show the welcome state before it is checked.
        EngineDriver.Step();
        Assert.True(t.Welcome_Border.activeSelf);
        // Touch input and the walking steps stay off until the welcome button is pressed.
        Assert.False(t.ControllerGO.GetComponent<TouchScript>().enabled || t.WalkingGrpGO.activeSelf);
        Assert.True(t.Player1GO.GetComponent<HealthScript>().TutorialBool && t.Player2GO.GetComponent<HealthScript>().TutorialBool);

        t.Session_Movment_1(); // the welcome panel's button
        var touch = t.ControllerGO.GetComponent<TouchScript>();
        Assert.False(t.Welcome_Border.activeSelf);
        Assert.True(t.WalkingGrpGO.activeSelf && t.Joy_Stick_GO.activeSelf && touch.enabled && touch.TutorialBool && touch.No_BigSwipeBool);

        // the walk clips report each direction; each ticks once
        EngineDriver.Send(t.Player1GO, "Tutorial_Send_MoveString", "Forward");
        // The repeated Forward must not tick or play again. Three reports with two new directions
        // give the play count of 2 asserted below.
        EngineDriver.Send(t.Player1GO, "Tutorial_Send_MoveString", "Forward");
        EngineDriver.Send(t.Player1GO, "Tutorial_Send_MoveString", "Left");
        Assert.Equal(Color.green, Tick(t.WalkForwardGO));
        Assert.Equal(Color.green, Tick(t.WalkLeftGO));
        Assert.NotEqual(Color.green, Tick(t.WalkBackwardGO));
        Assert.Equal(2, t.GetComponent<AudioSource>().PlayCount);
        EngineDriver.Send(t.Player1GO, "Tutorial_Send_MoveString", "Backward");
        EngineDriver.Send(t.Player1GO, "Tutorial_Send_MoveString", "Right");
        // All four directions are ticked, but the switch to the next panel is delayed, so the
        // walking group is still showing.
        Assert.True(t.WalkingGrpGO.activeSelf);
        EngineDriver.RunFor(1.1f); // "yes!", then the next panel
        Assert.False(t.WalkingGrpGO.activeSelf || t.Joy_Stick_GO.activeSelf || touch.enabled);
        Assert.True(t.Session1_Border_GO_2.activeSelf);

        t.Start_Punching_Event(); // the punches panel's button; the punch clips report each punch
        // All four punch names are reported; each one must turn its own step green.
        foreach (string punch in new[] { "Jab", "Hook", "Uppercut", "BodyPunch" })
            EngineDriver.Send(t.Player1GO, "Tutorial_Send_PunchString", punch);
        Assert.All(new[] { t.Jabs_GO, t.Hook_GO, t.Uppercut_GO, t.BodyPunches_Bool }, p => Assert.Equal(Color.green, Tick(p)));
        EngineDriver.RunFor(1.1f);
        Assert.False(t.All_PUnches_GrpGO.activeSelf);
        Assert.True(t.Next_Event_Moves_GO.activeSelf);

        t.END_TUTORIAL();
        // This is the first completion, so the reward is added once: 100 + 2500 = 2600.
        Assert.Equal(2600, ObscuredPrefs.GetInt("Silver"));
        Assert.True(t.End_TutoriaL_GO.activeSelf && t.Completed_10K_COins_GO.activeSelf);
        Assert.False(t.CoinsGO.activeSelf);
        Assert.Equal("Cash", t.SoundGO.GetComponent<AudioSource>().clip.name);
        t.LoadLevel(); // the end panel's button
        Assert.Equal("Customization", EngineDriver.ActiveScene); // the first time: make your fighter
        NoScriptErrors();

        // a second time through the tutorial: no reward, back to the menu
        t = TutorialScene();
        EngineDriver.Step();
        // Finishing a second time leaves the balance at 2600 and keeps the completed panel hidden.
        t.END_TUTORIAL();
        Assert.Equal(2600, ObscuredPrefs.GetInt("Silver"));
        Assert.True(t.End_TutoriaL_GO.activeSelf);
        Assert.False(t.Completed_10K_COins_GO.activeSelf);
        t.LoadLevel();
        // One more frame passes before the active scene is read here.
        EngineDriver.Step();
        Assert.Equal("MainMenu", EngineDriver.ActiveScene);
        NoScriptErrors();
    }
}
