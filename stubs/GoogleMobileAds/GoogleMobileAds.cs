// Stand-in for the Google Mobile Ads (AdMob) Unity plugin, GoogleMobileAds.Api: no ad network. A banner keeps
// its loaded/shown state and an interstitial "plays" at once; both are recorded in public static state so a
// test can see what the game did.
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public enum AdPosition
    {
        Bottom,
    }

    public class AdSize
    {
        private AdSize()
        {
        }

        public static AdSize SmartBanner { get; } = new AdSize();
    }

    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class BannerView
    {
        // Recorded state (stand-in only): every banner made, in order, and the last one.
        public static readonly List<BannerView> Created = new List<BannerView>();

        public static BannerView Last => Created.Count == 0 ? null : Created[Created.Count - 1];

        public BannerView(string adUnitId, AdSize adSize, AdPosition position)
        {
            AdUnitId = adUnitId;
            Position = position;
            Created.Add(this);
        }

        public string AdUnitId { get; }

        public AdPosition Position { get; }

        public bool IsLoaded { get; private set; }

        public bool IsShown { get; private set; }

        public void LoadAd(AdRequest request)
        {
            IsLoaded = true;
        }

        public void Show()
        {
            IsShown = true;
        }

        public void Hide()
        {
            IsShown = false;
        }
    }

    public class InterstitialAd
    {
        // Recorded state (stand-in only): how many interstitials have been shown in this process.
        public static int ShownCount { get; set; }

        public InterstitialAd(string adUnitId)
        {
            AdUnitId = adUnitId;
        }

        public string AdUnitId { get; }

        public bool IsLoaded { get; private set; }

        public void LoadAd(AdRequest request)
        {
            IsLoaded = true;
        }

        // Shows at once and closes (nothing to watch). As with a real interstitial, one never loaded shows nothing.
        public void Show()
        {
            if (!IsLoaded)
            {
                UnityEngine.Debug.Log("InterstitialAd stand-in: Show() before LoadAd(), nothing shown");
                return;
            }
            ShownCount++;
        }
    }
}
