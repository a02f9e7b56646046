/*
 * Checks the settings panel and the music loop that is carried between scenes, looking at what the
 * player sees and what the audio system holds. MusicLoop spawns a MusicBetweenScenes that clones a
 * template holding an AudioSource, then returns that clone by name. Because it can be called again
 * after a scene load, it shows whether a second copy appears. The first test steps once so
 * AI_Options shows the saved values, then follows quality, music and sound through two scene loads
 * and a restart. The second test checks that panels and pausing stop and resume time.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A5: the settings panel (AI_Options) saves music and sound; the other scenes apply what is saved.</summary>
public class A5_SettingsTests : GameTest
{
    static GameObject MusicLoop()
    {
        var template = NewObject("LoopSound");
        template.AddComponent<AudioSource>();
        Spawn<MusicBetweenScenes>(m => { m.MusicLoopSceneBool = true; m.InstantiateGO = template; });
        // Unity names instantiated copies with a (Clone) suffix, so this finds the copy and not
        // the template.
        return GameObject.Find("LoopSound(Clone)");
    }

    [Fact]
    public void A5_music_and_sound_buttons_toggle_save_and_are_applied_in_the_next_scene()
    {
        GameObject loop = MusicLoop();
        var options = Spawn<AI_Options>(o =>
        {
            o.UI_Border = NewObject("OptionsBorder");
            o.UI_Border.SetActive(false);
            o.QualityText = NewText("Quality");
            o.Music_Text = NewText("Music");
            o.Sound_Text = NewText("Sound");
            o.Shadow_Text = NewText("Shadow");
            o.Mainlight = NewObject("Mainlight");
            o.NO_ShadowLight = NewObject("NoShadowLight");
        });
        // One step runs AI_Options' start-up, which fills the labels from the saved settings.
        EngineDriver.Step();
        Assert.Equal("ON", options.Music_Text.text);
        Assert.Equal("ON", options.Sound_Text.text);
        Assert.Equal("HIGH", options.QualityText.text);
        Assert.Equal(1920, Screen.width);
        options.SetQuality(); // medium: three quarters of the start resolution, low: half
        Assert.Equal("MEDIUM", options.QualityText.text);
        // Both sizes come from the 1920 start width: 1920 × 3/4 = 1440 here, and the next press
        // gives 1920/2 = 960, not 1440/2 = 720.
        Assert.Equal(1440, Screen.width);
        options.SetQuality();
        Assert.Equal(960, Screen.width);

        options.MusicBtn();
        options.Sound_Btn();
        Assert.Equal("OFF", options.Music_Text.text);
        // The loop is muted, not removed, so the same object carries the setting into later
        // scenes.
        Assert.True(loop.GetComponent<AudioSource>().mute);
        Assert.Equal("OFF", options.Sound_Text.text);
        // Sound off sets AudioListener.volume, which silences every source and not only the loop.
        Assert.Equal(0f, AudioListener.volume);

        // The music survives a scene load and is not made twice.
        EngineDriver.LoadScene("Career", () => MusicLoop());
        // Assert.Same compares references, so passing means the lookup still reaches the object
        // from the first scene.
        Assert.Same(loop, GameObject.Find("LoopSound(Clone)"));

        // A scene without the loop (the fight) ends it.
        EngineDriver.LoadScene("MMA_GameScene", () => Spawn<MusicBetweenScenes>());
        Assert.Null(GameObject.Find("LoopSound(Clone)"));
        NoScriptErrors();

        // Next start: the saved settings are applied before anything plays.
        Restart();
        // After Restart, Sound_ON_OFF is spawned before any loop exists, so the zero volume comes
        // from the saved sound setting alone.
        Spawn<Sound_ON_OFF>();
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(MusicLoop().GetComponent<AudioSource>().mute);
        NoScriptErrors();
    }

    [Fact]
    public void A5_options_panel_and_pause_button_stop_and_resume_time()
    {
        var options = Spawn<AI_Options>(o => o.UI_Border = NewObject("OptionsBorder"));
        options.OpenUI();
        // Opening the panel sets timeScale to 0, which freezes time-based updates until CloseUI
        // sets it back to 1.
        Assert.Equal(0f, Time.timeScale);
        Assert.True(options.UI_Border.activeSelf);
        options.CloseUI();
        Assert.Equal(1f, Time.timeScale);
        Assert.False(options.UI_Border.activeSelf);

        var pause = Spawn<pauseGame>();
        pause.PauseGame();
        Assert.Equal(0f, Time.timeScale);
        pause.ReturnGame();
        Assert.Equal(1f, Time.timeScale);
    }
}
