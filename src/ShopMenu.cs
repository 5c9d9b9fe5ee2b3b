/*
 * Drives the shop screen around the 3D lamp carousel. StartShopUI opens it, the tab and popup
 * handlers toggle panels, life purchases trade stars for coins, and QuitSetting returns to stage
 * selection. NowState is 0 when no tab or popup is open and 1 otherwise. From 0, Escape quits the
 * shop; from 1, it closes every panel. An open Error popup takes the first click or Escape, which
 * only dismisses it.
 */
using UnityEngine;

public class ShopMenu : MonoBehaviour {


    private GameObject ShopUI;         // 샵
    private GameObject SeleteStage;
    private GameObject ChooseStage;    // 스테이지 선택 

    public GameObject[] StarShop;
    public Sprite[] StarTabOn;
    public GameObject[] LifeShop;
    public Sprite[] LifeTabOn;

    public GameObject[] LifePopUp;
    public GameObject AdsPlayPopUp;
    public GameObject NoAdsPopUp;

    public UnityEngine.UI.Text SumLightText;
    public UnityEngine.UI.Text LifeCountText;

    private int NowState;

    public GameObject Error;

	// Use this for initialization
	void Start () {

            // Found once here; ChooseStage is a child of this object and is reactivated when
            // leaving the shop.
            SeleteStage = GameObject.Find("SelectStage");
            ChooseStage = SeleteStage.transform.FindChild("ChooseStage").gameObject;

        NowState = 0;

	}
	
	// Update is called once per frame
	void Update () {
        // A click does nothing else here; it only dismisses the error popup.
        if (Input.GetMouseButtonDown(0))
        {
            if (Error.activeSelf)
            {
                Error.SetActive(false);
                return;
            }
           
        }
        else if (Input.GetKeyDown(KeyCode.Escape))
        {
            if(Error.activeSelf){
                Error.SetActive(false);
                return;
            }
            if (NowState == 0)
            {
                QuitSetting();
            }
            else
            {
                // Each closer runs whether its panel is open or not, and together they leave
                // NowState at 0, so the next Escape quits the shop.
                NoAdsPopOff();
                AdsPopUpOff();
                LifeBuy_NoButton();
                Star_Life_ShopUIOff();
                NoAdsBuyButton();
            }
        }
	}

    //샵 화면에서 나가기
    public void QuitSetting()
    {
        NowState = 0;
        // ShopUI is assigned only in StartShopUI, so quitting needs the shop to have been opened.
        // The carousel is reset before it is hidden.
        ShopUI.GetComponent<ShopLampChage>().ReSetting();
        //샵 UI OFF
        ChooseStage.SetActive(true);
        ChooseStage.GetComponent<StageSelectMgr>().SetButton();
        SeleteStage.GetComponent<GameModeController>().SetShop(false);
        ShopUI.SetActive(false);
        gameObject.SetActive(false);
        GameObject.Find("Canvas(StageSelect)").transform.GetChild(0).gameObject.SetActive(true);
        GameObject.Find("Canvas(StageSelect)").transform.FindChild("RawImage").gameObject.GetComponent<UnityEngine.UI.RawImage>().enabled = true;
        GameObject.Find("Canvas(StageSelect)").transform.FindChild("Image").gameObject.GetComponent<UnityEngine.UI.Image>().enabled = true;

        // Refreshes the star total on the stage-select screen, since purchases in the shop may
        // have changed it.
        GameObject.Find("SumLightLabel").GetComponent<UILabel>().text = UserData.GetUserStar().ToString();
        ChooseStage.GetComponent<StageSelectMgr>().PlayAnimate();

        GameObject.Find("ChooseStage").GetComponent<StageSelectMgr>().ReturnSetting();
     
    }

    public void StartShopUI()
    {
        if (ShopUI == null)
        {
            ShopUI = GameObject.Find("3D_UI").transform.FindChild("ShopUI").gameObject;
        }
        ShopUI.SetActive(true);
        // ShopLampChage.Go then shows the selected lamp and refreshes the shop labels.
        ShopUI.GetComponent<ShopLampChage>().Go();


    }
    
    //Star
    public void Star_ShopUIOn()
    {
        StarShop[0].SetActive(true);
        // Opening the Star tab hides LifeShop[1], while Star_Life_ShopUIOff later hides only
        // StarShop[0].
        LifeShop[1].SetActive(false);

        NowState = 1;
    }

    public void Life_ShopUIOn()
    {
        LifeShop[0].SetActive(true);
        LifeShop[1].SetActive(true);

        NowState = 1;
    }

    public void Star_Life_ShopUIOff() 
    {
        StarShop[0].SetActive(false);
        NowState = 0;
    }
    public void LifePopUpOn(int _type)
    {
        // Index 0 is the shared popup backdrop; _type picks the package popup, 1 to 3, which
        // LifeBuy_YesButton later reads back.
        LifePopUp[0].SetActive(true);
        LifePopUp[_type].SetActive(true);
        NowState = 1;
    }
    public void LifeBuy_YesButton()
    {
        // The package is identified by which of popups 1 to 3 is open, and this branch also runs
        // when none is. Package 1 costs 20 stars for one coin.
        if (!LifePopUp[2].activeSelf && !LifePopUp[3].activeSelf)
        {
            LifePopUp[1].SetActive(false);
            // The popups close before the balance check, so a failed purchase leaves only the
            // Error popup open.
            LifePopUp[0].SetActive(false);

            if (UserData.GetUserStar() >= 20)
            {

                UserData.SetUserCoin(1);
                UserData.SetUserStar(-20);

                SumLightText.text = UserData.GetUserStar().ToString();
                LifeCountText.text = UserData.GetUserCoin().ToString();
            }
            else
            {
                Error.SetActive(true);
            }
        }
        else if (!LifePopUp[1].activeSelf && !LifePopUp[3].activeSelf)
        {
            LifePopUp[2].SetActive(false);
            LifePopUp[0].SetActive(false);
            bool check = false;
            if (UserData.GetUserStar() >= 50)
            {
                // Package 2 costs 50 stars for three coins, added one at a time.
                for (int a = 0; a < 3; a++)
                {

                    check = true;
                    UserData.SetUserCoin(1);
                }

                if (check)
                {
                    UserData.SetUserStar(-50);

                    SumLightText.text = UserData.GetUserStar().ToString();
                    LifeCountText.text = UserData.GetUserCoin().ToString();
                }
            }
            else
            {
                Error.SetActive(true);
            }
        }
        else if (!LifePopUp[1].activeSelf && !LifePopUp[2].activeSelf)
        {

            LifePopUp[3].SetActive(false);

            LifePopUp[0].SetActive(false);
            bool check = false;

            if (UserData.GetUserStar() >= 80)
            {
                // Package 3 costs 80 stars for five coins.
                for (int a = 0; a < 5; a++)
                {

                    check = true;
                    UserData.SetUserCoin(1);
                }

                if (check)
                {
                    UserData.SetUserStar(-80);

                    SumLightText.text = UserData.GetUserStar().ToString();
                    LifeCountText.text = UserData.GetUserCoin().ToString();
                }
            }
            else
            {
                Error.SetActive(true);
            }
        }
    }
    public void LifeBuy_NoButton()
    {
        // Closes every popup including the backdrop, but leaves NowState unchanged.
        for (int a = 0; a < LifePopUp.Length; a++)
        {
            LifePopUp[a].SetActive(false);
        }
    }

    public void AdsPopUpOn()
    {
        AdsPlayPopUp.SetActive(true);
        NowState = 1;
    }
    public void AdsPopUpOff()
    {
        AdsPlayPopUp.SetActive(false);
        NowState = 0;
    }
    public void NoAdsPopUpOn()
    {
        NoAdsPopUp.SetActive(true);
        NowState = 1;
    }
    public void NoAdsPopOff()
    {
        NoAdsPopUp.SetActive(false);
        NowState = 0;
    }
    
    //현재는 팝업만 닫는다.
    public void NoAdsBuyButton()
    {
        NoAdsPopUp.SetActive(false);
        NowState = 0;
    }
}
