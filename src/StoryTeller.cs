/*
 * Plays a scripted sequence of dialogue entries in an animated panel, with one instance reachable
 * through Instanace. PlayStory hands an ArrayList of Data entries to the PlayGo coroutine. PlayGo
 * opens the panel on the first entry, transitions the text for later ones, fades background images
 * by each entry's SendType and waits each entry's WaitTime; after the last entry it closes the
 * panel. Opening hides the gameplay controls and stops the lamp. Closing restores them 0.8 s
 * later, when OffStory fires. NowCount is the cursor shared by PlayGo, Skip and CloseStoryTeller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StoryTeller : MonoBehaviour 
{
    public GameObject[] ImageList;
    public GameObject[] ImageList1;
    static StoryTeller _instance; //스토리텔러 인스턴스
    
    public GameObject storyTellerPanel;

    Animator anim;
    Text text;

    [HideInInspector] public bool isOpened = false; //스토리텔러가 작동중인지 아닌지의 여부

    public float bestWidth = 640; // default interface size 
    float ratio; 
    Coroutine coTransition = null;

    int BaseSize = 0;
    public bool isStory = true;
    public delegate void StoryOff();
    public static event StoryOff OffStory;

    public static StoryTeller Instanace //스토리텔러 인스턴스
    {
        get
        {
            // This only logs the error when no StoryTeller has run Awake; callers still get null
            // back.
            if (_instance == null)
            {
                Debug.LogError("스토리텔러가 씬에 없습니다.");
            }
            return _instance;
        }
    }

    void Awake()
	{
        // The last StoryTeller to run Awake becomes the instance.
        _instance = this;
        InitTeller();

        isOpened = false;
        coTransition = null;
        ratio = Screen.width / bestWidth;

    }
	// Use this for initialization
	void Start () 
	{
        // Controls are looked up by name once. When a marker object is missing, the matching field
        // stays null and UI_off and UI_on skip that control.
        if (GameObject.Find("RightTo") != null)
        {
            MoveUI = GameObject.Find("JoyStick");
            JumpUI = GameObject.Find("JumpButton");
        }
        if (GameObject.Find("BrightenOnButton") != null)
        {
            brightUI_01 = GameObject.Find("BrightenOnButton").transform.GetChild(0).gameObject;
            brightUI_02 = GameObject.Find("BrightenOnButton").transform.GetChild(1).gameObject;
        }
        if (GameObject.Find("NewController") != null)
        {
            ButtonTypeController = GameObject.Find("StoryTellerCanvas").transform.FindChild("NewController").gameObject;
        }
        if (GameObject.Find("UIController") != null)
        {
            _uiController = GameObject.Find("UIController").GetComponent<TestButtonMove>();
        }
    }

    void InitTeller()
    {
        // Caches the Animator and Text only when the panel starts active; otherwise SetEnable
        // fills them on the first open.
        if (storyTellerPanel.activeSelf == true)
        {
            NowCount = 0;
            anim = storyTellerPanel.GetComponent<Animator>();
            text = storyTellerPanel.GetComponent<RectTransform>().GetChild(0).GetComponent<Text>();
            BaseSize = text.fontSize;
        }
    }
    public void OpenStoryTeller(string str, int _fontSize, TextAnchor _Type)
    {
		// SetEnable has to run first, because it activates the panel and fills anim and text if
		// InitTeller left them null.
		SetEnable();
		
		isOpened = true;
        text.fontSize = _fontSize;
        text.alignment = _Type;
        text.text = CheckString(str); 

		anim.SetTrigger("open");
    }
    public void CloseStoryTeller()
    {
        TestSkip = false;
		anim.SetTrigger("close");
        CancelInvoke("SetDisable");
        // The panel stays active, and isOpened stays true, for 0.8 s after the close trigger. The
        // CancelInvoke above keeps only one SetDisable pending.
        Invoke("SetDisable", 0.8f);
        Invoke("offOpened", 0.8f);

        // Clearing PlayCor turns Skip into a no-op until PlayStory runs again, and resetting
        // NowCount to 0 lets the next story start at its first entry.
        NowCount = 0;
        PlayCor = null;
		
    }

    public void offOpened()
    {
        isOpened = false;
        if(OffStory!=null)
        {
            OffStory();
        }
    }

    public bool IsOpenedStoryTeller()
    {
        return isOpened;
    }

    public void Set()
    {
        isOpened = true;
    }

    public void SetText(string str, TextAnchor _Type)
    {
        // Stopping the earlier transition means only the newest text is written; that text appears
        // 0.6 s after the textTransition trigger.
        if (coTransition != null) StopCoroutine(coTransition);
        coTransition = StartCoroutine(TransitionText(str, _Type));
    }

    IEnumerator TransitionText(string str, TextAnchor _Type)
    {
        anim.SetTrigger("textTransition");
		yield return new WaitForSeconds(0.6f);
        text.alignment = _Type;
        text.text = CheckString(str);
    }
    
    string CheckString(string str)
    {
        // An empty line hides the skip control and any other line shows it, so SkipObject must be
        // assigned.
        if (str == string.Empty)
        {
            SkipObject.SetActive(false);
        }
        else
        {
            SkipObject.SetActive(true);
        }
        string convertedString = string.Empty;
        // Each '/' becomes a line break, so "Hello/World" shows on two lines.
        for (int i = 0; i < str.Length; i++)
        {
            if (str[i] == '/')
            {
                convertedString += "\n";
            }
            else
            {
                convertedString += str[i];
            }
        }
        return convertedString;
    }

    void SetEnable()
    {
        
        if (!anim)
        {
            anim = storyTellerPanel.GetComponent<Animator>();
        }
        if (!text)
        {
            text = storyTellerPanel.GetComponent<RectTransform>().GetChild(0).GetComponent<Text>();
        }

        storyTellerPanel.SetActive(true);

        if (GameObject.Find("Lamp") != null)
        {
            // Zeroing the lamp's velocity stops it while the panel is up.
            GameObject.Find("Lamp").GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        }
        UI_off();
    }
    void SetDisable()
    {
        storyTellerPanel.SetActive(false);
        UI_on();
        

    }

    public GameObject SkipObject;
    GameObject MoveUI; //조이스틱
    GameObject brightUI_01; //밝기상승버튼
    GameObject brightUI_02; //밝기상승버튼
    GameObject JumpUI; //점프버튼
    GameObject ButtonTypeController; //새로운버튼
    TestButtonMove _uiController; //UI Controller

    public void Skip()
    {
        // TestSkip blocks further skips for 0.95 s, until TestSkipSetting clears it.
        if(TestSkip == true)
        {            
            return;
        }
        if (PlayCor != null)
        {
            TestSkip = true;
            StopCoroutine(PlayCor);
            // Restarting PlayGo one entry further shows the next entry at once instead of waiting
            // out the current WaitTime. At the last entry NowCount reaches Count, so the new
            // PlayGo only closes the panel.
            NowCount++;
            PlayCor = StartCoroutine(PlayGo());
            Invoke("TestSkipSetting", 0.95f);
        }
    }
    void TestSkipSetting()
    {
        TestSkip = false;
    }

    Coroutine PlayCor;
    int MainFontSize = 0;
    public void PlayStory(ArrayList Text, int FontSIze)
    {
        // NowCount is not reset here, so the story starts from its current value, which is 0 at
        // first and after CloseStoryTeller.
        MainFontSize = FontSIze;
        TextList = Text;
        PlayCor = StartCoroutine(PlayGo());
    }
    ArrayList TextList;
    int NowCount;


    bool TestSkip = false;

    public int GetMaxCount()
    {
        // TextList is null until PlayStory has run, so calling this earlier throws
        // NullReferenceException.
        return TextList.Count;
    }

    public int GetNowCount()
    {
        return NowCount;
    }

    public IEnumerator PlayGo()
    {
        Data MyData = new Data();
        while (NowCount < TextList.Count)
        {
            // Every entry must be a Data; any other type throws InvalidCastException.
            MyData = (Data)TextList[NowCount];
                // SendType 0 leaves the images as they are. SendType n fades in ImageList[n-1] and
                // fades out every other image, so 2 fades in index 1. A value above
                // ImageList.Length fades all of them out.
                if (MyData.SendType != 0)
                {
                    for (int i = 0; i < ImageList.Length; i++)
                    {
                        if (i == (MyData.SendType - 1))
                        {
                            ImageList[i].GetComponent<FadeInOutImage>().StartFadeIn();
                        }
                        else
                        {
                            ImageList[i].GetComponent<FadeInOutImage>().StartFadeOut();
                        }
                    }
                }
                if (IsOpenedStoryTeller() == false)
                {

                    OpenStoryTeller(MyData.TextString, MainFontSize, MyData.Type);

                    // Once its first element is set, ImageList1 needs at least two elements. On
                    // opening, the two fade in only for a non-empty line.
                    if (ImageList1[0] != null)
                    {
                        if (MyData.TextString != string.Empty)
                            for (int i = 0; i < 2; i++)
                            {
                                ImageList1[i].GetComponent<FadeInOutImage>().StartFadeIn();
                            }

                    }
                }
                else
                {
                    SetText(MyData.TextString, MyData.Type);

                    for (int i = 0; i < 2; i++)
                    {
                        if (ImageList1[0] != null) ImageList1[i].GetComponent<FadeInOutImage>().StartFadeIn();
                    }
                }

            yield return new WaitForSeconds(MyData.WaitTime);
            NowCount++;
        }
        // Closing happens only while the panel is open, and it fades out every image in both
        // lists.
        if (IsOpenedStoryTeller() == true)
        {
            CloseStoryTeller();
            for (int i = 0; i < ImageList.Length; i++)
            {
                ImageList[i].GetComponent<FadeInOutImage>().StartFadeOut();
            }
            for (int i = 0; i < 2; i++)
            {
                if (ImageList1[0] != null) ImageList1[i].GetComponent<FadeInOutImage>().StartFadeOut();
            }
        }
    }
    void UI_off()
    {
        // The controller type from UserData decides which control to hide: 0 hides the joystick
        // and recentres its Pade child, and 1 hides the button controller. Any other value hides
        // only the jump sprite and the brightness buttons.
        if (UserData.GetUserController() == 0)
        {
            if (MoveUI != null)
            {
                _uiController.ControllerSetActive(0, false);
                MoveUI.transform.FindChild("Pade").gameObject.transform.localPosition = new Vector3(0, 0, 0);
            }
        }
        else if (UserData.GetUserController() == 1)
        {
            if (ButtonTypeController != null)
            {
                _uiController.ControllerSetActive(1, false);
                GameObject.Find("UIController").GetComponent<TestButtonMove>().isButton = false;
            }
        }
        if (JumpUI != null)
        {
            JumpUI.transform.GetChild(1).gameObject.GetComponent<UISprite>().enabled = false;
        }
        if (brightUI_01 != null)
        {
            brightUI_01.SetActive(false);
            brightUI_02.SetActive(false);
        }

    }

    /// <summary>
    /// Shows again the controls that UI_off hid for the same controller type.
    /// </summary>
    void UI_on()
    {
        if (UserData.GetUserController() == 0)
        {
            if (MoveUI != null)
            {
                _uiController.ControllerSetActive(0, true);
            }
        }
        else if (UserData.GetUserController() == 1)
        {
            if (ButtonTypeController != null)
            {
                _uiController.ControllerSetActive(1, true);
            }
        }
        if (JumpUI != null)
        {
            JumpUI.transform.GetChild(1).gameObject.GetComponent<UISprite>().enabled = true;
        }
        if (brightUI_01 != null)
        {
            brightUI_01.SetActive(true);
            brightUI_02.SetActive(true);
        }
    }
}
