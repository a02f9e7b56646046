/*
 * Checks what CheckOnline, CheckIfCommercialsOff and check_online do for the reachability set on
 * EngineDriver. BuildMenu loads a Career scene holding a LoadLevel, an offline banner, a
 * no-internet border, a CheckOnline wired to all three and a remove-ads button, and it keeps them
 * in fields for the assertions. The ObscuredPrefs value "NoCommercial" decides whether offline
 * players are warned and turned away.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>A4: offline players who still see ads get the warning; the remove-ads purchase spares them.</summary>
public class A4_ConnectivityTests : GameTest
{
    /// <summary>
    /// Reassigned by every BuildMenu call, so these always refer to the latest menu built.
    /// </summary>
    CheckOnline check;
    GameObject offlineBanner, adButton;

    void BuildMenu()
    {
        EngineDriver.LoadScene("Career", () =>
        {
            var menu = NewObject("LoadLevel").AddComponent<LoadLevel>();
            offlineBanner = NewObject("OfflineBanner");
            offlineBanner.SetActive(false);
            var border = NewObject("NoInternetBorder");
            border.SetActive(false);
            check = NewObject("CheckOnline").AddComponent<CheckOnline>();
            check.OfflineGO = new[] { offlineBanner };
            check.NoInternetBorderGO = border;
            check.loadlevelscript = menu;
            adButton = NewObject("RemoveAdsButton");
            adButton.AddComponent<CheckIfCommercialsOff>();
        });
        EngineDriver.Step();
    }

    /// <summary>A scene that needs the connection (check_online) sends offline players with ads to the main menu.</summary>
    static string OnlineSceneEndsIn()
    {
        // Loads Multiplayer with a check_online, steps once and reports which scene is active
        // afterwards.
        EngineDriver.LoadScene("Multiplayer", () => NewObject("check_online").AddComponent<check_online>());
        EngineDriver.Step();
        return EngineDriver.ActiveScene;
    }

    [Fact]
    public void A4_offline_with_ads_shows_the_warning_and_back_online_hides_it()
    {
        // Reachability is set before the menu is built, so the first check already sees no
        // connection.
        EngineDriver.Reachability = NetworkReachability.NotReachable;
        BuildMenu();
        Assert.True(check.NoInternetBorderGO.activeSelf);
        Assert.True(offlineBanner.activeSelf);
        Assert.True(check.loadlevelscript.OfflineBool);
        Assert.True(adButton.activeSelf);
        Assert.Equal("MainMenu", OnlineSceneEndsIn());

        // Coming back to the app while online (Unity calls OnApplicationPause(false)).
        BuildMenu();
        // The menu is rebuilt while still offline so that the banner starts shown; only then does
        // the connection return and the pause message trigger a new check.
        EngineDriver.Reachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        EngineDriver.Send(check.gameObject, "OnApplicationPause", false);
        Assert.False(offlineBanner.activeSelf);
        Assert.False(check.loadlevelscript.OfflineBool);
        NoScriptErrors();
    }

    [Fact]
    public void A4_after_the_remove_ads_purchase_offline_play_is_left_alone()
    {
        // A value of 1 stands for the bought remove-ads item, which hides its button and lifts the
        // offline restrictions.
        ObscuredPrefs.SetInt("NoCommercial", 1);
        EngineDriver.Reachability = NetworkReachability.NotReachable;
        BuildMenu();
        Assert.False(check.NoInternetBorderGO.activeSelf);
        Assert.False(offlineBanner.activeSelf);
        Assert.False(adButton.activeSelf);
        Assert.Equal("Multiplayer", OnlineSceneEndsIn());
        NoScriptErrors();
    }
}
