/*
 * Checks scene changes made by LoadLevel, ContinuenExtScene and EXITgame against the scene model
 * of EngineDriver. A requested scene becomes active on the next Step, except where an assertion
 * follows the call directly. The PlayerPrefs key "MenuScene" holds the menu that back buttons
 * return to. Multiplayer entry depends on Connected_Bool, and quitting a fight depends on the
 * saved game mode and DoNotCalcLooseBool.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>A3: scene navigation through LoadLevel, ContinuenExtScene and EXITgame.</summary>
public class A3_SceneNavigationTests : GameTest
{
    /// <summary>
    /// Builds a LoadLevel whose loading screen and sign-in border start hidden; the back flag marks
    /// the instance used as a back button.
    /// </summary>
    static LoadLevel NewLoadLevel(bool back = false) => Spawn<LoadLevel>(l =>
    {
        l.BackBtn = back;
        l.LoadingScreen = NewObject("LoadingScreen");
        l.LoadingScreen.SetActive(false);
        l.PleaseConnectToGoogleplayBorder = NewObject("PleaseConnect");
        l.PleaseConnectToGoogleplayBorder.SetActive(false);
    });

    /// <summary>
    /// The LoadLevel is built inside the scene-load callback, so its start code runs with that
    /// scene active.
    /// </summary>
    static LoadLevel InScene(string scene)
    {
        LoadLevel l = null;
        EngineDriver.LoadScene(scene, () => l = NewLoadLevel());
        return l;
    }

    [Fact]
    public void A3_load_level_remembers_the_menu_and_back_returns_to_it()
    {
        LoadLevel back = null;
        // Registering "Store" means that loading it builds a back-button LoadLevel, captured in
        // back.
        EngineDriver.RegisterScene("Store", () => back = NewLoadLevel(back: true));
        LoadLevel menu = InScene("Career");
        GameObject loading = menu.LoadingScreen;

        menu.LoadLevelFunc("Store");
        // The loading screen shows at once, before the scene switch takes effect on Step.
        Assert.True(loading.activeSelf);
        EngineDriver.Step();
        Assert.Equal("Store", EngineDriver.ActiveScene);
        Assert.Equal("Career", PlayerPrefs.GetString("MenuScene"));

        // The argument is "MainMenu", yet the remembered "Career" is loaded, because the back
        // button goes to the saved menu scene.
        back.LoadLevelFunc("MainMenu");
        EngineDriver.Step();
        Assert.Equal("Career", EngineDriver.ActiveScene);
        NoScriptErrors();
    }

    [Fact]
    public void A3_multiplayer_entry_stays_shut_until_signed_in()
    {
        LoadLevel menu = InScene("MainMenu");

        menu.LoadLevelFunc_Multiplayer("Multiplayer");
        EngineDriver.Step();
        // Without Connected_Bool, the border shows and the scene does not change.
        Assert.True(menu.PleaseConnectToGoogleplayBorder.activeSelf);
        Assert.Equal("MainMenu", EngineDriver.ActiveScene);

        menu.Connected_Bool = true; // what MainGui sets after sign-in
        menu.LoadLevelFunc_Multiplayer("Multiplayer");
        EngineDriver.Step();
        Assert.Equal("Multiplayer", EngineDriver.ActiveScene);
        Assert.Equal("MainMenu", PlayerPrefs.GetString("MenuScene"));
        NoScriptErrors();
    }

    [Fact]
    public void A3_quitting_a_multiplayer_fight_counts_a_loss_unless_the_fight_ended()
    {
        ObscuredPrefs.SetInt("MultiplayerLooses", 2);
        ObscuredPrefs.SetInt("StageCounterMultiplayer", 5);
        LoadLevel quit = InScene("MMA_GameScene");
        // The "Multiplayer" game mode makes Exit_InGame return to the Multiplayer scene and record
        // the fight as lost.
        quit.SaveGameMode("Multiplayer");

        quit.Exit_InGame();
        EngineDriver.Step();
        Assert.Equal("Multiplayer", EngineDriver.ActiveScene);
        // Losses go from 2 to 3 and the stage counter from 5 to 4.
        Assert.Equal(3, ObscuredPrefs.GetInt("MultiplayerLooses"));
        Assert.Equal(4, ObscuredPrefs.GetInt("StageCounterMultiplayer"));

        // After the win board (WinBoard sets DoNotCalcLooseBool) leaving counts nothing more.
        quit = InScene("MMA_GameScene");
        quit.DoNotCalcLooseBool = true;
        quit.Exit_InGame();
        Assert.Equal(3, ObscuredPrefs.GetInt("MultiplayerLooses"));
        NoScriptErrors();
    }

    [Fact]
    public void A3_continue_goes_to_the_multiplayer_selection_after_an_event_else_to_the_fight()
    {
        // A value of 1 sends the Continue screen to the selection scene within 2 s of driver time
        // and resets the flag to 0. The second load below therefore goes to the fight.
        ObscuredPrefs.SetInt("Send_Multiplayer", 1); // what ScrollScript sets when an event is entered
        EngineDriver.LoadScene("EmptyScene", () => NewObject("Continue").AddComponent<ContinuenExtScene>());
        Assert.True(EngineDriver.RunUntilSceneLoad("MultiPlayerSelection", 2f));
        Assert.Equal(0, ObscuredPrefs.GetInt("Send_Multiplayer"));

        EngineDriver.LoadScene("EmptyScene", () => NewObject("Continue").AddComponent<ContinuenExtScene>());
        Assert.True(EngineDriver.RunUntilSceneLoad("MMA_GameScene", 2f));
        NoScriptErrors();
    }

    [Fact]
    public void A3_exit_quits_and_restart_reloads_the_fight()
    {
        var exit = Spawn<EXITgame>();
        exit.ExitGame();
        Assert.True(EngineDriver.QuitRequested);
        exit.RestartLevel();
        // RestartLevel loads the fight scene without a Step.
        Assert.Equal("MMA_GameScene", EngineDriver.ActiveScene);
    }
}
