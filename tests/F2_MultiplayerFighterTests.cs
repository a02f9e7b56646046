/*
 * Checks how the multiplayer fighter is registered on a local game server, how it is synced, and
 * how another player finds it as an opponent. The constructor signs a player in with a name, an
 * avatar URL on that server and a country. Each test uses F1's Menu as the first start and
 * MultiplayerScene as the multiplayer screen, in search or sync mode. Restart keeps the saves
 * between starts. EngineDriver.Reset to a new save folder gives a second player with none of the
 * first player's saves, reaching the same server.
 */
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using StandIns.GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>F2: the multiplayer fighter on the game server: register, sync, find an opponent.</summary>
public class F2_MultiplayerFighterTests : GameTest
{
    readonly GameServer server = new GameServer();

    /// <summary>Alice, signed in to Google Play on a German device.</summary>
    public F2_MultiplayerFighterTests()
    {
        Setting(WWW.ServerUrlVariable, server.Start());
        Setting("MMA_PLAYER_ID", "g-1");
        Setting("MMA_PLAYER_NAME", "Alice");
        Setting("MMA_PLAYER_AVATAR_URL", AvatarUrl);
        Setting("MMA_DEVICE_COUNTRY", "DE");
    }

    public override void Dispose()
    {
        server.Dispose();
        base.Dispose();
    }

    /// <summary>
    /// The avatar URL is on the local server, so the avatar can be downloaded.
    /// </summary>
    string AvatarUrl => server.Url + "alice";

    /// <summary>The multiplayer scene's UploadDBMultiplayer: syncing our fighter, or searching an opponent.</summary>
    static UploadDBMultiplayer MultiplayerScene(bool searching) => Spawn<UploadDBMultiplayer>(u =>
    {
        // With true the scene searches for an opponent; with false it only syncs our own fighter.
        u.SearchingBool = searching;
        u.CreateNewPlayerGO = NewObject("CreateNewPlayer");
        u.CreateNewPlayerGO.AddComponent<CreateNewPlayer>().Multiplayer = Resources.Load<GameObject>("Fighters/My_Multiplayer_Fighter");
        u.SearchingPanelGO = NewObject("Searching");
        u.ActivateMultiplayerGO = NewObject("Versus");
        u.ActivateMultiplayerGO.SetActive(false);
        u.FightBtnGO = NewObject("FightButton");
        // The versus panel and the fight button start hidden, and finding an opponent shows them.
        u.FightBtnGO.SetActive(false);
        u.Image_Player1 = NewObject("Avatar1");
        u.Image_Player2 = NewObject("Avatar2");
        foreach (GameObject avatar in new[] { u.Image_Player1, u.Image_Player2 })
        {
            // Avatars start fully transparent, so a loaded one can be seen turning white.
            avatar.AddComponent<Image>().color = new Color(1, 1, 1, 0);
            avatar.AddComponent<GetImageScript>();
        }
    });

    [Fact]
    public void F2_a_registered_fighter_is_found_by_another_player_as_opponent()
    {
        F1_SignInTests.Menu(); // the first start: signing in saves name, avatar and country
        // Sign-in registers the fighter, and the first player gets id 1.
        Assert.True(EngineDriver.RunUntil(() => server.PlayerCount == 1, 5f));
        Assert.Equal(1, server.GetPlayerId("Alice"));
        Assert.StartsWith("_FIGHTER/My_Multiplayer_Fighter//", server.GetPlayerFighter(1));
        Assert.True(EngineDriver.RunUntil(() => ObscuredPrefs.GetInt("FirstTimeOnline_Multiplayer") == 1, 1f)); // once the reply is in
        NoScriptErrors();

        // A fresh save folder with seed 7 gives a second player with no saves who reaches the same
        // server.
        EngineDriver.Reset(Path.Combine(SaveDir, "second-player"), seed: 7);
        UploadDBMultiplayer search = MultiplayerScene(searching: true);
        Assert.True(EngineDriver.RunUntil(() => search.FightBtnGO.activeSelf, 5f));
        Assert.True(search.ActivateMultiplayerGO.activeSelf);
        Assert.False(search.SearchingPanelGO.activeSelf);
        // The opponent is saved under MultiplayerOpponent, with the first player's name as
        // Surname, their country and avatar URL, and Power 100 from the default fighter.
        Assert.Equal("MultiplayerOpponent", ES2.Load<string>("MultiplayerOpponent.txt?tag=Name"));
        Assert.Equal("Alice", ES2.Load<string>("MultiplayerOpponent.txt?tag=Surname"));
        Assert.Equal("DE", ES2.Load<string>("MultiplayerOpponent.txt?tag=CountryCode"));
        Assert.Equal(AvatarUrl, ES2.Load<string>("MultiplayerOpponent.txt?tag=AvatarURL"));
        Assert.Equal(100f, ES2.Load<float>("MultiplayerOpponent.txt?tag=Power"));
        Image opponentAvatar = search.Image_Player2.GetComponent<Image>();
        Assert.True(EngineDriver.RunUntil(() => opponentAvatar.sprite != null, 5f));
        Assert.Equal(Color.white, opponentAvatar.color);
        Assert.Null(search.Image_Player1.GetComponent<Image>().sprite); // this player has no avatar yet
        NoScriptErrors();
    }

    [Fact]
    public void F2_a_later_start_registers_after_a_sign_in_without_a_name_and_syncs_the_changed_fighter()
    {
        // A profile without a name yet, and an avatar on Google's servers, which this machine cannot load.
        Setting("MMA_PLAYER_NAME", "");
        Setting("MMA_PLAYER_AVATAR_URL", "https://lh3.googleusercontent.com/a/alice");
        F1_SignInTests.Menu();
        EngineDriver.RunFor(2f);
        // Without a name, nothing is registered.
        Assert.Equal(0, server.PlayerCount);

        Setting("MMA_PLAYER_NAME", "Alice");
        Restart();
        F1_SignInTests.Menu(); // the avatar and country saved before count once, with the name now
        Assert.True(EngineDriver.RunUntil(() => server.PlayerCount == 1, 5f));
        Assert.True(EngineDriver.RunUntil(() => ObscuredPrefs.GetInt("FirstTimeOnline_Multiplayer") == 1, 1f)); // once the reply is in

        // A changed Power is saved locally, and the next multiplayer scene in sync mode sends it.
        ES2.Save(150f, "My_Multiplayer_Fighter.txt?tag=Power");
        Restart();
        MultiplayerScene(searching: false);
        // The server's fighter string now holds 150, and the player is updated rather than added a
        // second time.
        Assert.True(EngineDriver.RunUntil(() => server.GetPlayerFighter(1).Contains("/150/"), 5f));
        Assert.Equal(1, server.PlayerCount);
        NoScriptErrors();
    }

    [Fact]
    public void F2_a_later_start_registers_the_fighter_when_the_first_start_could_not_reach_the_server()
    {
        // With no server URL on the first start, registration cannot reach the server.
        Setting(WWW.ServerUrlVariable, null);
        F1_SignInTests.Menu();
        EngineDriver.RunFor(2f);
        // Being offline must raise no script errors.
        NoScriptErrors();

        Setting(WWW.ServerUrlVariable, server.Url);
        Restart();
        F1_SignInTests.Menu();
        // The later start, now with the URL, registers the fighter.
        Assert.True(EngineDriver.RunUntil(() => server.PlayerCount == 1, 5f));
        Assert.Equal(1, server.GetPlayerId("Alice"));
        NoScriptErrors();
    }
}
