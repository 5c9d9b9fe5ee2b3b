/*
 * Holds one interstitial ad, which Start creates and loads only on Android or iPhone.
 * ShowInterstitial shows it once it is loaded, and closing it makes EventAdClose replace it with a
 * freshly loaded one carrying the same handler.
 */
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// The title's interstitial ad, loaded on a phone platform and shown after a finished stage.
/// </summary>
public class AdsMgr : MonoBehaviour
{
    private InterstitialAd interstitial;

    void Start()
    {
        if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
        {
            interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
            interstitial.AdClosed += EventAdClose;
            interstitial.LoadAd(new AdRequest.Builder().Build());
        }
    }

    public void EventAdClose(object sender, System.EventArgs args)
    {
        interstitial = new InterstitialAd("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
        interstitial.AdClosed += EventAdClose;
        interstitial.LoadAd(new AdRequest.Builder().Build());
    }

    public void ShowInterstitial()
    {
        // interstitial stays null on other platforms, so this check makes the call print a notice
        // instead.
        if (interstitial != null && interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            print("Interstitial is not ready yet.");
        }
    }
}
