/*
 * Builds the multiplayer lobby and the event list from bare objects, then checks the saved league
 * and gold values they read and write. Sound makes an audio object with a PlaySingleAudio player,
 * and Ui makes an Image placed at a given x. Lobby wires ShowMultiplayerFighter with its texts and
 * images, three classes of 5, 10 and 15 stages, and a MultiplayerStats. It then steps once so the
 * lobby reads the saved counters. The first test drives promotion and then relegation across a
 * restart. The second picks an event and tries to enter it with too little gold and then with
 * enough.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>F3: the multiplayer lobby: league up/down and entering an event for its fee.</summary>
public class F3_MultiplayerLobbyTests : GameTest
{
    static GameObject Sound(string name)
    {
        GameObject go = NewObject(name);
        go.AddComponent<AudioSource>();
        // The fee test counts plays on this AudioSource to tell a click from a beep.
        go.AddComponent<PlaySingleAudio>();
        return go;
    }

    static Image Ui(string name, float x = 0f)
    {
        Image image = NewObject(name).AddComponent<Image>();
        // Only x is set, which is the axis the lobby moves the portrait along.
        image.rectTransform.anchoredPosition = new Vector2(x, 0f);
        return image;
    }

    /// <summary>The lobby: our multiplayer fighter with its league (classes of 5, 10 and 15 stages) and stats.</summary>
    static ShowMultiplayerFighter Lobby()
    {
        ShowMultiplayerFighter lobby = Spawn<ShowMultiplayerFighter>(s =>
        {
            s.Player1GO = NewObject("Player1");
            s.Player1GO.AddComponent<Animator>();
            s.Player1Power = NewText(); s.Player1Health = NewText(); s.Player1Speed = NewText();
            s.Player1Stamina = NewText(); s.Player1Defence = NewText(); s.Player1TotalStrength = NewText();
            s.Player1Country = NewText(); s.Player1Style = NewText();
            s.Player1WeightClassImage = Ui("Weight"); s.Player1FlagImage = Ui("Flag");
            // Start at x 0 and End at x 300 mark the track the portrait moves on.
            s.MyPortraitImage = Ui("Portrait"); s.UI_StarPos = Ui("Start").gameObject; s.UI_EndPos = Ui("End", 300f).gameObject;
            s.PromotedGO = NewObject("Promoted"); s.PromotedGO.SetActive(false);
            s.RelegatedGO = NewObject("Relegated"); s.RelegatedGO.SetActive(false);
            // Stages per class: class 0 ends after 5 stages, so a stage counter of 6 promotes.
            s.Stage_Class_Int = new List<int> { 5, 10, 15 };
            for (int i = 0; i < 3; i++)
            {
                s.ClassesImage.Add(NewObject("Class" + i));
                // All class images start hidden, so the one shown after the step marks the current
                // class.
                s.ClassesImage[i].SetActive(false);
            }
            MultiplayerStats stats = s.gameObject.AddComponent<MultiplayerStats>();
            stats.Wins_Text = NewText(); stats.LoosesText = NewText(); stats.TotalFights_Text = NewText(); stats.Percentage_Text = NewText();
        });
        EngineDriver.Step();
        return lobby;
    }

    [Fact]
    public void F3_the_league_promotes_past_the_class_end_and_relegates_below_zero()
    {
        // CreateNewPlayer needs a frame to save the new fighter, whose Power the lobby then shows
        // as 100.
        Spawn<CreateNewPlayer>(); // the first run creates the multiplayer fighter
        EngineDriver.Step();
        ObscuredPrefs.SetInt("MultiplayerWins", 3);
        ObscuredPrefs.SetInt("MultiplayerLooses", 1);
        ObscuredPrefs.SetInt("StageCounterMultiplayer", 6); // won past the first class's 5 stages
        ShowMultiplayerFighter lobby = Lobby();
        Assert.Equal("100", lobby.Player1Power.text);
        // 3 wins out of 3 + 1 = 4 fights gives 75%.
        Assert.Equal("75%", lobby.GetComponent<MultiplayerStats>().Percentage_Text.text);
        Assert.True(lobby.PromotedGO.activeSelf);
        Assert.True(lobby.ClassesImage[1].activeSelf);
        Assert.Equal(1, ObscuredPrefs.GetInt("ClassCounterMultiplayer"));
        // Promotion moves to class 1 and resets the stage counter to 0.
        Assert.Equal(0, ObscuredPrefs.GetInt("StageCounterMultiplayer"));
        NoScriptErrors();

        ObscuredPrefs.SetInt("StageCounterMultiplayer", -1); // lost the first fight of the new class
        Restart();
        lobby = Lobby();
        Assert.True(lobby.RelegatedGO.activeSelf);
        Assert.False(lobby.PromotedGO.activeSelf);
        Assert.True(lobby.ClassesImage[0].activeSelf);
        Assert.Equal(0, ObscuredPrefs.GetInt("ClassCounterMultiplayer"));
        // Relegation from class 1 back to class 0 leaves the stage counter at 2.
        Assert.Equal(2, ObscuredPrefs.GetInt("StageCounterMultiplayer"));
        // 120 = 300 × 2/5: stage 2 of class 0's 5 stages, measured along the 0 to 300 track.
        Assert.Equal(120f, lobby.MyPortraitImage.rectTransform.anchoredPosition.x, 3);
        NoScriptErrors();
    }

    [Fact]
    public void F3_an_event_is_entered_only_with_gold_for_its_fee()
    {
        ObscuredPrefs.SetInt("Gold", 400);
        ScrollScript events = Spawn<ScrollScript>(s =>
        {
            s.gameObject.AddComponent<Scrollbar>();
            LoadLevel load = s.gameObject.AddComponent<LoadLevel>();
            load.LoadingScreen = NewObject("LoadingScreen");
            load.LoadingScreen.SetActive(false);
            s.BtnClickGo = Sound("Click");
            s.BeepSoundGO = Sound("Beep");
            s.GlobalGoldScript = NewText("Gold").gameObject;
            s.GlobalGoldScript.AddComponent<GlobalGoldScript>();
            // Fees per event; the check that the second label reads "500" shows they are written
            // into the labels.
            s.EntyFee_Int = new List<int> { 0, 500, 1000 };
            for (int i = 0; i < 3; i++)
            {
                s.ScrollrectObjects.Add(NewObject("Event" + i));
                s.ScrollrectObjects[i].AddComponent<Animator>();
                s.EntyFee.Add(NewText("Fee" + i));
            }
        });
        Assert.Equal("500", events.EntyFee[1].text);
        EngineDriver.RunFor(0.6f);

        // the third event's card pressed: the scroll view shows that event again
        var card = NewObject("2").AddComponent<SendIfClickMultiplayer>();
        card.ScrollGO = events.gameObject;
        card.MultiplayerPressed();
        events.ShowAgain();
        Assert.True(events.ScrollrectObjects[2].GetComponent<Animator>().GetBool("BigBool"));
        // Index 2 is the last of three events, so the scrollbar goes to its end value of 1.
        Assert.Equal(1f, events.GetComponent<Scrollbar>().value);
        EngineDriver.RunFor(0.6f);

        // 0.5 is the middle of three events at 0, 0.5 and 1, so after a step the second card
        // becomes the big one.
        events.GetComponent<Scrollbar>().value = 0.5f; // the player scrolls to the second event
        EngineDriver.Step();
        Assert.True(events.ScrollrectObjects[1].GetComponent<Animator>().GetBool("BigBool"));
        Assert.False(events.ScrollrectObjects[0].GetComponent<Animator>().GetBool("BigBool"));

        // Enters the event in focus, here index 1 with its fee of 500.
        events.TEST_LoadLevelIfClicked(); // 400 Gold, fee 500: a beep
        Assert.Equal(1, events.BeepSoundGO.GetComponent<AudioSource>().PlayCount);
        // With too little gold only the beep plays, and nothing is marked as started.
        Assert.Equal(0, ObscuredPrefs.GetInt("MultiplayerEvent_Started"));

        ObscuredPrefs.SetInt("Gold", 500);
        AudioSource click = events.BtnClickGo.GetComponent<AudioSource>();
        // 500 Gold exactly covers the fee, so this entry goes through.
        events.TEST_LoadLevelIfClicked();
        Assert.Equal(1, click.PlayCount);
        // The event index 1 is stored both as the event and as its difficulty.
        Assert.Equal(1, ObscuredPrefs.GetInt("MultiplayerEvent"));
        Assert.Equal(1, ObscuredPrefs.GetInt("MultiplayerEvent_diffuculty"));
        Assert.Equal(1, ObscuredPrefs.GetInt("MultiplayerEvent_Started"));
        Assert.Equal(1, ObscuredPrefs.GetInt("Send_Multiplayer"));
        // EmptyScene is the only scene loaded by the entry.
        Assert.Equal(new[] { "EmptyScene" }, EngineDriver.LoadedScenes);
        NoScriptErrors();
    }
}
