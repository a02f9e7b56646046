/*
 * Checks that CheckDownload counts visits across restarts and shows its banner on every fifth
 * visit until the banner is clicked. A click opens exactly one URL, adds Gold and loads MainMenu,
 * and it stops further banners. Visit restarts the game, then builds the script with a hidden
 * banner and steps once.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>A6: the cross-promotion banner (CheckDownload) shows on every 5th visit until it is clicked once.</summary>
public class A6_CrossPromotionTests : GameTest
{
    CheckDownload Visit()
    {
        Restart();
        var banner = NewObject("DownloadBanner");
        banner.SetActive(false);
        var check = Spawn<CheckDownload>(c => c.ShowDownloadBannerGO = banner);
        EngineDriver.Step();
        return check;
    }

    [Fact]
    public void A6_banner_every_fifth_visit_and_a_click_pays_once()
    {
        CheckDownload check = null;
        for (int visit = 1; visit <= 10; visit++)
        {
            check = Visit();
            // Of visits 1 to 10, only visits 5 and 10 show the banner.
            Assert.Equal(visit % 5 == 0, check.ShowDownloadBannerGO.activeSelf);
        }

        ObscuredPrefs.SetInt("Gold", 50);
        check.ClickOnDownload();
        Assert.Single(EngineDriver.OpenedUrls);
        Assert.True(EngineDriver.RunUntilSceneLoad("MainMenu", 3f));
        // The Gold goes from 50 to 1050, so the click adds 1000.
        Assert.Equal(1050, ObscuredPrefs.GetInt("Gold"));

        // Visits 15 and 20 would be fifth visits, yet nothing shows, and Gold stays at 1050, so
        // the reward is paid once.
        for (int visit = 11; visit <= 20; visit++)
            Assert.False(Visit().ShowDownloadBannerGO.activeSelf);
        Assert.Equal(1050, ObscuredPrefs.GetInt("Gold"));
        NoScriptErrors();
    }
}
