/*
 * Runs one test that calls each of the small UI scripts in turn: the panel toggles, a button
 * sound, loading arrows, a highlight fade, a jumping target and three image sequences. Objects
 * creates n named objects in a chosen active state. Timed behaviour is driven with
 * EngineDriver.RunFor, and readings are taken partway between switch points, so small timing
 * offsets don't change the result.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A9: the small UI scripts each do their one thing.</summary>
public class A9_SmallUiTests : GameTest
{
    /// <summary>
    /// Creates n objects named "Item0" onward, all active or all inactive as asked.
    /// </summary>
    static GameObject[] Objects(int n, bool active) => Enumerable.Range(0, n).Select(i =>
    {
        var g = NewObject("Item" + i);
        g.SetActive(active);
        return g;
    }).ToArray();

    [Fact]
    public void A9_panels_buttons_and_sequences_do_their_one_thing()
    {
        // Panels: show some, hide others.
        var show = Spawn<ShowGameObject>(s => { s.ShowGameObjectGO = Objects(1, false); s.HideGameObjectsGO = Objects(1, true); });
        // Show activates every ShowGameObjectGO entry and deactivates every HideGameObjectsGO
        // entry.
        show.Show();
        Assert.True(show.ShowGameObjectGO[0].activeSelf);
        Assert.False(show.HideGameObjectsGO[0].activeSelf);

        var hide = Spawn<HideGameObject>(h => h.GameObjectToHide = NewObject("Popup"));
        hide.HideThisGO();
        Assert.False(hide.GameObjectToHide.activeSelf);

        var joy = Spawn<JoyStickShow>(j => { j.ShowGameObjectGO = Objects(1, false); j.HideGameObjectsGO = Objects(1, true); });
        // JoyStickShow always hides its hide list, but it shows its show list only once
        // Playing_Bool is set.
        joy.Show();
        Assert.False(joy.HideGameObjectsGO[0].activeSelf);
        Assert.False(joy.ShowGameObjectGO[0].activeSelf); // the joystick only while playing
        joy.Playing_Bool = true;
        joy.Show();
        Assert.True(joy.ShowGameObjectGO[0].activeSelf);

        // A button's click sound.
        var click = new AudioClip();
        var sound = Spawn<ButtonSound>(b => { b.gameObject.AddComponent<AudioSource>(); b.BtnSound = click; });
        // The button's AudioSource gets BtnSound as its clip and plays it once.
        sound.PressedBtnSound();
        Assert.Same(click, sound.GetComponent<AudioSource>().clip);
        Assert.Equal(1, sound.GetComponent<AudioSource>().PlayCount);

        // The loading arrows fill up one more every half second, then start again.
        var loading = Spawn<LoadingScreen>(l => l.LoadingArrows = Objects(2, false).Select(g => g.AddComponent<Image>()).ToArray());
        var shown = new List<int>();
        // The quarter-second lead puts the three samples at 0.75, 1.25 and 1.75 s, between the
        // half-second ticks. With two arrows the count reads 1, then 2, then starts over at 1.
        EngineDriver.RunFor(0.25f);
        for (int i = 0; i < 3; i++)
        {
            EngineDriver.RunFor(0.5f);
            shown.Add(loading.LoadingArrows.Count(a => a.gameObject.activeSelf));
        }
        Assert.Equal(new[] { 1, 2, 1 }, shown);

        // A highlight flashes and fades after 0.75 s.
        var high = Spawn<HighLightIt>(h => h.gameObject.AddComponent<Image>());
        high.HighLigtIt();
        // Just after the call the alpha is 60/255, compared to 3 decimal places.
        Assert.Equal(60f / 255f, high.GetComponent<Image>().color.a, 3);
        // One second is past the 0.75 s fade, so the alpha is 0.
        EngineDriver.RunFor(1f);
        Assert.Equal(0f, high.GetComponent<Image>().color.a);

        // The target jumps from one object to the next every 0.4 s.
        var jumps = Spawn<TargetJumps>(t => t.Targets = Objects(3, false));
        // At 0.45 s the first target is on; at 0.85 s the target has moved to the second.
        EngineDriver.RunFor(0.45f);
        Assert.Equal(new[] { true, false, false }, jumps.Targets.Select(t => t.activeSelf));
        EngineDriver.RunFor(0.4f);
        Assert.Equal(new[] { false, true, false }, jumps.Targets.Select(t => t.activeSelf));

        // Image sequences: each frame in turn, then stop (UI_Sequence and BaseSquence switch themselves off).
        var frames = Enumerable.Range(0, 3).Select(i => Sprite.Create(new Texture2D(2, 2), new Rect(0, 0, 2, 2), Vector2.zero)).ToList();
        var seq = Spawn<SequenzScript>(s => { s.gameObject.AddComponent<Image>(); s.Sequenz = frames; });
        // After 1 s the three-frame sequence rests on its last frame.
        EngineDriver.RunFor(1f);
        Assert.Same(frames[2], seq.SequenceImg.sprite);

        var bolt = new AudioClip();
        var ui = Spawn<UI_Sequence>(u =>
        {
            u.gameObject.AddComponent<Image>();
            u.gameObject.AddComponent<AudioSource>();
            // DontLoadResources makes the sequence use Sprite_List as given.
            u.DontLoadResources = true;
            u.Sprite_List = frames.ToArray();
            u.LightningBoltSound = bolt;
        });
        // BlizzardFunc sets the bolt clip on the AudioSource, then steps through the frames. Frame
        // 1 shows at 0.25 s and frame 2 at 0.75 s, after which the object is inactive.
        ui.BlizzardFunc();
        Assert.Same(bolt, ui.GetComponent<AudioSource>().clip);
        EngineDriver.RunFor(0.25f);
        Assert.Same(frames[1], ui.GetComponent<Image>().sprite);
        EngineDriver.RunFor(0.5f);
        Assert.Same(frames[2], ui.GetComponent<Image>().sprite);
        Assert.False(ui.gameObject.activeSelf);

        var textures = new List<Texture> { new Texture2D(2, 2), new Texture2D(2, 2) };
        var cam = Spawn<BaseSquence>(b => { b.SquenceMaterial = new Material(); b.Sequenz = textures; });
        // After 0.5 s the material shows the second texture, and the camera sequence has switched
        // itself off.
        EngineDriver.RunFor(0.5f);
        Assert.Same(textures[1], cam.SquenceMaterial.mainTexture);
        Assert.False(cam.gameObject.activeSelf);
        NoScriptErrors();
    }
}
