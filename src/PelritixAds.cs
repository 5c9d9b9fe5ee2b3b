/*
 * Shows an ad panel with a configurable chance. When its button handler runs, it opens a store
 * page and hides the panel.
 */
using UnityEngine;

public class PelritixAds : MonoBehaviour
{
    public GameObject PelritixAdsObject;
    public float adsStartProbability = 30;

    public void PelritixAdsStart()
    {
        // Random.Range with ints returns 0–99, so the default value of 30 gives a 30% chance.
        if (Random.Range(0, 100) < this.adsStartProbability)
        {
            this.PelritixAdsSetActive(true);
        }
    }

    public void PelritixAdsSetActive(bool isActive)
    {
        if (isActive)
        {
            this.PelritixAdsObject.SetActive(true);
        }
        else
        {
            this.PelritixAdsObject.SetActive(false);
        }
    }

    public void PelritixGameDownRoad()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.othergame&hl=ko");
        this.PelritixAdsSetActive(false);
    }
}
