/*
 * Initializes Google Mobile Ads on Start and loads one interstitial up front. It offers methods
 * that show a top smart banner and that interstitial, loading the next one as each is shown. The
 * object survives scene loads and is reached through the static Instance.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class AdsManager : MonoBehaviour
{
    public static AdsManager Instance { get; set; }

    string interId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
    string bannerId = "YOUR_BANNER_AD_UNIT_ID";
    string appId = "YOUR_ADMOB_APP_ID";

    private bool showingBanner = false;

    private void Awake()
    {
        Instance = this;
    }
    InterstitialAd interstitial;

    void Start()
    {
		MobileAds.Initialize(appId);

		interstitial = new InterstitialAd(interId);

        AdRequest request = new AdRequest.Builder().Build();

		interstitial.LoadAd(request);

        DontDestroyOnLoad(gameObject);
    }

    // Banner
    public void ShowBanner()
    {
        // The flag stops repeat calls from making more banners. It is never cleared, so only the
        // first call loads one.
        if (showingBanner) { return; }

        showingBanner = true;
        BannerView bannerView;
        bannerView = new BannerView(bannerId, AdSize.SmartBanner, AdPosition.Top);
        AdRequest adRequest = new AdRequest.Builder().Build();
        bannerView.LoadAd(adRequest);
    }

    // Interstitial
    public void ShowInterstitial()
    {
        // Shows only when loading has finished. Otherwise the call does nothing. An interstitial
        // shows once, so a shown one is replaced by a new one that starts loading.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            interstitial = new InterstitialAd(interId);
            interstitial.LoadAd(new AdRequest.Builder().Build());
        }
    }
}
