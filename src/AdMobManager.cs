/*
 * Loads and shows Google Mobile Ads banners and interstitials through static ad objects, so every
 * AdMobManager instance works on the same banner, interstitial and call counter. FullBannerSetting
 * must run before PlayFullBanner can show anything. After that, EventClose loads a fresh
 * interstitial on each close, and PlayFullBanner shows one on every second eligible call.
 */
using UnityEngine;
using GoogleMobileAds.Api;
using System;


public class AdMobManager : MonoBehaviour {

    static AdMobManager Instance;
    public static AdMobManager GetAdMob
    {
        get 
        {
            if (Instance == null)
            {
                Instance = new AdMobManager();
            }
            return Instance; 
        }
    }

    static InterstitialAd FullBanner;
    static BannerView bannerView;
    /// <summary>
    /// Counts PlayFullBanner calls made after an interstitial exists; an ad is tried when Count is
    /// a multiple of NowCount, so with 2 the first, third and fifth calls qualify.
    /// </summary>
    static int Count = 0;
    static int NowCount = 2;
    
    public void BottomBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        AdRequest.Builder TestDevice = new AdRequest.Builder();
        AdRequest request = new AdRequest.Builder().Build();

        // Each call replaces the shared bannerView reference; PlayBottomBanner does the same and
        // then also calls Show.
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);        
        
        bannerView.LoadAd(request);
    }

   

    public void FullBannerSetting()
    {
        string adUnitId = "YOUR_INTERSTITIAL_AD_UNIT_ID";
        AdRequest request = new AdRequest.Builder().Build();
        FullBanner = new InterstitialAd(adUnitId);
        // A new ad is loaded after every close, so the next eligible call has an ad ready.
        FullBanner.AdClosed += EventClose;

        FullBanner.LoadAd(request);
    }

    public void PlayBottomBanner()
    {
        string adUnitId = "YOUR_BANNER_AD_UNIT_ID";

        AdRequest.Builder TestDevice = new AdRequest.Builder();
        AdRequest request = new AdRequest.Builder().Build();

        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);        
        
        bannerView.LoadAd(request);
        bannerView.Show();      
    }
    public void PlayFullBanner()
    {
        if (Count % NowCount == 0)
        {
            if (FullBanner == null)
            {
                
                // Returning before Count++ keeps the counter still until FullBannerSetting has
                // run, so the first call after setup still qualifies.
                return;
            }
            if (FullBanner.IsLoaded())
            {
                // If the ad is not loaded yet, this turn is lost: Count still advances, and the
                // next try comes two calls later.
                FullBanner.Show();   
            }
        }
        Count++;
    }
    
    public void EventClose(object sender, EventArgs args)
    {
        print("event ad close!");

        AdRequest.Builder TestDevice = new AdRequest.Builder();
        AdRequest request = TestDevice.AddTestDevice("SIMULATOR").AddTestDevice("YOUR_TEST_DEVICE_ID").Build();

        // An interstitial is shown once, so the next one is a new ad.
        FullBanner = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
        FullBanner.AdClosed += EventClose;
        FullBanner.LoadAd(request);
    }


}
