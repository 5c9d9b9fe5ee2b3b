// Stand-in for the GoogleMobileAds plug-in: plain ads with no network. Loading succeeds locally; Show
// prints "[Ads] ..." to stdout, and a shown interstitial is closed at once (AdClosed is raised) and is
// not loaded again: the next one is a new InterstitialAd.
using System;
using System.Collections.Generic;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        readonly List<string> testDevices;
        AdRequest(List<string> testDevices) { this.testDevices = testDevices; }

        public class Builder
        {
            readonly List<string> testDevices = new List<string>();
            public Builder AddTestDevice(string deviceId) { testDevices.Add(deviceId); return this; }
            public AdRequest Build() => new AdRequest(new List<string>(testDevices));
        }
    }

    public class AdSize
    {
        readonly int width, height;
        AdSize(int width, int height) { this.width = width; this.height = height; }
        public static readonly AdSize Banner = new AdSize(320, 50);
    }

    public enum AdPosition { Top, Bottom }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdPosition position;
        bool loaded;
        public BannerView(string adUnitId, AdSize adSize, AdPosition position) { this.adUnitId = adUnitId; this.position = position; }
        public void LoadAd(AdRequest request) { loaded = true; }
        public void Show()
        {
            if (loaded) Console.WriteLine("[Ads] banner " + adUnitId + " at " + position);
        }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded, shown;
        public event EventHandler<EventArgs> AdClosed;
        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        /// <summary>An interstitial is used once: after it was shown it loads nothing more.</summary>
        public void LoadAd(AdRequest request) { loaded = !shown; }
        public bool IsLoaded() => loaded;

        /// <summary>Shows the loaded ad, which the viewer closes at once.</summary>
        public void Show()
        {
            if (!loaded) return;
            loaded = false;
            shown = true;
            Console.WriteLine("[Ads] interstitial " + adUnitId);
            AdClosed?.Invoke(this, EventArgs.Empty);
        }
    }
}
