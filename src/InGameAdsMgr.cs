/*
 * Shows reward ads after the player runs out of bulbs. It tries Unity Ads rewarded video first and
 * falls back to an AppLovin interstitial, and it also loads an AdMob interstitial. Both SDKs are
 * set up only on Android and iOS. A reward, from either a finished Unity ad or a closed AppLovin
 * interstitial, calls GameMgr.RetryPopUpOnOff(3) and hides the no-bulb popup. When neither network
 * has an ad, adsErrorPanel is shown.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

public class InGameAdsMgr : MonoBehaviour
{
	public GameObject _NoBulbPopUp;
    public GameManager GameMgr;
	public GameObject adsErrorPanel;
	private InterstitialAd interstitial;
    private BannerView bannerView;
	int AdsCount;
	bool isButton=true;

    void Start()
    {
                if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                {
                    AppLovinInit();
                    AdMobInit();
                }
    }
    void AppLovinInit()
    {
        AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();
		// AppLovin events arrive as messages to the GameObject with this name and are handled by
		// onAppLovinEventReceived.
		AppLovin.SetUnityAdListener(this.gameObject.name);
    }


	public void ShowRewardedAd ()
	{
		// Offline presses return before isButton is touched; with AdsCount at 0 the flag is set
		// back to true right away.
		if(!isButton)return;
		if (Application.internetReachability == NetworkReachability.NotReachable) return;
		isButton = false;

		if(AdsCount == 0){
			Debug.Log("유니티애즈 시작");
			isButton = true;

				if (Advertisement.IsReady("rewardedVideo"))
				{
					var options = new ShowOptions { resultCallback = HandleShowResult };
				    	Advertisement.Show("rewardedVideo", options);
				}
				else if (Advertisement.IsReady("rewardedVideo") == false)
				{
				    AppLovinStart();	
				}
		}
 	
	}


    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            // Only a finished view grants the reward; skips and failures just log.
            case ShowResult.Finished:
                Debug.Log("The ad was successfully shown.");
                GameMgr.RetryPopUpOnOff(3);
                _NoBulbPopUp.SetActive(false);
                break;
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
				break;
        }
    }

	void onAppLovinEventReceived(string ev) 
	{
		if (ev.Contains("DISPLAYEDINTER"))
		{
		}
		else if (ev.Contains("HIDDENINTER"))
		{
            // Closing the interstitial counts as the reward, and a new one is preloaded for the
            // next request.
            GameMgr.RetryPopUpOnOff(3);
            _NoBulbPopUp.SetActive(false);
    		AppLovin.PreloadInterstitial();
		}
		else if (ev.Contains("LOADEDINTER"))
		{
		}
		else if (string.Equals(ev, "LOADINTERFAILED"))
		{
		}
	}
	public void AdsErrorPanelOff(){
		adsErrorPanel.SetActive(false);
	}

	public void AppLovinStart(){
		if (Application.internetReachability == NetworkReachability.NotReachable)
		{
			adsErrorPanel.SetActive(true);	
			return;
		}

		if (AppLovin.HasPreloadedInterstitial())
		{
			AppLovin.ShowInterstitial();
		}else
		{
    			// Preloading readies AppLovin for the next call while Unity Ads is tried for this
    			// one.
    			AppLovin.PreloadInterstitial();
				if (Advertisement.IsReady("rewardedVideo"))
				{
					var options = new ShowOptions { resultCallback = HandleShowResult };
				    	Advertisement.Show("rewardedVideo", options);
				}
				else if (Advertisement.IsReady("rewardedVideo") == false)
				{
						adsErrorPanel.SetActive(true);	
						return;
				}
		}
	}


    void AdMobInit()
    {

    interstitial = new InterstitialAd ("YOUR_ADMOB_INTERSTITIAL_UNIT_ID");
    interstitial.AdClosed += EventAdClose;
    AdRequest.Builder builder = new AdRequest.Builder();
    AdRequest request = builder.Build();
    interstitial.LoadAd(request);
					
	}

	public void EventAdClose (object sender, System.EventArgs args)
	{
  		print("event ad close!");

  		// Each close builds a new InterstitialAd and request, so a fresh ad is loading for the
  		// next ShowInterstitial.
  		AdMobInit();
	}	
    
	public void ShowInterstitial()
    {
        // interstitial is created only on Android and iOS, so this call relies on running there.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
        else
        {
            print("Interstitial is not ready yet.");
        }
    }

}
