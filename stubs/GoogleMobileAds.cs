/*
 * Stand-in for the mobile ad service (GoogleMobileAds.Api), not the service: no ad is ever shown
 * or fetched. A load completes at once, so IsLoaded and Show can be followed; an interstitial shows
 * once, as the service's does, and then needs a new one. The counts are what the host reads.
 */
namespace GoogleMobileAds.Api
{
    public static class MobileAds
    {
        public static void Initialize(string appId) { }
    }

    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() => new AdRequest();
        }
    }

    public class AdSize
    {
        public static readonly AdSize SmartBanner = new AdSize();
    }

    public enum AdPosition { Top, Bottom }

    public class InterstitialAd
    {
        bool loaded;
        /// <summary>How many times Show was called on a loaded ad.</summary>
        public int Shown { get; private set; }
        public InterstitialAd(string adUnitId) { }
        public void LoadAd(AdRequest request) => loaded = true;
        public bool IsLoaded() => loaded;
        public void Show()
        {
            if (loaded)
                Shown++;
            loaded = false;
        }
    }

    public class BannerView
    {
        /// <summary>How many banners were made.</summary>
        public static int Made { get; internal set; }
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) => Made++;
        public void LoadAd(AdRequest request) { }
    }
}
