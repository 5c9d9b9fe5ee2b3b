/*
 * Runs the startup sequence: it creates the UserData object once, then either plays the logo and
 * story cinematic or goes straight to loading and the title. The static fields outlive scene
 * reloads, so the UserData creation, logo and 5-second loading splash happen only the first time;
 * later runs reach TitleStart directly. Escape skips the cinematic once isBackButton is set.
 * TitleStart stops the cinematic coroutine, hides the opening and hands control to
 * MainTitleManager.TitleStartType.
 */
using UnityEngine;
using System.Collections;

public class OpeningManager : MonoBehaviour {

    public GameObject userData;
    public GameObject openingSystem;
    public MainTitleManager titleSystem;
    public GameObject playGroundLogo;
    public MediaPlayerCtrl scrMedia;
    public AudioClip[] openingSounds;
    public ConnectStory _connectStory;
    public GameObject openingUI;
    public GameObject openingVideoPanel;
    public GameObject loding;
    public UI_LanguageMgr languageMgr;

    public static bool isLogo = true;
    static bool OnUserData = true;
    static bool isloding = true;
    bool isBackButton; 

    // Use this for initialization
    void Start ()
    {
        if(OnUserData)
        {
            // Guarded by the static OnUserData, so only the first Start in the process creates it.
            GameObject userDataObject = Instantiate(userData);
            userDataObject.name = "UserData";
            OnUserData = false;
        }
       
        // The logo path needs both the static isLogo and UserData.Instance.isOpening, and
        // isOpening is cleared at once.
        if(isLogo && UserData.Instance.isOpening)
        {
            Invoke("playGroundLogoStart", 0.5f);
            UserData.Instance.isOpening = false;
        }
        else
        {
            // The skip path applies the saved language before loading, just as the logo path does
            // in OpeningStoryStart.
            titleSystem.GetComponent<SettingPanelManager>().LanguageSelect(UserData.GetUserLanguage());
            Invoke("SkipOpenning", 0.3f);
        }
	}

    void Update()
    {
        // isBackButton is set only inside OpeningStory, after the video panel is shown, so Escape
        // during the logo is ignored.
        if (isBackButton && Input.GetKeyDown(KeyCode.Escape) && openingSystem.activeSelf)
        {
            SkipOpenning();
        }
    }

    void playGroundLogoStart()
    {
        playGroundLogo.SetActive(true);
        Invoke("OpeningStoryStart", 4);
    }

    void LodingStart()
    {
        // Both channels are cleared before the loading music plays; openingSounds needs at least
        // five clips.
        NewSoundMgr.instance.PlayBgm(null);
        NewSoundMgr.instance.PlaySingle(null);
        NewSoundMgr.instance.PlayBgm(openingSounds[4]);

        // The first call shows the loading panel and waits 5 seconds; later calls go to TitleStart
        // at once.
        if(isloding)
        {
            isloding = false;
            loding.SetActive(true);
            Invoke("TitleStart", 5.0f);
        }
        else
        {
            TitleStart();
        }
        
    }

    void OpeningStoryStart()
    {
        titleSystem.GetComponent<SettingPanelManager>().LanguageSelect(UserData.GetUserLanguage());

        if (isLogo)
        {
            isLogo = false;
            playGroundLogo.SetActive(false);
        }

        StartCoroutine(OpeningStory());
    }

    void OpeningVideoStart()
    {
        scrMedia.Play();
    }

    void TitleStart()
    {
        // Stops OpeningStory, so the remaining sound cues and its closing SkipOpenning call never
        // run after an Escape skip.
        StopAllCoroutines();        //시네마틱 스킵버튼 누르면 오프닝 끌 때 코루틴 멈추기
        openingSystem.SetActive(false);
        titleSystem.TitleStartType(UserData.GetTitleStartType());

        loding.SetActive(false);
    }

    public void SkipOpenning()
    {
        LodingStart();
        Debug.Log("로딩 테스트");
    }

    IEnumerator OpeningStory()
    {
        yield return new WaitForSeconds(0.5f);

        NewSoundMgr.instance.PlayBgm(openingSounds[0]);

        _connectStory.OpenningStart = true;
        openingUI.SetActive(true);
        openingVideoPanel.SetActive(true);

        Invoke("OpeningVideoStart", 1.0f);

        isBackButton = true;

        // The waits add up to 79.8 seconds after the video setup, plus the first 0.5, so the story
        // ends itself about 80.3 seconds after it starts.
        yield return new WaitForSeconds(21.0f);
        NewSoundMgr.instance.PlaySingle(openingSounds[3]);
        yield return new WaitForSeconds(6.0f);
        NewSoundMgr.instance.PlaySingle(openingSounds[3]);
        yield return new WaitForSeconds(6.0f);
        NewSoundMgr.instance.PlaySingle(openingSounds[3]);
        yield return new WaitForSeconds(20.0f);
        NewSoundMgr.instance.PlaySingle(openingSounds[3]);
        yield return new WaitForSeconds(6.8f);
        NewSoundMgr.instance.PlaySingle(openingSounds[3]);
        yield return new WaitForSeconds(11.0f);
        NewSoundMgr.instance.PlaySingle(openingSounds[3]);
        yield return new WaitForSeconds(9.0f);

        // The same path as an Escape skip.
        SkipOpenning();
    }
}
