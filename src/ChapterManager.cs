/*
 * Runs a four-page chapter selector. Swipes handled in Update and the arrow buttons change
 * nowChapterCount, save it through UserData and start ChapterCountSetActive. That coroutine hides
 * the other pages, waits, then shows the current page: playable, or dimmed with a lock when
 * UserData's purchased-chapter count is below the page number. ChapterBuy spends stars to unlock
 * chapters 2 to 4 in order, and InAppChapterBuy unlocks all of them after a store purchase.
 * isButton blocks paging while a transition is waiting, and isSwipe is cleared on each swipe and
 * set again when the coroutine ends. Awake expects CouponManager, MainTitleManager,
 * ErrorPanelManager and AnySwipe on this same GameObject.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ChapterManager : MonoBehaviour
{
    MainTitleManager mainTitleMgr;
    ErrorPanelManager errorMgr;
    CouponManager couponMgr;

    public GameObject chapterBackGround;
    Animator ani_chapterBackGround;
    public int nowChapterCount;
    public GameObject[] chapterObjects;
    /// <summary>
    /// Indexes are zero-based in code: the lock for chapter n is rockObjcets[n - 2], so chapter 4
    /// uses rockObjcets[2].
    /// </summary>
    public GameObject[] rockObjcets;    //1번은 2챕터 락 2번은 3챕터 락
    public GameObject[] RightLeftButton;
    public AudioClip chapterPagingSound;
    public AnySwipe anySwipe;
    public GameObject storeUIPanel;
    /// <summary>
    /// False while ChapterCountSetActive waits, so RightButton and LeftButton return early and the
    /// count cannot move mid-transition.
    /// </summary>
    private bool isButton = true;
    /// <summary>
    /// Cleared on each accepted swipe so that one gesture pages only once; the coroutine or
    /// swipeOnDelay sets it back to true.
    /// </summary>
    public bool isSwipe = true;

    public StageButtonManager[] stageStart;
    public GameObject adsPanel; //광고없이 시작하기 패널
    
    public AudioClip[] sounds;  // 0번 잠금해제, 1번 별차감
    public GameObject PelritixAds;

    void Awake()
    {
        couponMgr = GetComponent<CouponManager>();
        mainTitleMgr = GetComponent<MainTitleManager>();
        errorMgr = GetComponent<ErrorPanelManager>();
        ani_chapterBackGround = chapterBackGround.GetComponent<Animator>();
        anySwipe = GetComponent<AnySwipe>();
    }
    void Start()
    {
        // Invoke uses the method name as a string, so renaming InAppChapterBuyCheck stops this
        // call from reaching it.
        Invoke("InAppChapterBuyCheck", 3.0f);
    }

    void Update()
    {
        // Swipes count only on the chapter screen and only while the store, ads and Pelritix
        // panels are all hidden.
        if (mainTitleMgr.nowState == MainTitleState.CHAPTER && isSwipe)
            if (anySwipe.IsSwiped() && !storeUIPanel.activeSelf && !adsPanel.activeSelf && !PelritixAds.activeSelf)
            {// is swiped?
                // A rightward swipe moves to the previous chapter, and the != 1 guard keeps the
                // count from dropping below 1.
                if (anySwipe.CheckForSwipe(Vector2.right) && nowChapterCount != 1)
                {
                    isSwipe = false;
                    LeftButton();
                }
                else if (anySwipe.CheckForSwipe(-Vector2.right) && nowChapterCount != 4)
                {
                    // A leftward swipe moves to the next chapter, and the != 4 guard keeps the
                    // count at 4 or below.
                    isSwipe = false;
                    RightButton();
                }
            }
    }
    //상점 창 열기
    public void ShopUIPanelOn()
    {
        // Swiping stays off until a later chapter refresh or PlayAnimate sets isSwipe again.
        isSwipe = false;
        StartCoroutine(mainTitleMgr.ShopPanelSetActive(true));
        NewSoundMgr.instance.PlaySingle(sounds[0]);
    }

    public void Setting()
    {
        nowChapterCount = 1;
        UserData.SetNowChapter(1);
        // Zero delay, so chapter 1 is shown after the coroutine's first yield, with no paging
        // pause.
        StartCoroutine(ChapterCountSetActive(nowChapterCount, 0.0f));
    }

    public void ChpterUIReseting()  //0,1버튼 활성화, 락 비활성화
    {
        RightLeftButton[0].SetActive(true);
        RightLeftButton[1].SetActive(true);
        rockObjcets[0].SetActive(false);
        rockObjcets[1].SetActive(false);
        rockObjcets[2].SetActive(false);
    }

    public void RightButton()
    {
        // There is no range check here. The count must stay between 1 and 4 because
        // ChapterCountSetActive handles only those values. Update guards the swipe, and chapter 4
        // hides RightLeftButton[0].
        if (!isButton)
            return;

        nowChapterCount++;
        UserData.SetNowChapter(nowChapterCount);
        StartCoroutine(ChapterCountSetActive(nowChapterCount, 1.0f));
        // The animator's Now parameter is zero-based: chapter 3 sets Now to 2.
        ani_chapterBackGround.SetInteger("Now", nowChapterCount - 1);
        NewSoundMgr.instance.PlaySingle(chapterPagingSound);
    }

    public void LeftButton()
    {
        if (!isButton)
            return;

        nowChapterCount--;
        UserData.SetNowChapter(nowChapterCount);
        StartCoroutine(ChapterCountSetActive(nowChapterCount, 1.0f));
        ani_chapterBackGround.SetInteger("Now", nowChapterCount - 1);
        NewSoundMgr.instance.PlaySingle(chapterPagingSound);
    }

    public IEnumerator ChapterCountSetActive(int chapter, float time)
    {
        // The count is re-read from UserData so that it matches the value the callers just saved.
        nowChapterCount = UserData.GetNowChapter();
        // Each branch does the same two steps. First it hides the other pages and locks and holds
        // isButton false. After the wait it shows the page, at full alpha when purchased. A value
        // outside 1 to 4 matches no branch, so isButton and isSwipe are left as they were.
        if (chapter == 1)
        {
            isButton = false;
            // Chapter 1 has no previous page, so RightLeftButton[1] is hidden here and shown again
            // in the chapter 2 branch.
            RightLeftButton[1].SetActive(false);
            rockObjcets[0].SetActive(false);
            chapterObjects[1].SetActive(false);
            chapterObjects[2].SetActive(false);
            chapterObjects[3].SetActive(false);
            yield return new WaitForSeconds(time);

            chapterObjects[0].SetActive(true);
            ani_chapterBackGround.GetComponent<RawImage>().color = new Vector4(1, 1, 1, 1);

            isButton = true;
            isSwipe = true;
        }
        else if (chapter == 2)
        {
            couponMgr.coupon01_GetCount = 0;
            isButton = false;
            RightLeftButton[1].SetActive(true);
            chapterObjects[0].SetActive(false);
            chapterObjects[2].SetActive(false);
            chapterObjects[3].SetActive(false);
            rockObjcets[1].SetActive(false);
            rockObjcets[2].SetActive(false);
            yield return new WaitForSeconds(time);
            
            chapterObjects[1].SetActive(true);
            ani_chapterBackGround.GetComponent<RawImage>().color = new Vector4(1, 1, 1, 1);
            // The purchased count acts as the highest unlocked chapter. With a count of 1, chapter
            // 2 is dimmed to alpha 0.2, its StageButton is hidden and rockObjcets[0] is shown.
            if (UserData.GetUserChapterBuyList() < 2)
            {
                ani_chapterBackGround.GetComponent<RawImage>().color = new Vector4(1, 1, 1, 0.2f);
                chapterObjects[1].transform.FindChild("StageButton").gameObject.SetActive(false);
                rockObjcets[0].SetActive(true);
            }
            else
                chapterObjects[1].transform.FindChild("StageButton").gameObject.SetActive(true);

            isButton = true;
            isSwipe = true;
        }
        else if (chapter == 3)
        {
            isButton = false;
            RightLeftButton[0].SetActive(true);
            chapterObjects[0].SetActive(false);
            chapterObjects[1].SetActive(false);
            chapterObjects[3].SetActive(false);
            rockObjcets[0].SetActive(false);
            rockObjcets[2].SetActive(false);
            yield return new WaitForSeconds(time);
            
            chapterObjects[2].SetActive(true);
            ani_chapterBackGround.GetComponent<RawImage>().color = new Vector4(1, 1, 1, 1);
            // Example: with a purchased count of 2, 2 < 3 holds, so chapter 3 is dimmed and
            // rockObjcets[1] is shown.
            if (UserData.GetUserChapterBuyList() < 3)
            {
                ani_chapterBackGround.GetComponent<RawImage>().color = new Vector4(1, 1, 1, 0.2f);
                chapterObjects[2].transform.FindChild("StageButton").gameObject.SetActive(false);
                rockObjcets[1].SetActive(true);
            }
            else
                chapterObjects[2].transform.FindChild("StageButton").gameObject.SetActive(true);

            isButton = true;
            isSwipe = true;
        }
        else if (chapter == 4)
        {
            isButton = false;
            // Chapter 4 is the last page, so RightLeftButton[0] is hidden, matching the != 4 swipe
            // guard.
            RightLeftButton[0].SetActive(false);
            chapterObjects[0].SetActive(false);
            chapterObjects[1].SetActive(false);
            chapterObjects[2].SetActive(false);
            rockObjcets[0].SetActive(false);
            rockObjcets[1].SetActive(false);
            yield return new WaitForSeconds(time);
            
            chapterObjects[3].SetActive(true);
            ani_chapterBackGround.GetComponent<RawImage>().color = new Vector4(1, 1, 1, 1);
            if (UserData.GetUserChapterBuyList() < 4)
            {
                ani_chapterBackGround.GetComponent<RawImage>().color = new Vector4(1, 1, 1, 0.2f);
                chapterObjects[3].transform.FindChild("StageButton").gameObject.SetActive(false);
                rockObjcets[2].SetActive(true);
            }
            else
                chapterObjects[3].transform.FindChild("StageButton").gameObject.SetActive(true);

            isButton = true;
            isSwipe = true;
        }
    }

    /// <summary>
    /// Builds the state name from the count, so chapter 3 plays "Ch3" with Now set to 2. Swiping
    /// comes back 0.1 seconds later.
    /// </summary>
    public void PlayAnimate()
    {
        ani_chapterBackGround.enabled = true;
        string stateName = "Ch";
        stateName += nowChapterCount.ToString();
        ani_chapterBackGround.SetInteger("Now", nowChapterCount - 1);
        ani_chapterBackGround.Play(stateName);
        Invoke("swipeOnDelay", 0.1f);
    }

    void swipeOnDelay()
    {
        isSwipe = true;
    }

    /// <summary>
    /// Chapter 2 costs 150 stars, and chapters 3 and 4 cost 200 each. Chapters 3 and 4 also need
    /// the previous chapter unlocked, or error panel 2 opens. Too few stars opens error panel 0.
    /// The cost is passed to SetUserStar as a negative value.
    /// </summary>
    public void ChapterBuy(int chapter)
    {
        if (chapter == 2)
        {
            if (UserData.GetUserStar() >= 150)
            {
                UserData.SetUserStar(-150);
                UserData.SetUserChapterBuyList(2);
                // The coroutine's second half runs only after its yield, at least a frame later.
                // The next two lines therefore unlock the page right away.
                StartCoroutine(ChapterCountSetActive(nowChapterCount, 0.0f));
                rockObjcets[0].SetActive(false);
                chapterObjects[1].transform.FindChild("StageButton").gameObject.SetActive(true);
                NewSoundMgr.instance.PlaySingle(sounds[1]);
            }
            else if (UserData.GetUserStar() < 150)
            {
                errorMgr.ErrorPanelSetActive(0, true);
            }
        }
        if (chapter == 3)
        {
            // Enforces buying in order: chapter 3 cannot be bought before chapter 2.
            if (UserData.GetUserChapterBuyList() < 2)
            {
                errorMgr.ErrorPanelSetActive(2, true);              
                return;
            }
            if (UserData.GetUserStar() >= 200)
            {
                UserData.SetUserStar(-200);
                UserData.SetUserChapterBuyList(3);
                StartCoroutine(ChapterCountSetActive(nowChapterCount, 0.0f));
                rockObjcets[1].SetActive(false);
                chapterObjects[2].transform.FindChild("StageButton").gameObject.SetActive(true);
                NewSoundMgr.instance.PlaySingle(sounds[1]);
            }
            else if (UserData.GetUserStar() < 200)
            {
                errorMgr.ErrorPanelSetActive(0, true);
            }
        }
        if (chapter == 4)
        {
            if (UserData.GetUserChapterBuyList() < 3)
            {
                errorMgr.ErrorPanelSetActive(2, true);             
                return;
            }
            if (UserData.GetUserStar() >= 200)
            {
                UserData.SetUserStar(-200);
                UserData.SetUserChapterBuyList(4);
                StartCoroutine(ChapterCountSetActive(nowChapterCount, 0.0f));
                rockObjcets[2].SetActive(false);
                chapterObjects[3].transform.FindChild("StageButton").gameObject.SetActive(true);
                NewSoundMgr.instance.PlaySingle(sounds[1]);
            }
            else if (UserData.GetUserStar() < 200)
            {
                errorMgr.ErrorPanelSetActive(0, true);
            }
        }

    }

    public void InAppChapterBuy()
    {
        // Buying all chapters also turns off the ads flag, when it is set.
        if (UserData.GetUserIsAds())
            UserData.SetUserIsAds(false);
        UserData.SetUserChapterBuyList(4);
        UserData.SetInAppChapterBuy(true);
        AchievementsManager.InAppAchievements();    //업적완료
        // Unlocks whichever page is open now, with the same index rule as the lock array. On
        // chapter 3 it hides rockObjcets[1] and shows chapterObjects[2]'s StageButton. Chapter 1
        // has no lock, so that step is skipped there.
        StartCoroutine(ChapterCountSetActive(nowChapterCount, 0.0f));
        if (nowChapterCount >= 2)
            rockObjcets[nowChapterCount - 2].SetActive(false);
        chapterObjects[nowChapterCount - 1].transform.FindChild("StageButton").gameObject.SetActive(true);
        NewSoundMgr.instance.PlaySingle(sounds[1]);
    }

    private void InAppChapterBuyCheck()
    {
        // Puts the purchased count back to 4 when the saved in-app flag says all chapters were
        // bought but the count is lower.
        if(UserData.GetUserChapterBuyList() < 4 && UserData.GetInAppChapterBuy())
        {
            UserData.SetUserChapterBuyList(4);
        }
    }

    public void AdsPanelStageStartButton()
    {
        // Starts the stage for the page on screen; nowChapterCount 2 uses stageStart[1].
        // NoneAdsButton below does the same call.
        stageStart[nowChapterCount - 1].AdsPanelStageStart();
    }
    public void NoneAdsButton()
    {
        stageStart[nowChapterCount - 1].AdsPanelStageStart();
    }
}
