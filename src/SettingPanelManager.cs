/*
 * Handles the title screen's options menu: the play button, the animated options and language
 * panels, sound toggle, credits, quit prompt and language choice. Update acts only while
 * MainTitleManager.nowState is TITLE and the setting panel is active. There it routes clicks and
 * Escape among the language, credit and quit panels. Bool flags record how far each animator has
 * gone, so repeated presses step through enable, open and close; OptionAnimationOff and
 * LanguagePannelOff reset them. ChapterSetActive can wait 0.7 seconds for the options animation
 * before starting MainTitleManager.ChpterPanelSetActive. LanguageSelect, also called by
 * OpeningManager, saves the language and marks one of four buttons.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// 게임 시작하면 나오는 환경설정 버튼 눌렀을 때 나오는 스크립트
/// </summary>
public class SettingPanelManager : MonoBehaviour {

    // MainTitleManager 스크립트
    MainTitleManager mainTitleMgr;

    //옵션 버튼 눌렀을때 나오는 패널 
    public GameObject settingPanel;
    //play애니메이션 작동을 멈추기위한 버튼
    public GameObject playButton;
    //옵션 애니메이션
    public Animator optionAnimation;
    //언어 선택 패널 애니메이션
    public Animator LanguagePannel;
    //사운드 끄고 켜는 버튼
    public GameObject soundButton;
    //사운드_끔 이미지
    public Sprite soundOff;
    //사운드_켬 이미지
    public Sprite soundOn;
    //제작자 정보가 뜨는 버튼
    public GameObject CreditPannel;
    //게임 종료 버튼
    public GameObject QuitText;
    //버튼 클릭 소리
    public AudioClip clickSound;
    //언어 설정 이펙트
    public GameObject[] languageEvent;

    public UI_LanguageMgr languageMgr;

    public GameObject cloudPannel;
    public GameObject controllerSetting;
    public GameObject couponPanel;

    public GameObject _3dLamp;

    public bool isQuitdelay;
    bool isOffQuitdelay;

    //bool을 이용하여 한 두번 누르면 애니메이션 재생할 수 있게
    bool IsOption = true;
    /// <summary>
    /// True means the next options press sets SettingOnOff to true. SoundOnOff works only while
    /// this is true.
    /// </summary>
    bool IsOptionOnOff = true;
    /// <summary>
    /// True while background music is on; it also decides which sprite the sound button shows.
    /// </summary>
    bool IsSoundOnOff = true;
    bool IsLanguagePannel = true;


    private void Awake()
    {
        // Taken in Awake so it is ready before Update reads nowState. MainTitleManager must be on
        // the same GameObject.
        mainTitleMgr = GetComponent<MainTitleManager>();
    }

    void Start ()
    {
        
    }

    void Update()
    {
        //타이틀이 아닌 다른 화면에 있을 때 return
        if (mainTitleMgr.nowState != MainTitleState.TITLE)
            return;

        if (settingPanel.activeSelf)
        {
            if (Input.GetMouseButton(0))
            {
                // GetMouseButton is true on every frame the button is held, so any click or hold
                // anywhere closes the language panel.
                if (LanguagePannel.GetBool("LanguageOn"))
                {
                    LanguagePannel.SetBool("LanguageOn", false);
                }
            }

            // Escape toggles the quit prompt only when no credit, coupon, cloud or controller
            // panel is open.
            if (!CreditPannel.activeSelf && !couponPanel.activeSelf && !cloudPannel.activeSelf && !controllerSetting.activeSelf)
            {
                if (Input.GetKeyDown(KeyCode.Escape))                                          // back 버튼을 누르면..
                {
                    if (!QuitText.activeSelf)                                                   // QuitText panel 이 비활성화 일 때
                    {
                        QuitTextOn();                                                           // QuitText panel 을 활성화
                    }
                    else if (QuitText.activeSelf)                                               // QuitText panel 이 활성화 일 때
                    {
                        QuitTextOff();                                                          // QuitText panel 을 비활성화
                    }
                }
            }
            else if (CreditPannel.activeSelf)
            {
                if (Input.GetMouseButton(0))
                {
                    // Each frame the button is held schedules another CreditPannelOff call 0.2
                    // seconds later.
                    Invoke("CreditPannelOff", 0.2f);
                }
                else if (Input.GetKeyDown(KeyCode.Escape))
                {
                    CreditPannelOff();
                }
            }
        }
    }

    // 챕터수 초이스 패널이 보여지게되는 함수
    public void ChapterSetActive(bool isActive)
    {
        // Nothing happens while credits or the quit prompt are showing.
        if (CreditPannel.activeSelf)
        {
            return;
        }

        if (QuitText.activeSelf)
            return;

        if (isActive)
        {
            // If the options animator was never enabled, the chapter screen opens at once.
            if (!optionAnimation.enabled)
            {
                StartCoroutine(mainTitleMgr.ChpterPanelSetActive(true));
                OptionAnimationOff();
                LanguagePannelOff();

                NewSoundMgr.instance.PlaySingle(clickSound);
            }
            else if (optionAnimation.enabled)
            {
                // If options are not marked on, or the language panel is open, both are animated
                // shut first. The chapter screen and flag resets follow 0.7 seconds later. The
                // else-if covers every remaining case.
                if (!optionAnimation.GetBool("SettingOnOff") || LanguagePannel.GetBool("LanguageOn"))
                {
                    optionAnimation.SetBool("SettingOnOff", true);
                    LanguagePannel.SetBool("LanguageOn", false);

                    Invoke("ChapterActiveDelay", 0.7f);
                    Invoke("OptionAnimationOff", 0.7f);
                    Invoke("LanguagePannelOff", 0.7f);
                    NewSoundMgr.instance.PlaySingle(clickSound);
                }
                else if (optionAnimation.GetBool("SettingOnOff") || !LanguagePannel.GetBool("LanguageOn"))
                {
                    StartCoroutine(mainTitleMgr.ChpterPanelSetActive(true));
                    OptionAnimationOff();
                    LanguagePannelOff();

                    NewSoundMgr.instance.PlaySingle(clickSound);
                }
            }
        }
        else
        {
            StartCoroutine(mainTitleMgr.ChpterPanelSetActive(false));
            NewSoundMgr.instance.PlaySingle(clickSound);
        }
    }

    void ChapterActiveDelay()
    {
        StartCoroutine(mainTitleMgr.ChpterPanelSetActive(true));
    }

    /// <summary>
    /// Play버튼에 마우스가 올라갔을 때 glow효과 주기
    /// </summary>
    public void PlayButtonEvent(bool isPress)
    {
        if(isPress)
        {
            // Darkens the play button's material while pressed and restores white on release.
            playButton.GetComponent<Renderer>().material.color = new Color(0.2f, 0.2f, 0.2f);
        }
        else
        {
            playButton.GetComponent<Renderer>().material.color = new Color(1, 1, 1);
        }
    }

    public void OptionButtonEvent()
    {
        NewSoundMgr.instance.PlaySingle(clickSound);
        // The first press only enables the animator; later presses alternate SettingOnOff between
        // true and false. Presses 1, 2, 3 give: enable, true, false.
        if (IsOption)
        {
            optionAnimation.enabled  = true;
            IsOption = false;
        }
        else if (IsOptionOnOff)
        {
            optionAnimation.SetBool("SettingOnOff", true);
            IsOptionOnOff = false;
        }
        else
        {
            optionAnimation.SetBool("SettingOnOff", false);
            IsOptionOnOff = true;
        }
    }

    void OptionAnimationOff()
    {
        optionAnimation.enabled = false;
        IsOption = true;
        IsOptionOnOff = true;
    }

    public void SoundOnOff()
    {
        if (IsOptionOnOff)
        {
            if (IsSoundOnOff)
            {
                NewSoundMgr.instance.BgmSoundOff();
                IsSoundOnOff = false;
                soundButton.GetComponent<Image>().sprite = soundOff;
            }
            else if (!IsSoundOnOff)
            {
                NewSoundMgr.instance.BgmSoundOn();
                IsSoundOnOff = true;
                soundButton.GetComponent<Image>().sprite = soundOn;
            }
        }
    }

    public void LanguageButtonOnOff()
    {
        if(IsLanguagePannel)
        {
            NewSoundMgr.instance.PlaySingle(clickSound);
            // The first press enables the animator and opens the panel. Later presses reopen it
            // only if it was closed, for example by a click in Update.
            LanguagePannel.enabled = true;
            LanguagePannel.SetBool("LanguageOn", true);
            IsLanguagePannel = false;
        }
        else if(!IsLanguagePannel)
        {
            if (LanguagePannel.GetBool("LanguageOn"))
            {

            }
            else if (!LanguagePannel.GetBool("LanguageOn"))
            {
                LanguagePannel.SetBool("LanguageOn", true);
            }
        }
    }

    void LanguagePannelOff()
    {
        LanguagePannel.enabled = false;
        IsLanguagePannel = true;
    }
    
    public void CreditPannelOn()
    {
        NewSoundMgr.instance.PlaySingle(clickSound);
        // The 3D lamp's audio is muted while credits are open and unmuted when they close.
        this._3dLamp.GetComponent<AudioSource>().mute = true;
        CreditPannel.SetActive(true);
    }

    void CreditPannelOff()
    {
        CreditPannel.SetActive(false);
        this._3dLamp.GetComponent<AudioSource>().mute = false;
    }

    public void QuitTextOn()
    {
        QuitText.SetActive(true);
    }

    public void QuitTextOff()
    {
        QuitText.SetActive(false);
    }

    //타이틀화면에서 언어선택을 할 때 사용하는 함수
    public void LanguageSelect(int type)
    {
        // 0 to 3 map to AMERICAN, KOREAN, ChineseSimplified and ChineseTraditional. The first
        // child of the matching languageEvent entry is shown and the others hidden. Any other
        // value changes nothing. languageEvent needs four entries, each with a child.
        if (type == 0)
        {
            UserData.SetUserLanguage((int)UserData.Language.AMERICAN);
            languageMgr.LanguagemgrChange();

            languageEvent[0].transform.GetChild(0).gameObject.SetActive(true);
            languageEvent[1].transform.GetChild(0).gameObject.SetActive(false);
            languageEvent[2].transform.GetChild(0).gameObject.SetActive(false);
            languageEvent[3].transform.GetChild(0).gameObject.SetActive(false);
        }
        else if (type == 1)
        {
            UserData.SetUserLanguage((int)UserData.Language.KOREAN);
            languageMgr.LanguagemgrChange();

            languageEvent[0].transform.GetChild(0).gameObject.SetActive(false);
            languageEvent[1].transform.GetChild(0).gameObject.SetActive(true);
            languageEvent[2].transform.GetChild(0).gameObject.SetActive(false);
            languageEvent[3].transform.GetChild(0).gameObject.SetActive(false);
        }
        else if (type == 2)
        {
            UserData.SetUserLanguage((int)UserData.Language.ChineseSimplified);
            languageMgr.LanguagemgrChange();

            languageEvent[0].transform.GetChild(0).gameObject.SetActive(false);
            languageEvent[1].transform.GetChild(0).gameObject.SetActive(false);
            languageEvent[2].transform.GetChild(0).gameObject.SetActive(true);
            languageEvent[3].transform.GetChild(0).gameObject.SetActive(false);
        }
        else if (type == 3)
        {
            UserData.SetUserLanguage((int)UserData.Language.ChineseTraditional);
            languageMgr.LanguagemgrChange();

            languageEvent[0].transform.GetChild(0).gameObject.SetActive(false);
            languageEvent[1].transform.GetChild(0).gameObject.SetActive(false);
            languageEvent[2].transform.GetChild(0).gameObject.SetActive(false);
            languageEvent[3].transform.GetChild(0).gameObject.SetActive(true);
        }
    }
}
