/*
 * Shows the star and coin balances and the coin and ad countdowns in two sets of text fields,
 * refreshed every frame once a 1-second delay after Start has passed. It also offers test buttons
 * that change coins, ad timer state and stage progress.
 */
using UnityEngine;
using UnityEngine.UI;

public class UserDataMgr : MonoBehaviour
{
    public GameObject _userdata;
    public Text starCount;
    public Text coinCount;
    public Text timerCount;
    public Text shopTimeerCount;
    public Text starCount2;
    public Text coinCount2;
    public Text adsTimeCount;
    bool delay;
    void Start()
    {
        Invoke("DelayUserData", 1f);
    }
    void Update()
    {
        if (!delay)
        {
            return;
        }
        starCount.text = UserData.GetUserStar().ToString();
        coinCount.text = UserData.GetUserCoin().ToString();
        starCount2.text = UserData.GetUserStar().ToString();
        coinCount2.text = UserData.GetUserCoin().ToString();
        timerCount.text = UserTimeData.GetTime().ToString();
        shopTimeerCount.text = UserTimeData.GetTime().ToString();
        adsTimeCount.text = AdsTimeData.GetTime().ToString();
    }

    private void DelayUserData()
    {
        _userdata = GameObject.Find("UserData");
        delay = true;
    }

    public void TestCoin()
    {
        UserData.SetUserCoin(-1);
    }
    public void TestAdsTime()
    {
        AdsTimeData.Instance.maxCoin = 0;
        AdsTimeData.Instance.isAdsPlayEnabled = false;
    }


    /// <summary>
    /// SetLastClearStage takes stages 1 to 23, so i + 1 fills indices 0 to 22, and each call saves.
    /// The ads flag is then set and saved too.
    /// </summary>
    public void TestAds_InApp()
    {
        for (int i = 0; i < 23; i++)
        {
            UserData.SetLastClearStage(i + 1, 1);
        }
        UserData.SetUserIsAds(true);
    }
}
