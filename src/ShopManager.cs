/*
 * Drives a ten-slot skin shop panel. ShopDataSetting reads the saved stars, coins, level and
 * selected skin from UserData, then lays out the slot panels so the selected one sits at x 0 and
 * earlier ones at -1280; Reset parks every panel at 1280. The left and right buttons move nowCount
 * by one and tween the incoming and outgoing panels, and isButton blocks input until the
 * half-second slide ends. Slots 0–6 unlock by player level and star cost through BuySkin, slots
 * 7–9 by in-app purchase flags applied through InAppSkinApply, and button captions and colors mark
 * one slot as in use.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class ShopManager : MonoBehaviour
{
	MainTitleManager mainTitleMgr;
	ErrorPanelManager errorMgr;

	//플레이어 정보(필수)
	public Text userStar;
	public Text userCoin;

	//스킨아이템(필수)
	public GameObject[] skinItem;
	public GameObject[] skinItemEff;
	public GameObject[] skinLevelData;
	/// <summary>
	/// Sized for ten slots. Start fills it from skinLevelData, and Reset walks all ten entries
	/// while also indexing skinItem, so both arrays are expected to hold at least ten elements.
	/// </summary>
	RectTransform[] skinLevelDataPos = new RectTransform[10];
	public Text[] skinLevelBuyButtonText;
	public Light skinLockEffectLight;
	public Sprite buttonImageOn;
	public Sprite buttonImageOff;

	//스킨선택(필수)
	int nowLevel; //현재 레벨
	int levelSelect; //선택 레벨
	/// <summary>
	/// Zero-based index of the slot on screen (0 to 9). The counter text shows it plus one, while
	/// UserData's selected index uses it directly.
	/// </summary>
	int nowCount; //현재 선택 스킨
	/// <summary>
	/// Cleared when a slide starts and set back by SkinStateMove after 0.5 s, so presses during a
	/// tween are ignored.
	/// </summary>
	bool isButton = true;

	public AudioClip[] sounds;
	public GameObject leftButton;
	public GameObject rightButton;
	public Text skinCount;
	public Text skinLevelCheck;

	/// <summary>
	/// While true, Update calls StartLampUpdate on the shown slot's ShopLampMove every frame.
	/// SkinLockCheck sets it false for locked slots.
	/// </summary>
	bool itemMoveStart = false;
	public GameObject level2FackBookLike;

	// Use this for initialization
	void Start()
	{
		this.mainTitleMgr = this.GetComponent<MainTitleManager>();
		this.errorMgr = this.GetComponent<ErrorPanelManager>();

		for (int i = 0; i < skinLevelData.Length; i++)
		{
			skinLevelDataPos[i] = skinLevelData[i].GetComponent<RectTransform>();
		}
	}

	void Update()
	{
		if (itemMoveStart)
		{
			skinItem[nowCount].GetComponent<ShopLampMove>().StartLampUpdate();			
		}

		// The like-panel object is shown only while the saved user level is 0, and this is
		// re-checked every frame.
		if (UserData.GetUserLevel() > 0)
		{
			level2FackBookLike.SetActive(false);
		}
		else
		{
			level2FackBookLike.SetActive(true);
		}
	}

	public void BackButton()
	{
		Reset();
		StartCoroutine(mainTitleMgr.ShopPanelSetActive(false));
		NewSoundMgr.instance.PlaySingle(sounds[0]);
	}

	/// <summary>
	/// Returns every panel to x 1280 and resets every lamp, then hides the current slot's item,
	/// effect and panel and restores full light. This gives the next ShopDataSetting the same
	/// starting layout.
	/// </summary>
	public void Reset()
	{
		for (int i = 0; i < skinLevelDataPos.Length; i++)
		{
			skinLevelDataPos[i].transform.localPosition = new Vector2(1280, skinLevelDataPos[i].transform.localPosition.y);
			skinItem[i].GetComponent<ShopLampMove>().ReSetting();
		}
		skinItemEff[nowCount].SetActive(false);
		skinItem[nowCount].SetActive(false);
		skinLevelData[nowCount].SetActive(false);
		skinLockEffectLight.intensity = 8f;
	}

	public void ShopDataSetting()
	{
		skinLevelCheck.text = string.Empty;

		//상점 기본설정
		userStar.text = UserData.GetUserStar().ToString();
		userCoin.text = UserData.GetUserCoin().ToString();
		nowLevel = UserData.GetUserLevel();
		levelSelect = UserData.GetUserLevelSelected();
		// The shop opens on the saved selection. For example, a selected index of 3 shows "4 / 10"
		// with both arrows visible; 0 hides the left arrow and 9 hides the right one.
		nowCount = UserData.GetUserLevelSelected();
		NowSkinStateSetting();

		//좌우 버튼 셋팅
		Debug.Log(nowCount);
		if (nowCount == 0)
		{
			leftButton.SetActive(false);
			rightButton.SetActive(true);
		}
		else if (nowCount == 9)
		{
			leftButton.SetActive(true);
			rightButton.SetActive(false);
		}
		else if (nowCount > 0 && nowCount < 9)
		{
			leftButton.SetActive(true);
			rightButton.SetActive(true);
		}

		// Purchased in-app unlocks are re-applied on every open, so their Buy buttons stay swapped
		// for Apply buttons.
		if (UserData.GetInAppSkinBuy(1))
		{
			InAppSkinButtonLockClear(1);
		}
		if (UserData.GetInAppSkinBuy(2))
		{
			InAppSkinButtonLockClear(2);
		}
		if (UserData.GetInAppSkinBuy(3))
		{
			InAppSkinButtonLockClear(3);
		}

		if (UserData.GetUserLevel() > 0)
			skinLevelBuyButtonText[1].fontSize = 25;

		// The level hint only concerns level slots 0–6. In-app slots are handled by SkinLockCheck
		// lighting instead.
		if (nowCount < 7)
		{
			SkinLevelCheck();
		}
	}

	/// <summary>
	/// Snaps the current panel to x 0 and every earlier panel to -1280 without tweening. Later
	/// panels keep the 1280 that Reset gave them.
	/// </summary>
	void NowSkinStateSetting()
	{
		BuyButtonTextState(false, nowCount + 1);
		skinLevelData[nowCount].SetActive(true);
		SkinITemSetActive(0);

		skinLevelDataPos[nowCount].transform.localPosition = new Vector2(0f, skinLevelDataPos[nowCount].transform.localPosition.y);
		if (nowCount >= 1)
		{
			for (int i = nowCount - 1; i >= 0; i--)
			{
				skinLevelDataPos[i].transform.localPosition = new Vector2(-1280, skinLevelDataPos[i].transform.localPosition.y);
			}
		}

		skinCount.text = (nowCount + 1).ToString()+" / 10";
	}

	/// <summary>
	/// Runs after a button has already changed nowCount. It slides the new panel to 0 and the
	/// previous one off to the side it left from, then hides the old panel after 0.5 s and
	/// re-enables input. For example, at slot 2 pressing right makes nowCount 3, panel 3 tweens to
	/// 0 and panel 2 tweens to -1280.
	/// </summary>
	IEnumerator SkinStateMove(bool isRight)
	{
		skinCount.text = (nowCount + 1).ToString() + " / 10";
		if (isRight)
		{
			StartCoroutine(SkinLockCheck());
			LeanTween.moveX(skinLevelDataPos[nowCount], 0f, 0.25f);
			LeanTween.moveX(skinLevelDataPos[nowCount - 1], -1280f, 0.25f);

			yield return new WaitForSeconds(0.5f);
			skinLevelData[nowCount - 1].SetActive(false); 
			isButton = true;
		}
		else
		{
			StartCoroutine(SkinLockCheck());
			LeanTween.moveX(skinLevelDataPos[nowCount], 0f, 0.25f);
			LeanTween.moveX(skinLevelDataPos[nowCount + 1], 1280f, 0.25f);

			yield return new WaitForSeconds(0.5f);
			skinLevelData[nowCount + 1].SetActive(false);
			isButton = true;
		}
		yield return 0;
	}

	//우 버튼
	public void NextSkinRightButton()
	{
		if (isButton)
		{
			// Stops at the last index, so with ten panels nowCount never passes 9.
			if (nowCount < skinLevelData.Length - 1)
			{		
				isButton = false;
				nowCount++;
				SkinITemSetActive(1);
				StartCoroutine(SkinStateMove(true));
				NewSoundMgr.instance.PlaySingle(sounds[1]);

				if (nowCount == 9)
				{
					leftButton.SetActive(true);
					rightButton.SetActive(false);
				}
				else
				{
					leftButton.SetActive(true);
					rightButton.SetActive(true);
				}
			}		
		}		
	}
	//좌 버튼
	public void NextSkinLeftButton()
	{
		if (isButton)
		{
			if (nowCount > 0)
			{		
				isButton = false;
				nowCount--;
				SkinITemSetActive(2);
				StartCoroutine(SkinStateMove(false));
				NewSoundMgr.instance.PlaySingle(sounds[1]);

				if (nowCount == 0)
				{
					leftButton.SetActive(false);
					rightButton.SetActive(true);
				}
				else
				{
					leftButton.SetActive(true);
					rightButton.SetActive(true);
				}
			}		
		}		
	}

	/// <summary>
	/// Dims the light to 0.5 and stops the lamp update for a locked slot, or sets the light to 8
	/// for an unlocked one. Slots 7, 8 and 9 check in-app flags 1, 2 and 3. Slots under 7 count as
	/// locked when the saved level is below nowCount; at level 2, slots 0–2 are lit and slot 3 is
	/// dim.
	/// </summary>
	IEnumerator SkinLockCheck()
	{
		skinLevelCheck.text = string.Empty;

		if (UserData.GetInAppSkinBuy(1) && nowCount == 7)
		{
			skinLevelData[nowCount].SetActive(true);
			skinLockEffectLight.intensity = 8f;
		}
		else if (!UserData.GetInAppSkinBuy(1) && nowCount == 7)
		{
			itemMoveStart = false;
			skinLevelData[nowCount].SetActive(true);
			skinLockEffectLight.intensity = 0.5f;

			yield return new WaitForSeconds(0.2f);
		}

		if (UserData.GetInAppSkinBuy(2) && nowCount == 8)
		{
			skinLevelData[nowCount].SetActive(true);
			skinLockEffectLight.intensity = 8f;
		}
		else if (!UserData.GetInAppSkinBuy(2) && nowCount == 8)
		{
			itemMoveStart = false;
			skinLevelData[nowCount].SetActive(true);
			skinLockEffectLight.intensity = 0.5f;

			yield return new WaitForSeconds(0.2f);
		}

		if (UserData.GetInAppSkinBuy(3) && nowCount == 9)
		{
			skinLevelData[nowCount].SetActive(true);
			skinLockEffectLight.intensity = 8f;
		}
		else if (!UserData.GetInAppSkinBuy(3) && nowCount == 9)
		{
			itemMoveStart = false;
			skinLevelData[nowCount].SetActive(true);
			skinLockEffectLight.intensity = 0.5f;

			yield return new WaitForSeconds(0.2f);
		}

		// The slot at level + 1 is dim but gets no hint from SkinLevelCheck, since it can be
		// bought with stars. Slots further up show the level they need.
		if (nowCount < 7)
		{
			SkinLevelCheck();
			if (UserData.GetUserLevel() < nowCount)
			{
				itemMoveStart = false;
				skinLevelData[nowCount].SetActive(true);
				skinLockEffectLight.intensity = 0.5f;

				yield return new WaitForSeconds(0.2f);
			}
			else
			{				
				skinLevelData[nowCount].SetActive(true);
				skinLockEffectLight.intensity = 8f;
			}
		}
		yield return 0;
	}

	/// <summary>
	/// moveType 0 starts every lamp for the first display. Types 1 and 2 reset the new slot's lamp
	/// and hide the item and effect left behind: nowCount - 1 after a right move, nowCount + 1
	/// after a left move. It must therefore run after nowCount changes.
	/// </summary>
	void SkinITemSetActive(int moveType)
	{
		skinItemEff[nowCount].SetActive(true);
		skinItem[nowCount].SetActive(true);

		itemMoveStart = true;
		
		if (moveType == 0)
		{		
			for (int i = 0; i < skinItem.Length; i++)
			{
				skinItem[i].GetComponent<ShopLampMove>().StartLamp();
			}
		}
		else if (moveType == 1)
		{
			skinItem[nowCount].GetComponent<ShopLampMove>().ReSetting();
			skinItemEff[nowCount - 1].SetActive(false);
			skinItem[nowCount - 1].SetActive(false);
		}
		else if (moveType == 2)
		{
			skinItem[nowCount].GetComponent<ShopLampMove>().ReSetting();
			skinItemEff[nowCount + 1].SetActive(false);
			skinItem[nowCount + 1].SetActive(false);
		}
	}

	///////////인게임///////////
	public void BuySkin(int level)
	{
		//레벨1 기본
		if (level == 1)
		{
			//레벨 무제한 스킨
			UserData.SetUserLevelSelected(0);
			// Level 1 needs no unlock; choosing it stores index 0 and refreshes the captions.
			BuyButtonTextState(false, level);
		}
		//레벨2
		else if (level == 2)
		{
			// Without a network connection, the level 2 request is dropped before anything is
			// saved.
			if (Application.internetReachability == NetworkReachability.NotReachable)
			{
				return;
			}

			// A level-0 user first gets a page URL opened, chosen by platform. The request then
			// goes to BuySkinLockClear at a cost of 0.
			if (UserData.GetUserLevel() < 1)
			{
				if (Application.platform == RuntimePlatform.Android)
				{
					Application.OpenURL("fb://page/1000000000000001");
				}
				else if (Application.platform == RuntimePlatform.IPhonePlayer)
				{
					Application.OpenURL("fb://page/?id=1000000000000001");
				}

				skinLevelBuyButtonText[1].fontSize = 25;
			}

			BuySkinLockClear(level, 0, 1);
		}
		//레벨3
		else if (level == 3)
		{
			// Each later slot costs 100 more stars: level 3 costs 200 and sets user level 2, up to
			// level 7 at 600 and user level 6.
			BuySkinLockClear(level, 200, 2);
		}
		//레벨4
		else if (level == 4)
		{
			BuySkinLockClear(level, 300, 3);
		}
		//레벨5
		else if (level == 5)
		{
			BuySkinLockClear(level, 400, 4);
		}
		//레벨6
		else if (level == 6)
		{
			BuySkinLockClear(level, 500, 5);
		}
		//레벨7
		else if (level == 7)
		{
			BuySkinLockClear(level, 600, 6);
		}
	}

	/// <summary>
	/// Records the purchase flag and swaps that slot's Buy button for Apply. Types outside 1–3 do
	/// nothing.
	/// </summary>
	public void InAppBuySkin(int skinType)
	{
		if (skinType == 1)
		{
			UserData.SetInAppSkinBuy(1);
			InAppSkinButtonLockClear(1);
		}
		else if (skinType == 2)
		{
			UserData.SetInAppSkinBuy(2);
			InAppSkinButtonLockClear(2);
		}
		else if (skinType == 3)
		{
			UserData.SetInAppSkinBuy(3);
			InAppSkinButtonLockClear(3);
		}
	}

	#region 인앱상품 버튼 적용
	/// <summary>
	/// Stores the in-app type and marks slot 7, 8 or 9 as selected and in use. It first clears the
	/// other purchased in-app slots, then returns level slots 0 through the user level to the
	/// usable style, so only the in-app slot looks active.
	/// </summary>
	public void InAppSkinApply(int skinType) //인앱 팝팝 스킨 활용
	{
		UserData.SetInAppSkinType(skinType);

		if (skinType == 1)
		{
			///리바운드
			InAppSkinApplyOff();
			UserData.SetUserLevelSelected(7);
			Using_Text(skinLevelBuyButtonText[7]);
			skinLevelBuyButtonText[7].transform.parent.GetComponent<Image>().sprite = buttonImageOn;
			skinLevelBuyButtonText[7].color = new Vector4(0.6f, 1f, 0f, 1f);
		}
		else if (skinType == 2)
		{
			///블로킹
			InAppSkinApplyOff();
			UserData.SetUserLevelSelected(8);
			Using_Text(skinLevelBuyButtonText[8]);
			skinLevelBuyButtonText[8].transform.parent.GetComponent<Image>().sprite = buttonImageOn;
			skinLevelBuyButtonText[8].color = new Vector4(0.6f, 1f, 0f, 1f);
		}
		else if (skinType == 3)
		{
			///윈드
			InAppSkinApplyOff();
			UserData.SetUserLevelSelected(9);
			Using_Text(skinLevelBuyButtonText[9]);
			skinLevelBuyButtonText[9].transform.parent.GetComponent<Image>().sprite = buttonImageOn;
			skinLevelBuyButtonText[9].color = new Vector4(0.6f, 1f, 0f, 1f);
		}

		if (skinType > 0)
		{
			for (int i = 0; i < UserData.GetUserLevel()+1; i++)
			{
				Use_Text(skinLevelBuyButtonText[i]);
				skinLevelBuyButtonText[i].transform.parent.GetComponent<Image>().sprite = buttonImageOff;
				skinLevelBuyButtonText[i].color = new Vector4(1, 1, 1, 1);
			}
		}
	}

	/// <summary>
	/// Puts purchased in-app slots back to the usable style, but skips the slot currently shown
	/// (nowCount), which keeps whatever state its caller just set.
	/// </summary>
	public void InAppSkinApplyOff()
	{
		if (UserData.GetInAppSkinBuy(1) && nowCount != 7)
		{
			Use_Text(skinLevelBuyButtonText[7]);
			skinLevelBuyButtonText[7].transform.parent.GetComponent<Image>().sprite = buttonImageOff;
			skinLevelBuyButtonText[7].color = new Vector4(1, 1, 1, 1);
		}
		if (UserData.GetInAppSkinBuy(2) && nowCount != 8)
		{
			Use_Text(skinLevelBuyButtonText[8]);
			skinLevelBuyButtonText[8].transform.parent.GetComponent<Image>().sprite = buttonImageOff;
			skinLevelBuyButtonText[8].color = new Vector4(1, 1, 1, 1);
		}
		if (UserData.GetInAppSkinBuy(3) && nowCount != 9)
		{
			Use_Text(skinLevelBuyButtonText[9]);
			skinLevelBuyButtonText[9].transform.parent.GetComponent<Image>().sprite = buttonImageOff;
			skinLevelBuyButtonText[9].color = new Vector4(1, 1, 1, 1);
		}
	}
	#endregion
	#region 인앱 잠금해제
	//해금 기능
	public void InAppSkinButtonLockClear(int skinType)
	{
		// The sound, the lamp start on the shown slot and the full light happen for any skinType.
		// The buttons are found by the child names "BuyButton" and "ApplyButton".
		NewSoundMgr.instance.PlaySingle(sounds[2]);

		itemMoveStart = true;
		skinItem[nowCount].GetComponent<ShopLampMove>().StartLamp();
		skinLockEffectLight.intensity = 8f;

		if (skinType == 1)
		{
			///리바운드
			skinLevelData[7].transform.FindChild("BuyButton").gameObject.SetActive(false);
			skinLevelData[7].transform.FindChild("ApplyButton").gameObject.SetActive(true);
		}
		else if (skinType == 2)
		{
			///블로킹
			skinLevelData[8].transform.FindChild("BuyButton").gameObject.SetActive(false);
			skinLevelData[8].transform.FindChild("ApplyButton").gameObject.SetActive(true);
		}
		else if (skinType == 3)
		{
			///윈드
			skinLevelData[9].transform.FindChild("BuyButton").gameObject.SetActive(false);
			skinLevelData[9].transform.FindChild("ApplyButton").gameObject.SetActive(true);
		}
	}
	#endregion
	#region 레벨 구입 버튼
	/// <summary>
	/// With saved level L and requested level n, there are three outcomes. L ≥ n-1 means the skin
	/// is already owned and is just selected. L &lt; n-2 means the user is more than one step
	/// behind, and error 3 is shown. Otherwise L is n-2 and buyCost stars are needed, or error 0 is
	/// shown. Example: n 4, L 2, 350 stars sets level 3 and calls SetUserStar with -300.
	/// </summary>
	void BuySkinLockClear(int level, int buyCost, int userLevel)
	{
		if (UserData.GetUserLevel() >= level-1)
		{
			UserData.SetUserLevelSelected(userLevel);
			BuyButtonTextState(false, level);
			NewSoundMgr.instance.PlaySingle(sounds[3]);
		}
		else if (UserData.GetUserLevel() < level - 2)
		{
			errorMgr.ErrorPanelSetActive(3, true);
		}
		else
		{
			if (UserData.GetUserStar() < buyCost)
			{
				errorMgr.ErrorPanelSetActive(0, true);
			}
			else if (UserData.GetUserLevel() < level-1 && UserData.GetUserStar() >= buyCost)
			{
				UserData.SetUserLevel(userLevel);
				UserData.SetUserStar(-buyCost);

				BuyButtonTextState(true, level);

				itemMoveStart = true;
				skinItem[nowCount].GetComponent<ShopLampMove>().StartLamp();
				skinLockEffectLight.intensity = 8f;

				AchievementsManager.BuySkinAchievements();
				NewSoundMgr.instance.PlaySingle(sounds[2]);
			}
		}
	}

	/// <summary>
	/// With isBuy true, only the bought slot is retitled and the star text refreshed. Otherwise
	/// slots 0 through the user level become usable, slot level-1 is highlighted as in use, and
	/// in-app highlights are cleared through InAppSkinApplyOff.
	/// </summary>
	void BuyButtonTextState(bool isBuy, int level)
	{
		if (isBuy)
		{
			Use_Text(skinLevelBuyButtonText[level - 1]);
			userStar.text = UserData.GetUserStar().ToString();
		}
		else
		{
			for (int i = 0; i < UserData.GetUserLevel()+1; i++)
			{
				Use_Text(skinLevelBuyButtonText[i]);
				skinLevelBuyButtonText[i].transform.parent.GetComponent<Image>().sprite = buttonImageOff;
				skinLevelBuyButtonText[i].color = new Vector4(1, 1, 1, 1);

				if (skinLevelBuyButtonText[level - 1])
				{
					Using_Text(skinLevelBuyButtonText[level - 1]);
					skinLevelBuyButtonText[level - 1].transform.parent.GetComponent<Image>().sprite = buttonImageOn;
					skinLevelBuyButtonText[level - 1].color = new Vector4(0.6f, 1f, 0f, 1f);
				}
			}

			InAppSkinApplyOff();
		}
	}
	#endregion
	/// <summary>
	/// A hint appears only when nowCount exceeds the user level + 1. For example, at level 1 on
	/// slot 4 it shows "Lv4" plus the localized suffix. Other languages leave the text unchanged.
	/// </summary>
	void SkinLevelCheck() //스킨 별 잠금
	{
		if (nowCount > UserData.GetUserLevel()+1)
		{ 
			if (UserData.GetUserLanguage() == (int)UserData.Language.AMERICAN)
			{
				skinLevelCheck.text = "Lv" + (nowCount).ToString() + " Need";
			}
			else if (UserData.GetUserLanguage() == (int)UserData.Language.KOREAN)
			{
				skinLevelCheck.text = "Lv" + (nowCount).ToString() + " 스킨 필요";
			}
			else if (UserData.GetUserLanguage() == (int)UserData.Language.ChineseSimplified)
			{
				skinLevelCheck.text = "Lv" + (nowCount).ToString() + " 需要皮肤";
			}
			else if (UserData.GetUserLanguage() == (int)UserData.Language.ChineseTraditional)
			{
				skinLevelCheck.text = "Lv" + (nowCount).ToString() + " 需要皮膚";
			}
		}
		else
		{
			skinLevelCheck.text = string.Empty;
		}
	}

	#region 사용,사용중 텍스트
	/// <summary>
	/// Languages other than the four listed leave the caption as it was; the same holds for
	/// Using_Text.
	/// </summary>
	void Use_Text(Text _text)
	{
		if (UserData.GetUserLanguage() == (int)UserData.Language.AMERICAN)
		{
			_text.text = "Use";
		}
		else if (UserData.GetUserLanguage() == (int)UserData.Language.KOREAN)
		{
			_text.text = "사용";
		}
		else if (UserData.GetUserLanguage() == (int)UserData.Language.ChineseSimplified)
		{
			_text.text = "使用";
		}
		else if (UserData.GetUserLanguage() == (int)UserData.Language.ChineseTraditional)
		{
			_text.text = "使用";
		}
	}

	void Using_Text(Text _text)
	{
		if (UserData.GetUserLanguage() == (int)UserData.Language.AMERICAN)
		{
			_text.text = "Using";
		}
		else if (UserData.GetUserLanguage() == (int)UserData.Language.KOREAN)
		{
			_text.text = "사용중";
		}
		else if (UserData.GetUserLanguage() == (int)UserData.Language.ChineseSimplified)
		{
			_text.text = "使用中";
		}
		else if (UserData.GetUserLanguage() == (int)UserData.Language.ChineseTraditional)
		{
			_text.text = "使用中";
		}
	}
	#endregion
}
