using System.IO;
using UnityEngine;
using Xunit;

/// <summary>A8: at start the expansion file is fetched when missing, then MovieScene is loaded.</summary>
public class A8_ObbTests : GameTest
{
    [Fact]
    public void A8_missing_obb_is_fetched_then_MovieScene_loads()
    {
        Spawn<MyDownloadObbExample>();
        // No OBB exists before the first frame.
        Assert.Null(GooglePlayDownloader.GetMainOBBPath(GooglePlayDownloader.GetExpansionFilePath()));

        EngineDriver.Step(); // first OnGUI: no OBB yet, the download starts
        Assert.Contains("Main = ... NOT AVAILABLE", EngineDriver.GuiLabels);
        Assert.True(File.Exists(GooglePlayDownloader.GetMainOBBPath(GooglePlayDownloader.GetExpansionFilePath())));
        // The frame that fetches the file does not load any scene.
        Assert.Empty(EngineDriver.LoadedScenes);

        EngineDriver.Step(); // next OnGUI finds it and starts the game
        Assert.Equal(new[] { "MovieScene" }, EngineDriver.LoadedScenes);
        // Three more frames must not load MovieScene a second time.
        EngineDriver.Step(3);
        Assert.Single(EngineDriver.LoadedScenes);
        NoScriptErrors();
    }
}
