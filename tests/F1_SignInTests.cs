/*
 * Runs the menu's sign-in against a local game server started for each test, and checks what it
 * saves and whether the multiplayer button opens the scene. The constructor points the game at the
 * server and clears the player id. A test therefore signs in only by setting the id, name and
 * avatar URL before Menu builds the objects. Dispose stops the server before the base cleanup.
 * Menu is shared with the F2 tests, which use it as the first start.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using StandIns.GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>F1: MainGui signs the player in to Google Play and opens the multiplayer entry.</summary>
public class F1_SignInTests : GameTest
{
    readonly GameServer server = new GameServer();

    public F1_SignInTests()
    {
        Setting(WWW.ServerUrlVariable, server.Start());
        // With no player id by default, the second test stays signed out.
        Setting("MMA_PLAYER_ID", null);
    }

    public override void Dispose()
    {
        server.Dispose();
        base.Dispose();
    }

    /// <summary>The menu: the multiplayer button's LoadLevel and the MainGui object with its UploadDBMultiplayer.</summary>
    internal static MainGui Menu()
    {
        return Spawn<MainGui>(gui =>
        {
            // The loading screen and the connect prompt start hidden, so activeSelf shows which
            // one the button opened.
            LoadLevel load = NewObject("MultiplayerButton").AddComponent<LoadLevel>();
            load.LoadingScreen = NewObject("LoadingScreen");
            load.LoadingScreen.SetActive(false);
            load.PleaseConnectToGoogleplayBorder = NewObject("PleaseConnect");
            load.PleaseConnectToGoogleplayBorder.SetActive(false);
            gui.LoadLeveGO = load.gameObject;
            gui.G_Play_Image = NewObject("PlayerImage").AddComponent<Image>();
            // The avatar image starts hidden, and signing in shows it.
            gui.G_Play_Image.gameObject.SetActive(false);
            UploadDBMultiplayer upload = gui.gameObject.AddComponent<UploadDBMultiplayer>();
            upload.CreateNewPlayerGO = NewObject("CreateNewPlayer");
            upload.CreateNewPlayerGO.AddComponent<CreateNewPlayer>().Multiplayer =
                Resources.Load<GameObject>("Fighters/My_Multiplayer_Fighter");
        });
    }

    [Fact]
    public void F1_signing_in_saves_name_and_avatar_and_opens_multiplayer()
    {
        // The avatar URL is on the local server, so its download can succeed.
        string avatar = server.Url + "alice";
        Setting("MMA_PLAYER_ID", "g-1");
        Setting("MMA_PLAYER_NAME", "Alice");
        Setting("MMA_PLAYER_AVATAR_URL", avatar);
        MainGui gui = Menu();
        // The sign-in counts as finished once MyUrl equals the avatar URL; the limit is 5 seconds
        // of engine time.
        Assert.True(EngineDriver.RunUntil(() => ObscuredPrefs.GetString("MyUrl") == avatar, 5f));
        Assert.True(gui.LoggedIN);
        Assert.True(gui.G_Play_Image.gameObject.activeSelf);
        Assert.Equal(Color.white, gui.G_Play_Image.color);
        Assert.Equal("Alice", ES2.Load<string>("My_Multiplayer_Fighter.txt?tag=GooglePlayName"));
        // The signed-in name is stored both as GooglePlayName and as the fighter's Surname.
        Assert.Equal("Alice", ES2.Load<string>("My_Multiplayer_Fighter.txt?tag=Surname"));
        Assert.Equal(avatar, ES2.Load<string>("My_Multiplayer_Fighter.txt?tag=AvatarURL"));

        LoadLevel multiplayer = gui.LoadLeveGO.GetComponent<LoadLevel>();
        Assert.True(multiplayer.Connected_Bool);
        multiplayer.LoadLevelFunc_Multiplayer("Multiplayer");
        Assert.Contains("Multiplayer", EngineDriver.LoadedScenes);
        NoScriptErrors();
    }

    [Fact]
    public void F1_without_a_signed_in_player_multiplayer_stays_closed()
    {
        MainGui gui = Menu();
        // Two seconds give any sign-in attempt time to run, and none must succeed.
        EngineDriver.RunFor(2f);
        Assert.False(gui.LoggedIN);
        Assert.Equal(0f, gui.G_Play_Image.color.a);
        Assert.False(ES2.Exists("My_Multiplayer_Fighter.txt?tag=GooglePlayName"));

        LoadLevel multiplayer = gui.LoadLeveGO.GetComponent<LoadLevel>();
        multiplayer.LoadLevelFunc_Multiplayer("Multiplayer");
        Assert.True(multiplayer.PleaseConnectToGoogleplayBorder.activeSelf);
        // The button shows the connect prompt and loads no scene.
        Assert.Empty(EngineDriver.LoadedScenes);
        NoScriptErrors();
    }
}
