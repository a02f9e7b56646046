/*
 * Tests the ad components. MyBannerAds and AdManager are spawned or built, one frame is stepped,
 * and the tests count shown banners, interstitials and rewarded placements. The NoCommercial pref
 * must suppress the banner, the interstitial and the rewarded end video. The gold and ticket
 * videos are checked by the rewards they grant.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>B6: banner and interstitial unless ads were bought off; rewarded videos (no ad network: they finish at once).</summary>
public class B6_AdsTests : GameTest
{
    [Fact]
    public void B6_banner_and_end_of_fight_ad_only_without_NoCommercial()
    {
        // A scene marked as having a banner shows the static bannerView after one frame.
        var menuAds = Spawn<MyBannerAds>(a => a.SceneWithBanner = true);
        EngineDriver.Step();
        Assert.True(MyBannerAds.bannerView.IsShown);
        int shown = InterstitialAd.ShownCount;
        menuAds.ShowFullScreenVideo(); // what Ending calls every 2nd fight
        Assert.Equal(shown + 1, InterstitialAd.ShownCount);

        // With NoCommercial set, the banner count is taken before spawning, so any new banner
        // would show up as a difference.
        ObscuredPrefs.SetInt("NoCommercial", 1);
        Restart();
        int banners = BannerView.Created.Count;
        var fightAds = Spawn<MyBannerAds>(a => a.IngameBool = true);
        EngineDriver.Step();
        Assert.Equal(banners, BannerView.Created.Count);
        // Either no banner exists or it is not shown.
        Assert.True(MyBannerAds.bannerView == null || !MyBannerAds.bannerView.IsShown);
        shown = InterstitialAd.ShownCount;
        fightAds.ShowFullScreenVideo();
        Assert.Equal(shown, InterstitialAd.ShownCount);

        int videos = Advertisement.ShownPlacements.Count; // the rewarded end video is held back as well
        Spawn<AdManager>().ShowVideoOnTheEnd();
        // Three frames are stepped before the rewarded placements are counted.
        EngineDriver.Step(3);
        Assert.Equal(videos, Advertisement.ShownPlacements.Count);
        NoScriptErrors();
    }

    [Fact]
    public void B6_gold_video_gives_20_gold()
    {
        // A gold video turns 990 Gold into 1010. The gold text shows it with a dot grouping the
        // thousands.
        ObscuredPrefs.SetInt("Gold", 990);
        AdManager ads = null;
        EngineDriver.Build(() =>
        {
            var gold = NewText("Gold");
            gold.gameObject.AddComponent<GlobalGoldScript>();
            ads = NewObject("AdManager").AddComponent<AdManager>();
            ads.GoldText = gold.gameObject;
        });
        EngineDriver.Step();

        ads.ShowGoldVideo();
        EngineDriver.Step();
        Assert.Equal(1010, ObscuredPrefs.GetInt("Gold"));
        Assert.Equal("1.010", ads.GoldText.GetComponent<UnityEngine.UI.Text>().text);
        NoScriptErrors();
    }

    [Fact]
    public void B6_ticket_video_gives_a_ticket_and_starts_training()
    {
        AdManager ads = null;
        TrainingPoints training = null;
        EngineDriver.Build(() =>
        {
            // TrainingPanel.Add builds the training panel. The ad manager gets that panel's global
            // ticket script and the training script.
            training = TrainingPanel.Add(NewObject("Training"));
            ads = NewObject("AdManager").AddComponent<AdManager>();
            ads.globalticketsScript = training.GlobalTraining_Tickets_GO.GetComponent<GlobalTrainingTickets>();
            ads.trainingScript = training;
        });
        EngineDriver.Step();

        ads.Show_Tickets_Training();
        // 0.2 seconds of play pass before the training border, the no-tickets object and the
        // ticket count are checked.
        EngineDriver.RunFor(0.2f);
        Assert.True(training.Training_Border_GO.activeSelf);
        Assert.False(training.No_Tickets.activeSelf);
        Assert.Equal(0, ObscuredPrefs.GetInt("TrainingTickets")); // the ticket was spent on the training
        NoScriptErrors();
    }
}
