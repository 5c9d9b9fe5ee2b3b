/*
 * Runs the lamp shop carousel, where Item, itemHp and BuyMoney are parallel arrays indexed by lamp
 * and only the pair at ShownNumber is kept active. Go runs when the shop opens: it looks up labels
 * by scene name, starts at the selected lamp and prepares every preview. The arrow buttons page
 * through lamps, and the buy and select buttons change UserData. A lamp counts as owned when
 * UserData.GetUserLevel() is at least its index. ReBuy refreshes the selected marker and the price
 * or owned label after each change.
 */
using UnityEngine;
using System.Collections;

public class ShopLampChage : MonoBehaviour {

    public GameObject[] Item;
    public GameObject[] itemHp;
    public int[] BuyMoney;
 
    public AudioClip pagingButtonSound;

    [Header("BuyButton")]
    public GameObject UnPush_BuyButton;
    public GameObject Push_BuyButton;
    /// <summary>
    /// Start saves each unpressed button's resting position, so ClickUp can put it back after
    /// ClickDown moves it onto the pressed button's position.
    /// </summary>
    private Vector2 Pos_BuyButton;

    [Header("ApplyButton")]
    public GameObject UnPush_ApplyButton;
    public GameObject Push_ApplyButton;
    private Vector2 Pos_ApplyButton;

    [Header("RightButton")]
    public GameObject UnPush_RightButton;
    public GameObject Push_RightButton;
    private Vector2 Pos_RightButton;

    [Header("LeftButton")]
    public GameObject UnPush_LeftButton;
    public GameObject Push_LeftButton;
    private Vector2 Pos_LeftButton;

    public UnityEngine.UI.Text LampLifeCount;
    
    //돈관리
    private UnityEngine.UI.Text Buy;
    public UnityEngine.UI.Text StarButtonText;

    //버튼 오브젝트
    private BoxCollider BuyBox;
    public GameObject Ing;
    public GameObject Noing;

    /// <summary>
    /// Index of the lamp being browsed; ShownNumber is the index whose Item and itemHp are
    /// currently active, so paging knows which pair to hide.
    /// </summary>
    private int Number;
    private int ShownNumber;
    //구매확인
    private bool BuyCheck;

    //테스트 살때마다 확인용
    private int NowItem;

	// Use this for initialization
	void Start () {

        Pos_BuyButton = UnPush_BuyButton.GetComponent<RectTransform>().localPosition;
        Pos_ApplyButton = UnPush_ApplyButton.GetComponent<RectTransform>().localPosition;
        Pos_RightButton = UnPush_RightButton.GetComponent<RectTransform>().localPosition;
        Pos_LeftButton = UnPush_LeftButton.GetComponent<RectTransform>().localPosition;
	}
    public void Go()
    {
        BuyCheck = false;
        StarButtonText = GameObject.Find("StarButton").transform.GetChild(0).gameObject.GetComponent<UnityEngine.UI.Text>();
        StarButtonText.text = UserData.GetUserStar().ToString();
        Buy = GameObject.Find("BuyButton").transform.Find("UnPush_BuyButton").transform.FindChild("Text").GetComponent<UnityEngine.UI.Text>();
        BuyBox = GameObject.Find("BuyButton").transform.GetComponent<BoxCollider>();
        Number = UserData.GetUserLevelSelected();
        NowItem = UserData.GetUserLevelSelected();

        // Runs after Buy and Number are set, since ReBuy reads both.
        ReBuy();

        // ShownNumber still holds the lamp shown last time (0 on the first opening), so that pair
        // is hidden before the selected pair is shown.
        if (Item[ShownNumber].activeSelf)
        {
            Item[ShownNumber].SetActive(false);
        }
        if (itemHp[ShownNumber].activeSelf)
        {
            itemHp[ShownNumber].SetActive(false);
        }
        Item[Number].SetActive(true);
        itemHp[Number].SetActive(true);
        // Each preview is prepared, hidden ones too, so paging to one later only needs ReSetting.
        for (int i = 0; i < Item.Length; i++)
        {
            Item[i].GetComponent<ShopLampMove>().StartLamp();
        }
        ShownNumber = UserData.GetUserLevelSelected();
        LampLifeCount.text = "x " + (Item[Number].GetComponent<ShopLampMove>().playerLifeCount).ToString();
    }
	// Update is called once per frame
	void Update () {
        // Only the browsed lamp is driven, so hidden previews keep their counters where they
        // stopped.
        Item[Number].GetComponent<ShopLampMove>().StartLampUpdate();
	}

    public void ReSetting()
    {
        Item[Number].GetComponent<ShopLampMove>().ReSetting();
    }

    public void ClickDown_ApplyButton()
    {
        // Apply presses on lamps that are not owned are ignored, so the button stays at rest.
        if (UserData.GetUserLevel() < Number)
        {
            return;
        }
        UnPush_ApplyButton.GetComponent<RectTransform>().localPosition = Push_ApplyButton.GetComponent<RectTransform>().localPosition;
    }
    public void ClickUp_ApplyButton()
    {
        if (UserData.GetUserLevel() < Number)
        {
            return;
        }
        UnPush_ApplyButton.GetComponent<RectTransform>().localPosition = Pos_ApplyButton;
    }

    public void ClickDown_BuyButton()
    {
        UnPush_BuyButton.GetComponent<RectTransform>().localPosition = Push_BuyButton.GetComponent<RectTransform>().localPosition;
    }
    public void ClickUp_BuyButton()
    {
        UnPush_BuyButton.GetComponent<RectTransform>().localPosition = Pos_BuyButton;
    }

    public void ClickDown_RightButton()
    {
        UnPush_RightButton.GetComponent<RectTransform>().localPosition = Push_RightButton.GetComponent<RectTransform>().localPosition;
    }
    public void ClickUp_RightButton()
    {
        UnPush_RightButton.GetComponent<RectTransform>().localPosition = Pos_RightButton;
    }

    public void ClickDown_LeftButton()
    {
        UnPush_LeftButton.GetComponent<RectTransform>().localPosition = Push_LeftButton.GetComponent<RectTransform>().localPosition;
    }
    public void ClickUp_LeftButton()
    {
        UnPush_LeftButton.GetComponent<RectTransform>().localPosition = Pos_LeftButton;
    }

    

    public void BuyButton()
    {
        NewSoundMgr.instance.PlaySingle(pagingButtonSound);
        if (BuyCheck)
        {
            return;
        }

        // Already-owned lamps return here, after the button sound has played.
        if(UserData.GetUserLevel()>=Number)
        {
            return;
        }




        if (UserData.GetUserStar() >= BuyMoney[Number])
        {
            BuyCheck = true;
            Debug.Log("구매구매");
            Debug.Log(UserData.GetUserLevel());
            StartCoroutine(DownMoney(BuyMoney[Number]));
            // The level is set to the bought index, so with level 1, buying index 3 makes indices
            // 2 and 3 both pass the ownership test.
            UserData.SetUserLevel(Number);
            Debug.Log(UserData.GetUserLevel());
            NowItem = Number;

            ReBuy();
        }
    }

    public void SeleteLamp()
    {
        if (UserData.GetUserLevel() < Number)
        {
            return;
        }
        NewSoundMgr.instance.PlaySingle(pagingButtonSound);
        // Stores the browsed lamp as the selected one; ReBuy then shows the Ing marker for it.
        UserData.SetUserLevelSelected(Number);
        ReBuy();

    }

    IEnumerator DownMoney(int BuyMoney)
    {
        int temp = UserData.GetUserStar() - BuyMoney;

        // Passes the negated price, as ShopMenu's life purchases do.
        UserData.SetUserStar((-BuyMoney));
        StarButtonText.text = UserData.GetUserStar().ToString();
        // StartCoroutine runs this body up to the yield at once, so BuyCheck is already false
        // again when BuyButton continues.
        BuyCheck = false;
        yield return null; 
    }

    public void NextRight()
    {
        // Stops at the last index; with four lamps, Number 3 returns without change.
        if (Number >= Item.Length-1)
        {
            return;
        }
        Number++;
        ReBuy();

        // The new pair is activated and reset before the old pair at ShownNumber is hidden, and
        // then ShownNumber catches up.
        Item[Number].SetActive(true);
       
        itemHp[Number].SetActive(true);
       
        Item[Number].GetComponent<ShopLampMove>().ReSetting();
        itemHp[ShownNumber].SetActive(false);
        Item[ShownNumber].SetActive(false);
       
        ShownNumber = Number;
        LampLifeCount.text = "x " + (Item[Number].GetComponent<ShopLampMove>().playerLifeCount).ToString();
        NewSoundMgr.instance.PlaySingle(pagingButtonSound);
        Debug.Log(Number);

    }
    public void NextLeft()
    {
        if (Number <= 0)
        {
            return;
        }
        Number--;
        ReBuy();

        Item[Number].SetActive(true);

        itemHp[Number].SetActive(true);
        
        Item[Number].GetComponent<ShopLampMove>().ReSetting();
        itemHp[ShownNumber].SetActive(false);
        Item[ShownNumber].SetActive(false);
      
        ShownNumber = Number;
        LampLifeCount.text = "x " + (Item[Number].GetComponent<ShopLampMove>().playerLifeCount).ToString();
        NewSoundMgr.instance.PlaySingle(pagingButtonSound);
        Debug.Log(Number);

    }

    void ReBuy()
    {
        // Ing shows when the browsed lamp is the selected one, and Noing shows otherwise.
        if (UserData.GetUserLevelSelected() == Number)
        {
            Ing.SetActive(true);
            Noing.SetActive(false);
        }
        else
        {
            Ing.SetActive(false);
            Noing.SetActive(true);

        }

        // Shows the owned text for the last purchase or any owned index. Lamps above the level
        // show the price with a leading minus, so a price of 300 reads "-300".
        if (NowItem == Number)
        {
            LanguageChange();
        }
        else if (UserData.GetUserLevel() < Number)
        {
            Buy.text = "-" + BuyMoney[Number].ToString();
        }
        else
        {
            LanguageChange();
        }
    }

    void LanguageChange()
    {
        // A language not matched here leaves the label's text and font size as they were.
        if (UserData.GetUserLanguage() == (int)UserData.Language.AMERICAN)
        {
            Buy.text = "Own";
            Buy.fontSize = 45;
        }
        else if (UserData.GetUserLanguage() == (int)UserData.Language.KOREAN)
        {
            Buy.text = "소유";
            Buy.fontSize = 45;
        }
        else if (UserData.GetUserLanguage() == (int)UserData.Language.ChineseSimplified)
        {
            Buy.text = "擁有";
            Buy.fontSize = 45;
        }
        else if (UserData.GetUserLanguage() == (int)UserData.Language.ChineseTraditional)
        {
            Buy.text = "ตัวเอง";
            Buy.fontSize = 35;
        }
    }
}
