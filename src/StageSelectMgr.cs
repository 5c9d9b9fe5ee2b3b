/*
 * Runs a chapter-select screen. Each chapterButton entry is a page whose children are stage
 * buttons plus one child named Background. Sett builds the first page from saved progress.
 * SettingBuy recomputes the per-chapter DataCheck flags and the stage button states. A swipe or
 * arrow press locks input and starts a background tint, then ReSetRight or ReSetLeft shifts
 * NowCount 1.1 s later, and EndMove unlocks. BuyCh unlocks a chapter after checking progress and
 * stars.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

[System.Serializable]
public class StageSelectMgr : MonoBehaviour {

	/// <summary>
	/// Star price to unlock a chapter, indexed by NowCount - 1, so BuyCost[0] prices the chapter at
	/// index 1.
	/// </summary>
	public int[] BuyCost;

	/// <summary>
	/// Objects whose BoxColliders are disabled while a chapter move runs and re-enabled by EndMove.
	/// </summary>
	public GameObject[] HideINObject;

	// 스테이지 선택 미니맵들
	public GameObject[] chapterButton;

	// 좌우로 스크롤할 수 있는 버튼 들
	public GameObject leftButton;
	public GameObject rightButton;

	// 페이드인 아웃 효과
	public GameObject Back;
	public GameObject Fade;

	// 구입했을때 이펙트 관련
	public GameObject BuyEvent;

	/// <summary>
	/// Animator on Back, fetched once in Sett. Its integer Now and its states Ch1, Ch2 and so on
	/// select the chapter background.
	/// </summary>
	Animator BackAnimator;

	GameObject StageStage;

	/// <summary>
	/// Pointer position stored on the first frame of a press; the swipe distance is measured from
	/// it on release.
	/// </summary>
	Vector3 TouchPoint;

	/// <summary>
	/// Index of the chapter page now shown; only Sett, ReSetRight and ReSetLeft change it.
	/// </summary>
	int NowCount;

	/// <summary>
	/// True when EndMove leaves the last chapter shown.
	/// </summary>
	bool LastCheck;

	/// <summary>
	/// Per chapter, true when SettingBuy found no cleared stage in it. A true entry shows BuyEvent
	/// and darkens the background when that chapter is reached.
	/// </summary>
	bool[] DataCheck;

	/// <summary>
	/// Per chapter, the child index of the Background object, filled in by SettingBuy.
	/// </summary>
	int[] NUmber;

	/// <summary>
	/// Running background tint coroutine, stopped before another one starts.
	/// </summary>
	Coroutine Temp;

	/// <summary>
	/// Set once NoOpen has been applied to every stage button, so Sett does that only on its first
	/// call.
	/// </summary>
	bool TestCh;

	/// <summary>
	/// Move lock: false from the start of a chapter move until EndMove runs 1.1 s later.
	/// </summary>
	bool test = true;
	/// <summary>
	/// Press latch: false from the frame a press starts until it is released, so a held press
	/// stores TouchPoint only once.
	/// </summary>
	bool TouchCheck = true;

	public AudioClip chapterPagingSound;

	bool IsStageLock = true;

	/// <summary>
	/// Input gate, closed for 0.1 s after an error panel is dismissed; Update and both move methods
	/// check it.
	/// </summary>
	bool Check = true;

	public GameObject _Loading;
	public GameObject stageLock;
	public UIButton ShopButton;
	public UIButton BackButton;

	public void ReSetting(){
		// Clears the press latch so the next press starts a new swipe.
		TouchCheck = true;
	}

	void Setting1s(){
		Debug.Log("옮길수있음");
		Check = true;
	}

	void Update(){
		// While the loading object is active, all touch and key input here is ignored.
		if(_Loading.activeSelf){
			return;
		}

        // While either error panel is open, any press or Escape closes both panels instead of
        // starting a swipe.
        if(BuyEvent.transform.FindChild("Error_Pannel").gameObject.activeSelf || BuyEvent.transform.FindChild("Error_Pannel (1)").gameObject.activeSelf)
        {
            if (Input.GetMouseButton(0))
            {
                BuyEvent.transform.FindChild("Error_Pannel").gameObject.SetActive(false);
                BuyEvent.transform.FindChild("Error_Pannel (1)").gameObject.SetActive(false);
				// Check stays false for 0.1 s, blocking swipes and both move methods, then
				// Setting1s restores it.
				Check = false;
				Invoke("Setting1s", 0.1f);
				return;
            }
			else if(Input.GetKeyDown(KeyCode.Escape))
			{
				BuyEvent.transform.FindChild("Error_Pannel").gameObject.SetActive(false);
				BuyEvent.transform.FindChild("Error_Pannel (1)").gameObject.SetActive(false);
				Check = false;
				Invoke("Setting1s", 0.1f);
				return;
			}

        }
        else
        {
			if(!Check){
				return;
			}
            if (Input.GetMouseButton(0))
            {
                // After the first frame of a held press, which stored the start point and cleared
                // TouchCheck, every later frame returns here.
                if (TouchCheck == false)
                {
                    return;
                }
                TouchCheck = false;
                TouchPoint = Input.mousePosition;
            }
            //스테이지 이동 로직
            else if (Input.GetMouseButtonUp(0) && TouchCheck == false)
            {
                // Only the x distance counts. For example, pressing at x = 600 and releasing at x
                // = 380 gives drag.x = -220, which passes the -180 limit.
                Vector3 drag = Input.mousePosition - TouchPoint;
                TouchCheck = true;
                // A drag of 180 pixels or more counts as a swipe. Dragging left moves to the next
                // chapter. At either end the swipe is ignored.
                if (drag.x <= -180)
                {
                    if (NowCount == chapterButton.Length - 1)
                    {
                        return;
                    }
                    MoveRightButton();
                }
                else if (drag.x >= 180)
                {
                    if (NowCount == 0)
                    {
                        return;
                    }
                    MoveLeftButton();
                }
            }
        }
    }
	
	public void PlayAnimate(){
		// Plays the state named Ch plus the one-based chapter number; NowCount 2 plays Ch3 with
		// Now set to 2.
		BackAnimator.enabled = true;
		string SetString = "Ch";

		SetString += (NowCount+1).ToString();
        BackAnimator.SetInteger("Now", NowCount);

        BackAnimator.Play(SetString);
    }
	// 애니메이션 멈춤
	public void StopAnimate(){
		BackAnimator.enabled = false;
	}
	
	
	
	void SettingExit(int i)
	{
		// Hides every stage button in chapter i whose Open flag is set, skipping Background. Every
		// other child must carry a StageButtonScript.
		for (int j = 0; j < chapterButton[i].transform.childCount; j++)
		{
			if (chapterButton[i].transform.GetChild(j).name == "Background")
			{
				continue;
			}

			if (chapterButton[i].transform.GetChild(j).gameObject.GetComponent<StageButtonScript>().Open)
			{

				chapterButton[i].transform.GetChild(j).gameObject.SetActive(false);
		
			}
		}
	}
	void SettinOk(int i)
	{
		// Counterpart of SettingExit: shows the stage buttons of chapter i whose Open flag is set.
		for (int j = 0; j < chapterButton[i].transform.childCount; j++)
		{
			if (chapterButton[i].transform.GetChild(j).name == "Background")
			{
				continue;
			}

			if (chapterButton[i].transform.GetChild(j).gameObject.GetComponent<StageButtonScript>().Open)
			{

				chapterButton[i].transform.GetChild(j).gameObject.SetActive(true);
			}
		}
	}
	void NoOpen(int i)
	{
		// Calls NoOpen on every stage button of chapter i; Sett does this once for all chapters.
		for (int j = 0; j < chapterButton[i].transform.childCount; j++)
		{
			if (chapterButton[i].transform.GetChild(j).name == "Background")
			{
				continue;
			}
			else
			{
				chapterButton[i].transform.GetChild(j).gameObject.GetComponent<StageButtonScript>().NoOpen();
			}

		}
	}
    // 중간 창으로 돌아가면서 기본
	public void SetButton(){
        // Passing true recomputes stage states without hiding BuyEvent; the input gate is then
        // reopened.
        SettingBuy(true);
		Check = true;
	}
	// 최초에 버튼 셋팅
	public void Sett(){
		// Sett must run before any move, swipe or purchase, since those use BackAnimator,
		// DataCheck and NUmber.
		if (BackAnimator == null)
		{
			BackAnimator = Back.GetComponent<Animator>();
		}
        // Every call starts from the first chapter with only the right arrow shown; the else
        // branch below may switch to a later chapter.
        NowCount = 0;
		Back.SetActive(true);
		Fade.SetActive(true);
		leftButton.SetActive(false);
		rightButton.SetActive(true);
		if (!TestCh)
		{
			for (int i = 0; i < chapterButton.Length; i++)
			{
				NoOpen(i);

			}
			TestCh = true;
		}

		// All open stage buttons of every chapter are hidden, and then only the current chapter's
		// are shown again.
		for (int i = 0; i < chapterButton.Length; i++)
		{
			SettingExit(i);

		}

		// DataCheck 에 챕터 데이터가 들어있음. ture 라면 전부 클리어, false 라면 모두 클리어 하지
		// 못했기 때문에 잠궈진것으로 볼 수 있음
		if (DataCheck == null)
		{
			DataCheck = new bool[chapterButton.Length];
		}

		if (NUmber == null)
		{
			NUmber = new int[chapterButton.Length];
		}

		// The saved buy list value is one-based: 1 keeps chapter index 0, while 3 gives NowCount =
		// 2 and plays that chapter's background.
		if (UserData.GetUserChapterBuyList () == 1) {
			Debug.Log("wqadqawdqwdqwd챕터1");

			SettinOk(NowCount);

			SettingBuy(false);
		} else {
			Debug.Log("wqadqawdqwdqwd챕터2");
			NowCount = UserData.GetUserChapterBuyList()-1;
			SettinOk(NowCount);

			SettingBuy(false);

			PlayAnimate();

			// Lock markers are cleared first; Lock2, Lock3 and Lock4 mark chapter indices 1, 2 and
			// 3.
			BuyEvent.transform.FindChild("Lock2").gameObject.SetActive(false);
			BuyEvent.transform.FindChild("Lock3").gameObject.SetActive(false);
			BuyEvent.transform.FindChild("Lock4").gameObject.SetActive(false);

			// 인덱스 챕터 값을 가져옴 그리고 챕터 구입 띄워줌 1~p
			if (DataCheck[NowCount])
			{
				// 이때 구입이 가능하다면 표시 해줌
				BuyEvent.SetActive(true);
				if(NowCount-1 == 0){
					BuyEvent.transform.FindChild("Lock2").gameObject.SetActive(true);
				}else if(NowCount-1 == 1){
					BuyEvent.transform.FindChild("Lock3").gameObject.SetActive(true);
				}else if(NowCount-1 == 2){
					BuyEvent.transform.FindChild("Lock4").gameObject.SetActive(true);
				}
			}
			else
			{
				// 불가능하다면 표시 안해줌
				BuyEvent.SetActive(false);
				BuyEvent.transform.FindChild("Lock2").gameObject.SetActive(false);
				BuyEvent.transform.FindChild("Lock3").gameObject.SetActive(false);
				BuyEvent.transform.FindChild("Lock4").gameObject.SetActive(false);
			}

			// EndMove sets the arrows for the restored chapter and re-enables the colliders; the
			// branch for a value of 1 keeps the arrows set above.
			EndMove();
		}
	}

	/// <summary>
	/// A false check also hides BuyEvent. For each chapter, counts stage buttons whose
	/// GetLastClearStage is 0, calling Setting on those and SettingOk on the rest. With one
	/// Background child, count + 1 equals childCount only when no stage is cleared; then Background
	/// gets StageNameFade.Setting and DataCheck is true. Example: 5 children with 4 uncleared
	/// stages gives 4 + 1 = 5, so DataCheck is true.
	/// </summary>
	void SettingBuy(bool check = false)
	{
		if (!check)
		{
			BuyEvent.SetActive(false);
		}
		// 각 챕터별로 들어감
		for (int i = 0; i < chapterButton.Length; i++)
		{
			// 각 챕터 별로 들어갔을대 각 챕터 별 스테이지만큼 돌아서 값을 가져옴
			int count = 0;
			for (int j = 0; j < chapterButton[i].transform.childCount; j++)
			{
				if (chapterButton[i].transform.GetChild(j).name == "Background")
				{
					// background 라면 잠시 Number 에 값을 넣어줌 그냥 잠금 석고있는 이미지
					NUmber[i] = j;
					continue;
				}

				if (UserData.GetLastClearStage(chapterButton[i].transform.GetChild(j).gameObject.GetComponent<StageButtonScript>().NowStage) == 0)
				{
					chapterButton[i].transform.GetChild(j).gameObject.GetComponent<StageButtonScript>().Setting();
					// 하나라도 값이 0 이라면 클리어 하지 않은것으로 판단
					count++;
				}
				else
				{
					chapterButton[i].transform.GetChild(j).gameObject.GetComponent<StageButtonScript>().SettingOk();
				}
			}

			if (count + 1 == chapterButton[i].transform.childCount)
			{
				chapterButton[i].transform.GetChild(NUmber[i]).gameObject.GetComponent<StageNameFade>().Setting();
				DataCheck[i] = true;
			}
			else
			{
				chapterButton[i].transform.GetChild(NUmber[i]).gameObject.GetComponent<StageNameFade>().SettingOk();
				DataCheck[i] = false;
			}

            
        }

		// Chapter index 3 is set true whatever its stage data, so chapterButton needs at least
		// four entries.
		DataCheck[3] = true;

		chapterButton[NowCount].GetComponent<StageSeleteButton>().RetrunNext();
	}

	/// <summary>
	/// Shows the next chapter. Returns early while the input gate is closed, an error panel is open
	/// or a move is running. It does no bounds check, and ReSetPade reads DataCheck[NowCount + 1].
	/// Update checks the last index, and EndMove hides the right arrow on the last page.
	/// </summary>
	public void MoveRightButton()
	{
		if(Check == false)
			return;
		
		
		if(BuyEvent.transform.FindChild("Error_Pannel").gameObject.activeSelf || BuyEvent.transform.FindChild("Error_Pannel (1)").gameObject.activeSelf)
			return;
		
		if (test == false)
		{
			return;
		}

		// Colliders stay off until EndMove runs after the move.
		for(int i = 0;i<HideINObject.Length;i++){
			HideINObject[i].GetComponent<BoxCollider>().enabled = false;
		}

		BuyEvent.SetActive(false);

		NewSoundMgr.instance.PlaySingle (chapterPagingSound);
		test = false;
		// The animator gets the target index now, while NowCount changes only when ReSetRight runs
		// 1.1 s later.
		BackAnimator.SetInteger("Now", NowCount + 1);
		chapterButton[NowCount].GetComponent<StageSeleteButton>().Next();
		Back.GetComponent<Animator>().enabled = true;

		ReSetPade(0);
	}
	public void MoveLeftButton()
	{
		if(Check == false)
			return;
		
		if(BuyEvent.transform.FindChild("Error_Pannel").gameObject.activeSelf || BuyEvent.transform.FindChild("Error_Pannel (1)").gameObject.activeSelf)
			return;
		
		if (test == false)
		{
			return;
		}
		for(int i = 0;i<HideINObject.Length;i++){
			HideINObject[i].GetComponent<BoxCollider>().enabled = false;
		}

		BuyEvent.SetActive(false);

		NewSoundMgr.instance.PlaySingle (chapterPagingSound);
        BackAnimator.SetInteger("Now", NowCount - 1);
		chapterButton[NowCount].GetComponent<StageSeleteButton>().Next();
		test = false;
		Back.GetComponent<Animator>().enabled = true;

		ReSetPade(1);
	}

	void ReSetPade(int _dir)
    {
        // Stopping the previous fade keeps two coroutines from writing the color at once.
        if (Temp != null)
        {
            StopCoroutine(Temp);
        }
        if (_dir == 0)
        {


            if (DataCheck[(NowCount + 1)] == true)
            {

                Temp = StartCoroutine(OffPade(Back.GetComponent<RawImage>()));
            }
            else
            {
                Temp = StartCoroutine(OnPade(Back.GetComponent<RawImage>()));
            }
			Invoke ("ReSetRight", 1.1f);
        }

        else if (_dir == 1)
        {
            if (DataCheck[(NowCount - 1)] == true)
            {

                Temp = StartCoroutine(OffPade(Back.GetComponent<RawImage>()));
            }
            else
            {
                Temp = StartCoroutine(OnPade(Back.GetComponent<RawImage>()));
            }
			Invoke ("ReSetLeft", 1.1f);
        }
    }
    void ReSetRight()
    {
        NowCount++;
        Debug.Log(NowCount);
		BuyEvent.transform.FindChild("Lock2").gameObject.SetActive(false);
		BuyEvent.transform.FindChild("Lock3").gameObject.SetActive(false);
		BuyEvent.transform.FindChild("Lock4").gameObject.SetActive(false);

		if (DataCheck[(NowCount)] == true)
        {
            BuyEvent.SetActive(true);
			if(NowCount-1 == 0){
				BuyEvent.transform.FindChild("Lock2").gameObject.SetActive(true);
			}else if(NowCount-1 == 1){
				BuyEvent.transform.FindChild("Lock3").gameObject.SetActive(true);
			}else if(NowCount-1 == 2){
				BuyEvent.transform.FindChild("Lock4").gameObject.SetActive(true);
			}
        }
        else
        {
            BuyEvent.SetActive(false);
			BuyEvent.transform.FindChild("Lock2").gameObject.SetActive(false);
			BuyEvent.transform.FindChild("Lock3").gameObject.SetActive(false);
			BuyEvent.transform.FindChild("Lock4").gameObject.SetActive(false);
        }

        SettingExit(NowCount - 1);
        SettinOk(NowCount);

        chapterButton[NowCount].GetComponent<StageSeleteButton>().RetrunNext();
        EndMove();


    }
    public void ReturnSetting()
    {
        if (DataCheck[(NowCount)] == true)
        {
            BuyEvent.SetActive(true);
			if(NowCount-1 == 0){
				BuyEvent.transform.FindChild("Lock2").gameObject.SetActive(true);
			}else if(NowCount-1 == 1){
				BuyEvent.transform.FindChild("Lock3").gameObject.SetActive(true);
			}else if(NowCount-1 == 2){
				BuyEvent.transform.FindChild("Lock4").gameObject.SetActive(true);
			}
        }
    }
    void ReSetLeft()
    {
        NowCount--;
        Debug.Log(NowCount);

			BuyEvent.transform.FindChild("Lock2").gameObject.SetActive(false);
			BuyEvent.transform.FindChild("Lock3").gameObject.SetActive(false);
			BuyEvent.transform.FindChild("Lock4").gameObject.SetActive(false);


        if (DataCheck[(NowCount )] == true)
        {
            BuyEvent.SetActive(true);
			// This branch sets a marker only for NowCount 1 (Lock2) and NowCount 2 (Lock3).
			if(NowCount == 1){
				BuyEvent.transform.FindChild("Lock2").gameObject.SetActive(true);
			}else if(NowCount == 2){
				BuyEvent.transform.FindChild("Lock3").gameObject.SetActive(true);
			}

        }
        else
        {
            BuyEvent.SetActive(false);
        }

        SettingExit(NowCount + 1);
        SettinOk(NowCount);

        chapterButton[NowCount].GetComponent<StageSeleteButton>().RetrunNext();
		EndMove();

	}

	public void Stop()
	{
        BackAnimator.SetInteger("Now", 0);
        Back.GetComponent<Animator>().enabled = true;
		Back.GetComponent<RawImage>().color = new Vector4(1, 1, 1, 1);
		if (Temp != null)
		{
			StopCoroutine(Temp);
			Temp = null;
		}



		for (int i = 0; i < chapterButton.Length; i++)
		{
			chapterButton[i].GetComponent<StageSeleteButton>().Stop();
		}
	}

	void EndMove()
	{
		for(int i = 0;i<HideINObject.Length;i++){
			HideINObject[i].GetComponent<BoxCollider>().enabled = true;
		}
		test = true;
		if (NowCount == 0)
		{
			leftButton.SetActive(false);
			rightButton.SetActive(true);
			LastCheck = false;
		}
		else if (NowCount == chapterButton.Length - 1)
		{
			rightButton.SetActive(false);
			leftButton.SetActive(true);
			LastCheck = true;
		}
		else
		{
			leftButton.SetActive(true);
			rightButton.SetActive(true);
			LastCheck = false;
		}
	}

	public bool Gettest()
	{
		return test;
	}

	// 이 챕터를 해금 하기위한 구입 로직
	public void BuyCh()
	{
		// Buys the chapter at NowCount, so NowCount must be at least 1. count tallies the previous
		// chapter's stages whose GetLastClearStage is 1, and countLast keeps the highest child
		// index among them.
		int count = 0;
		int countLast = 0;

		for (int i = 0; i < chapterButton[NowCount-1].transform.childCount; i++)
		{
			if (chapterButton[NowCount-1].transform.GetChild(i).name == "Background")
			{
				continue;
			}

			if (UserData.GetLastClearStage(chapterButton[NowCount-1].transform.GetChild(i).gameObject.GetComponent<StageButtonScript>().NowStage) == 1)
			{
				count++;
				if (countLast < i)
				{
					countLast = i;
				}
			}
		}
		Debug.Log("챕터" + NowCount);
		// 모든 스테이지를 클리어 하지 못했다면? 해금할 수 없음
		if (count != chapterButton[NowCount -1].transform.childCount-1)
		{
			// Not every stage of the previous chapter is cleared, such as 3 of 4 when it has 5
			// children, so the second error panel opens and nothing is bought.
			BuyEvent.transform.FindChild("Error_Pannel (1)").gameObject.SetActive(true);
			return;
		}
		else
		{
			// 돈 검증
			if (UserData.GetUserStar() < BuyCost[NowCount - 1])
			{
				// A star balance below BuyCost[NowCount - 1] opens the first error panel instead.
				BuyEvent.transform.FindChild("Error_Pannel").gameObject.SetActive(true);
				return;
			}
		}



        // The saved buy list becomes the one-based number of the bought chapter, matching how Sett
        // reads it back; NowCount 2 stores 3.
        UserData.SetUserChapterBuyList((NowCount + 1));

		// 각 챕터 별 클리어 한 스테이지 구함
		UserData.SetLastClearStage(chapterButton[NowCount-1].transform.GetChild(countLast).gameObject.GetComponent<StageButtonScript>().NowStage + 2, 1);

		// The deduction plays out over several frames while SettingBuy recomputes DataCheck and
		// hides BuyEvent, and the background fades up to white.
		StartCoroutine(DownMoney(BuyCost[NowCount-1]));
		SettingBuy(false);

		Temp = StartCoroutine(OnPade(Back.GetComponent<RawImage>()));
		Back.GetComponent<Animator>().enabled = true;
	}

	IEnumerator DownMoney(int BuyMoney)
	{
		int temp = UserData.GetUserStar() - BuyMoney;
		Debug.Log("BuyMoney : " + BuyMoney);
		Debug.Log("temp : " + temp);

		int i = UserData.GetUserStar();
		// 0 보다 큰 동안에는 계속 감소
		while (i > temp)
		{
			UserData.SetUserStar(-5);
			GameObject.Find("SumLightLabel").GetComponent<UILabel>().text = UserData.GetUserStar().ToString();
			yield return null;
			i -= 5;
		}
		yield return null;
	}

	IEnumerator OffPade(RawImage _image)
    {
        if(_image.color.r != 0.3f)
        {
            for (float i = 1; i > 0.3f; i = i - 0.01f)
            {
                _image.color = new Vector4(i, i, i, 1f);
                yield return null;
            }
            _image.color = new Vector4(0.3f, 0.3f, 0.3f, 1f);
        }
    }
    IEnumerator OnPade(RawImage _image)
    {
        if(_image.color.r != 1f)
        {
            for (float i = 0.3f; i < 1; i = i + 0.01f)
            {
                _image.color = new Vector4(i, i, i, 1f);
                yield return null;
            }
            _image.color = new Vector4(1f, 1f, 1f, 1f);
        }
    }
}
