/*
 * Drives the title scene's screens (title, loading, chapter and shop) and records the current one
 * in nowState, which SettingPanelManager reads to decide whether its own input handling runs. The
 * public coroutines ChpterPanelSetActive, ShopPanelSetActive and InGameSceneSetActive switch
 * screens by calling the private panel toggles in a set order. Only the show branch of each toggle
 * changes nowState. TitleStartType picks the entry path from the saved start type. Update polls
 * Escape and routes it by nowState. After a chapter or shop back action, backButtonDelay blocks
 * further presses for one second. Sibling components on the same GameObject (CouponManager,
 * ChapterManager, ShopManager, StoreManager) are fetched through GetComponent.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections;

public class MainTitleManager : MonoBehaviour
{
    /// <summary>
    /// TitleObjrctSetActive switches both entries together, so the array needs at least two
    /// elements.
    /// </summary>
    public GameObject[] t_SettingUIPanel;                       //메인화면 세팅 UI패널                 [0] Title   [1] Setting
    public GameObject t_LoadingUIPanel;                          //로딩화면 UI패널
    public GameObject t_ChpterAnimationPanel;
    public GameObject t_ChpterUIPanel;                           //정보 UI패널
    /// <summary>
    /// ShopSetActive switches both entries together, so the array needs at least two elements.
    /// </summary>
    public GameObject[] t_ShopUIPanel;                          //상점 UI패널   [0] Store,  [1] Bg 

    public GameObject getStarPanel;

    public GameObject adsPanel;
    public GameObject adsErrorPanel;
    public GameObject reviewPanel;

    /// <summary>
    /// IsErrorPanelHidden reads children 0 to 3, so this needs at least four children. A back press
    /// in chapter or shop is ignored while any of them is active.
    /// </summary>
    public Transform errorPanel;                    //에러알림 UI패널
    /// <summary>
    /// Fetched in Start from the same GameObject. Its coupon01_GetCount is reset to 0 each time the
    /// chapter screen is hidden.
    /// </summary>
    private CouponManager couponMgr;

    /// <summary>
    /// Seconds the loading panel stays up before the chapter screen appears, in both
    /// ChpterPanelSetActive and TitleStartType1.
    /// </summary>
    public float loadingTime;

    public MainTitleState nowState;                      //화면 상태 변수
    public bool isStoreUIPanel;

    public AudioClip titleBGM;                       //브금

    public GameObject controllerSetting;

    public Toggle joyStickToggle;
    public Toggle ButtonToggle;

    public GameObject _3dLamp;

    public AdsMgr _adsMgr;
    public GameObject PelritixAds;

    /// <summary>
    /// True means Escape is accepted. Chapter and shop back actions set it false, and
    /// Invoke("BackButtonDelay", 1.0f) restores it a second later. The Invoke string must match the
    /// method name.
    /// </summary>
    private bool backButtonDelay = true;

    void Start()
    {
        this.couponMgr = GetComponent<CouponManager>();
        // Physics.gravity is a global setting, so this puts back the standard downward value each
        // time the title scene starts, whatever another scene left.
        Physics.gravity = new Vector3(0, -9.81f, 0);
    }

    void Update()
    {
        AndroidBackButtonCheck();
    }

    private void AndroidBackButtonCheck()
    {
        if(!backButtonDelay)
            return;

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // The whole Escape branch does nothing while the store flag is set, the star panel is
            // shown or the ad error panel is shown.
            if(!isStoreUIPanel && !getStarPanel.activeSelf && !adsErrorPanel.activeSelf)
            {
                if (nowState == MainTitleState.CHAPTER && IsErrorPanelHidden() && !PelritixAds.activeSelf)      //챔터씬에서 뒤로가기 버튼 누르면 실현
                {
                    this.backButtonDelay = false;
                    this.Invoke("BackButtonDelay", 1.0f);

                    // When the ads panel is open, back only closes it and restores its children
                    // (child 0 shown, child 1 hidden), then returns without leaving the chapter
                    // screen. The one-second delay still applies.
                    if (adsPanel.activeSelf)
                    {
                        adsPanel.SetActive(false);
                        adsPanel.transform.GetChild(0).gameObject.SetActive(true);
                        adsPanel.transform.GetChild(1).gameObject.SetActive(false);
                        return;
                    }

                    StartCoroutine(ChpterPanelSetActive(false));
                }
                else if (nowState == MainTitleState.SHOP && IsErrorPanelHidden())          //상점씬에서 뒤로가기 버튼 누르면 실행
                {
                    this.backButtonDelay = false;
                    this.Invoke("BackButtonDelay", 1.0f);
                    StartCoroutine(ShopPanelSetActive(false));
                    // StartCoroutine runs ShopPanelSetActive up to its first yield before
                    // returning. So the shop panels are already hidden and the chapter screen
                    // shown when Reset runs.
                    GetComponent<ShopManager>().Reset();
                }
                else if (nowState == MainTitleState.TITLE && controllerSetting.activeSelf)        // 타이틀 씬에서 프리팹 설정 화면이 켜저있을 때 뒤로가기버튼을 누르면 실행
                {
                    // The controller settings panel closes 0.1 seconds later through Delay. This
                    // branch does not touch backButtonDelay.
                    Invoke("Delay", 0.1f);
                }
            }
        }
    }

    private bool IsErrorPanelHidden()
    {
        return !errorPanel.GetChild(0).gameObject.activeSelf && !errorPanel.GetChild(1).gameObject.activeSelf &&
               !errorPanel.GetChild(2).gameObject.activeSelf && !errorPanel.GetChild(3).gameObject.activeSelf;
    }

    private void Delay()
    {
        ControllerSettingSetActive(false);
    }

    private void BackButtonDelay()
    {
        this.backButtonDelay = true;
    }

    // 0 = 처음, 1 = 게임끝난 후
    public void TitleStartType(int type)
    {
        // The branch comes from UserData.GetTitleStartType(), not from the type argument. 0 shows
        // the title panels, 1 runs TitleStartType1, and 2 or any other value does nothing.
        if (UserData.GetTitleStartType() == 0)
        {
            TitleObjrctSetActive(true);
        }
        else if (UserData.GetTitleStartType() == 1)
        {
            StartCoroutine(TitleStartType1());
        }
        else if (UserData.GetTitleStartType() == 2)
        {

        }
    }

    public void TitleObjrctSetActive(bool isActive)                   //타이틀 UUI SetActive
    {
        if (isActive)
        {
            // Only showing sets nowState; hiding leaves it as it was until the next screen is
            // shown.
            nowState = MainTitleState.TITLE;          //타이틀상태로 변경
            t_SettingUIPanel[0].SetActive(true);
            t_SettingUIPanel[1].SetActive(true);
        }
        else
        {
            t_SettingUIPanel[0].SetActive(false);
            t_SettingUIPanel[1].SetActive(false);
        }
    }

    void LodingSetActive(bool isActive)                              //로딩 UI SetActive
    {
        if (isActive)
        {
            nowState = MainTitleState.LOADING;        //로딩상태로 변경
            t_LoadingUIPanel.SetActive(true);

            // A random loading tip is started each time the loading panel appears.
            t_LoadingUIPanel.GetComponent<LoadingTipRandom>().LodaingTipTextRandomStart();
                
        }
        else
        {
            t_LoadingUIPanel.SetActive(false);
        }
    }

    void ChpterSetActive(bool isActive)                             //정보 UI SetActive
    {
        if (isActive)
        {
            nowState = MainTitleState.CHAPTER;        //정보 상태로 변경 
            t_ChpterAnimationPanel.SetActive(true);           
            // The child is looked up by the name "RawImage". Its image and Animator are enabled
            // before ChapterManager.PlayAnimate is called.
            t_ChpterAnimationPanel.transform.FindChild("RawImage").GetComponent<RawImage>().enabled = true;
            t_ChpterAnimationPanel.transform.FindChild("RawImage").GetComponent<Animator>().enabled = true;
            GetComponent<ChapterManager>().PlayAnimate();
            t_ChpterUIPanel.SetActive(true);            
        }
        else
        {
            // Hiding disables and stops the Animator before hiding the image and panels. It also
            // zeroes the coupon counter, so every exit from the chapter screen (to title, shop or
            // game) clears it.
            t_ChpterAnimationPanel.transform.FindChild("RawImage").GetComponent<Animator>().enabled = false;
            t_ChpterAnimationPanel.transform.FindChild("RawImage").GetComponent<Animator>().Stop();
            t_ChpterAnimationPanel.transform.FindChild("RawImage").GetComponent<RawImage>().enabled = false;
            t_ChpterAnimationPanel.SetActive(false);
            t_ChpterUIPanel.SetActive(false);
            this.couponMgr.coupon01_GetCount = 0;
        }
    }

    void ShopSetActive(bool isActive)                              //상점 UI SetActive
    {
        if (isActive)
        {
            nowState = MainTitleState.SHOP;                      //상점 상태로 변경
            t_ShopUIPanel[0].SetActive(true);
            t_ShopUIPanel[1].SetActive(true);
            // Shop data is rebuilt each time the shop opens.
            GetComponent<ShopManager>().ShopDataSetting();
            
        }
        else
        {
            t_ShopUIPanel[0].SetActive(false);
            t_ShopUIPanel[1].SetActive(false);
        }
    }

    IEnumerator InGameSetActive(bool isActive)                          //게임씬으로 이동
    {
        if (isActive)
        {
            // Loads "Main" asynchronously. Once progress reaches 0.7, activation is switched off,
            // the routine waits 3 seconds, and then activation is switched back on.
            AsyncOperation async = Application.LoadLevelAsync("Main");

            while (async.progress < 0.7f)
            {
                yield return null;
            }

            async.allowSceneActivation = false;

            yield return new WaitForSeconds(3);

            async.allowSceneActivation = true;
        }
    }

    public IEnumerator ChpterPanelSetActive(bool isActive)                         // 정보씬으로 이동하는 패널 SetActive
    {
        // Order matters: title hidden, loading shown for loadingTime, ChapterManager.Setting, then
        // chapter shown, which sets nowState to CHAPTER.
        if (isActive)                                                               // 정보씬으로 이동할 때
        {
            TitleObjrctSetActive(false);
            LodingSetActive(true);
            yield return new WaitForSeconds(loadingTime);   
            LodingSetActive(false);
            GetComponent<ChapterManager>().Setting();
            ChpterSetActive(true);
        }
        else                                                                        // 타이틀로 이동할 때
        {
            // nowState stays CHAPTER during the 0.2 second wait. It becomes TITLE only when
            // TitleObjrctSetActive(true) runs.
            GetComponent<ChapterManager>().ChpterUIReseting();
            ChpterSetActive(false);
            yield return new WaitForSeconds(0.2f);
            TitleObjrctSetActive(true);
        }
    }

    public IEnumerator ShopPanelSetActive(bool isActive)                            // 상점씬으로 이동하는 패널 SetActive
    {
        if (isActive)
        {
            // ShopSetActive sets nowState to SHOP, and the following ChpterSetActive(false) leaves
            // it unchanged. Closing the shop reverses the order, so nowState ends as CHAPTER.
            ShopSetActive(true);
            ChpterSetActive(false);
            Debug.Log("레벨" + UserData.GetUserLevel());
            AchievementsManager.BuySkinAchievements();
        }
        else
        {
            ShopSetActive(false);
            ChpterSetActive(true);
        }
        yield return 0;
    }

    /// <summary>
    /// The loading panel is shown (nowState LOADING) before the chapter screen is hidden. With
    /// false, the loading panel stays up and no scene load starts.
    /// </summary>
    public IEnumerator InGameSceneSetActive(bool isActive)                           //게임씬으로 이동하는 패널 SetActive
    {
        LodingSetActive(true);
        ChpterSetActive(false);

        if (isActive)
        {
            StartCoroutine(InGameSetActive(true));
        }
        yield return 0;
    }

    public IEnumerator TitleStartType1()
    {
        // Runs alongside the rest of this coroutine; the ad check happens 3.2 seconds later.
        StartCoroutine(AdmobStart());

        // The review panel shows only while the saved review flag is false, the current stage is
        // 2, 5, 10 or 16, and that stage's clear score is above 0. For example, stage 5 with score
        // 120 shows it; stage 6 never does.
        if (UserData.GetReviewCheak() == false)
        {
            if (UserData.GetNowStage() == 2)
            {
                if (UserData.GetStageClearScore(2) > 0)
                {
                    reviewPanel.SetActive(true);
                }
            }
            else if (UserData.GetNowStage() == 5)
            {
                if (UserData.GetStageClearScore(5) > 0)
                {
                    reviewPanel.SetActive(true);
                }
            }
            else if (UserData.GetNowStage() == 10)
            {
                if (UserData.GetStageClearScore(10) > 0)
                {
                    reviewPanel.SetActive(true);
                }
            }
            else if (UserData.GetNowStage() == 16)
            {
                if (UserData.GetStageClearScore(16) > 0)
                {
                    reviewPanel.SetActive(true);
                }
            }
        }

        NewSoundMgr.instance.PlayBgm(titleBGM);

        LodingSetActive(true);
        yield return new WaitForSeconds(loadingTime);
        LodingSetActive(false);
        // Chapter counters start with no delay before the chapter screen becomes visible.
        StartCoroutine(GetComponent<ChapterManager>().ChapterCountSetActive(UserData.GetNowChapter(), 0.0f));
        ChpterSetActive(true);
        // isShop is a one-shot request: the store opens right away and the flag is cleared.
        if (UserData.Instance.isShop)
        {
            GetComponent<StoreManager>().StorePanelSetActive(true);
            UserData.Instance.isShop = false;
        }

    }

    public void ControllerSettingSetActive(bool isActive)                               // 조이스틱, 버튼 프리팹 띄우는 함수
    {
        if (isActive)
        {
            // The 3D lamp's audio is muted while controller settings are open and unmuted on
            // close.
            _3dLamp.GetComponent<AudioSource>().mute = true;
            ControllerToggleButtonCheck();
            this.controllerSetting.SetActive(true);
        }
        else
        {
            _3dLamp.GetComponent<AudioSource>().mute = false;
            this.controllerSetting.SetActive(false);
        }
    }

    public void ControllerChangeButton(bool isJoyStick)                                 // 값 0 = 조이스틱, 1 = 버튼
    {
        if (isJoyStick)
        {
            UserData.SetUserController(0);
        }
        else
        {
            UserData.SetUserController(1);
        }
    }

    private void ControllerToggleButtonCheck()                                              
    {
        // Toggles mirror the stored value. Any value other than 0 or 1 leaves them as they are.
        if (UserData.GetUserController() == 0)
        {
            joyStickToggle.isOn = true;
            ButtonToggle.isOn = false;
        }
        else if (UserData.GetUserController() == 1)
        {
            joyStickToggle.isOn = false;
            ButtonToggle.isOn = true;
        }
    }

    private IEnumerator AdmobStart()
    {
        yield return new WaitForSeconds(3.2f);

        // An interstitial is shown only if the user ads flag is set, the network is reachable and
        // the platform is Android or iPhone.
        if (UserData.GetUserIsAds())
        {
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                if(Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer)
                    _adsMgr.ShowInterstitial();
            }
        }
        yield return 0;
    }

}
