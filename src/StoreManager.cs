/*
 * Drives the store panel on the title screen: it opens and closes the panel, sets the title
 * manager's store flag, and spends or grants stars and coins through UserData's static accessors.
 * Escape closes the panel only while the store flag is set and the ad error panel is hidden, and
 * closing clears the flag 0.2 seconds later through StoreCloseDelay.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour
{
    public MainTitleManager mainTitleMgr;
    public GameObject storePanel;
    public GetStarPanelManager getStarMgr;
    public AudioClip[] sounds;
    public GameObject adsErrorPanel;
    void Start()
    {
        mainTitleMgr = GetComponent<MainTitleManager>();
        getStarMgr = GetComponent<GetStarPanelManager>();
    }
    void Update()
    {
        if (mainTitleMgr.isStoreUIPanel && Input.GetKeyDown(KeyCode.Escape))
        {
            if (!adsErrorPanel.activeSelf)
            {
                StorePanelSetActive(false);
            }
        }
    }

    public void StorePanelSetActive(bool isActive)
    {
        if (isActive)
        {
            NewSoundMgr.instance.PlaySingle(sounds[2]);
            storePanel.SetActive(true);
            mainTitleMgr.isStoreUIPanel = true;
        }
        else
        {
            storePanel.SetActive(false);
            // Until StoreCloseDelay runs, the title manager still reports the store as open even
            // though the panel is already hidden.
            Invoke("StoreCloseDelay", 0.2f);
        }
    }

    public void StoreCloseDelay()
    {
        mainTitleMgr.isStoreUIPanel = false;
    }

    /// <summary>
    /// Star prices 30, 70 and 120 buy 1, 3 and 5 coins. Any other price still deducts the stars
    /// when affordable but grants nothing. SetUserStar adds its argument, so passing -star
    /// subtracts.
    /// </summary>
    public void BulbBuy(int star)
    {
        if (UserData.GetUserStar() >= star)
        {
            UserData.SetUserStar(-star);
            if (star == 30)
            {
                UserData.SetUserCoin(1);
                NewSoundMgr.instance.PlaySingle(sounds[1]);
            }
            else if (star == 70)
            {
                UserData.SetUserCoin(3);
                NewSoundMgr.instance.PlaySingle(sounds[1]);
            }
            else if (star == 120)
            {
                UserData.SetUserCoin(5);
                NewSoundMgr.instance.PlaySingle(sounds[1]);
            }
        }
        else
        {
            Debug.Log("별이 부족하다");
        }
    }

    /// <summary>
    /// Adds star to the balance, shows the reward panel with that amount, and turns off the ads
    /// flag if it was on.
    /// </summary>
    public void StarBuy(int star)
    {
        NewSoundMgr.instance.PlaySingle(sounds[1]);
        getStarMgr.GetStarPanelSetActive(true, star);
        UserData.SetUserStar(star);
        if (UserData.GetUserIsAds())
        {
            UserData.SetUserIsAds(false);
        }
    }
}
