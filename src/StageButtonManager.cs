/*
 * Runs one page of stage-select buttons, chosen by the stage enum, and redraws each button's lock
 * state, sprite and star icons from UserData every frame. A press needs at least one coin.
 * Random.Range(1, 4) yields 1 to 3, so one press in three opens the ad panel first; otherwise the
 * stage starts at once. StageStart spends a coin, stores the stage in UserData and SettingValue,
 * and asks MainTitleManager to show the in-game scene.
 */
using UnityEngine;

public class StageButtonManager : MonoBehaviour
{
	public enum STAGE
	{
		STAGE1,
		STAGE2,
		STAGE3,
		STAGE4,
	}

	/// <summary>
	/// Passed to SettingValue.Setting whenever a stage starts.
	/// </summary>
	int maxStageCount = 23;
	public STAGE stage;
	public MainTitleManager mainTitleMgr;
	public ErrorPanelManager errorMgr;
	public GameObject GetStarPanel;
	public GameObject adsPanel;

	public GameObject[] stageButtons;
	/// <summary>
	/// Remembers the pressed stage so the ad path can start it later through AdsPanelStageStart.
	/// </summary>
	int nowButtonNum;

	/// <summary>
	/// Set when the ad panel opens; Update consumes it once.
	/// </summary>
	bool isInGame = false;
	public AudioClip[] sounds;
	public Sprite[] noClearNumButton;
	public Sprite[] ClearNumButton;

	public void StageButtonOn(int stage)
	{
		nowButtonNum = stage;
		// Zero or negative coins show error 1 and start nothing.
		if (UserData.GetUserCoin() <= 0)
		{
			errorMgr.ErrorPanelSetActive(1, true);
		}
		else
		{
			int rand = 0;
			rand = UnityEngine.Random.Range(1, 4);
			Debug.Log(rand);
			if (rand == 1)
			{
				adsPanel.SetActive(true);
				NewSoundMgr.instance.PlaySingle(sounds[1]);				
				isInGame = true;
			}
			else
			{
				StageStart(stage);
			}
		}
	}

	void StageStart(int stage)
	{
		NewSoundMgr.instance.PlaySingle(sounds[0]);

		// The coin is taken here, so on the ad path it is spent only when the stage actually
		// starts.
		UserData.SetUserCoin(-1);
		UserData.SetNowStage(stage);
		SettingValue.GetData.startStage = UserData.GetNowStage();
		SettingValue.GetData.Setting(maxStageCount);
		SettingValue.GetData.gameMode = 1;

		Debug.Log(" Test "+SettingValue.GetData.startStage);
		StartCoroutine(mainTitleMgr.InGameSceneSetActive(true));
	}

	public void AdsPanelStageStart()
	{
		StageStart(nowButtonNum);
	}

	// Use this for initialization
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		StageScoreSetting();
		StageButtonSetting();

		// While GetStarPanel is active and a stage is pending from the ad path, a held mouse
		// button or Escape starts the stored stage. isInGame is cleared first so the stage starts
		// only once.
		if (GetStarPanel.activeSelf && isInGame)
		{
			if (Input.GetMouseButton(0) || Input.GetKey(KeyCode.Escape))
			{
				isInGame = false;
				AdsPanelStageStart();
			}
		}
	}

	/// <summary>
	/// Each page maps its button 0 to a first stage number: 1, 7, 14 and 19 for pages one to four.
	/// </summary>
	public void StageScoreSetting()
	{
		if (stage == STAGE.STAGE1)
		{
			StageScore(1);
		}
		else if (stage == STAGE.STAGE2)
		{
			StageScore(7);
		}
		else if (stage == STAGE.STAGE3)
		{
			StageScore(14);
		}
		else if (stage == STAGE.STAGE4)
		{
			StageScore(19);
		}
	}
	//별 표시
	void StageScore(int stageCount)
	{
		// Button i shows the score of stage i + stageCount, and children 1–3 are star icons turned
		// on up to that score. Scores outside 1–3 change nothing, and icons are never turned off
		// here.
		for (int i = 0; i < stageButtons.Length; i++)
		{
			if (UserData.GetStageClearScore(i+ stageCount) == 1)
			{
				stageButtons[i].transform.GetChild(1).gameObject.SetActive(true);
			}
			else if (UserData.GetStageClearScore(i + stageCount) == 2)
			{
				stageButtons[i].transform.GetChild(1).gameObject.SetActive(true);
				stageButtons[i].transform.GetChild(2).gameObject.SetActive(true);
			}
			else if (UserData.GetStageClearScore(i + stageCount) == 3)
			{
				stageButtons[i].transform.GetChild(1).gameObject.SetActive(true);
				stageButtons[i].transform.GetChild(2).gameObject.SetActive(true);
				stageButtons[i].transform.GetChild(3).gameObject.SetActive(true);
			}
		}
	}

	/// <summary>
	/// The unlock check uses offsets 0, 6, 13 and 18, one below the score offsets. Button i is
	/// active when GetLastClearStage(i + offset) returns 1; otherwise its child 0 image drops to
	/// 0.2 alpha and ignores raycasts. For example, page two's button 0 checks GetLastClearStage(6)
	/// and the score of stage 7.
	/// </summary>
	void StageButtonSetting()
	{
		if (stage == STAGE.STAGE1)
		{
			for (int i = 0; i < stageButtons.Length; i++)
			{
				//잠금시 비활성
				if (UserData.GetLastClearStage(i) == 1)
				{
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = new Vector4(1, 1, 1, 1);
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().raycastTarget = true;
				}
				else
				{
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = new Vector4(1, 1, 1, 0.2f);
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
				}

				//잠금, 언잠금 스프라이트 셋팅
				if (UserData.GetStageClearScore(i + 1) > 0)
				{
					// A cleared stage, meaning a score above 0, takes ClearNumButton[i]. Both
					// sprite arrays need at least as many entries as stageButtons.
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = ClearNumButton[i];
				}
				else
				{
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = noClearNumButton[i];
				}
			}
		}
		else if (stage == STAGE.STAGE2)
		{
			for (int i = 0; i < stageButtons.Length; i++)
			{
				//잠금시 비활성
				if (UserData.GetLastClearStage(i + 6) == 1)
				{
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = new Vector4(1, 1, 1, 1);
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().raycastTarget = true;
				}
				else
				{
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = new Vector4(1, 1, 1, 0.2f);
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
				}

				//잠금, 언잠금 스프라이트 셋팅
				if (UserData.GetStageClearScore(i + 7) > 0)
				{
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = ClearNumButton[i];
				}
				else
				{
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = noClearNumButton[i];
				}
			}
		}
		else if (stage == STAGE.STAGE3)
		{
			for (int i = 0; i < stageButtons.Length; i++)
			{
				//잠금시 비활성
				if (UserData.GetLastClearStage(i + 13) == 1)
				{
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = new Vector4(1, 1, 1, 1);
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().raycastTarget = true;
				}
				else
				{
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = new Vector4(1, 1, 1, 0.2f);
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
				}

				//잠금, 언잠금 스프라이트 셋팅
				if (UserData.GetStageClearScore(i + 14) > 0)
				{
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = ClearNumButton[i];
				}
				else
				{
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = noClearNumButton[i];
				}
			}
		}
		else if (stage == STAGE.STAGE4)
		{
			for (int i = 0; i < stageButtons.Length; i++)
			{
				//잠금시 비활성
				if (UserData.GetLastClearStage(i + 18) == 1)
				{
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = new Vector4(1, 1, 1, 1);
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().raycastTarget = true;
				}
				else
				{
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().color = new Vector4(1, 1, 1, 0.2f);
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().raycastTarget = false;
				}

				//잠금, 언잠금 스프라이트 셋팅
				if (UserData.GetStageClearScore(i + 19) > 0)
				{
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = ClearNumButton[i];
				}
				else
				{
					stageButtons[i].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().sprite = noClearNumButton[i];
				}
			}
		}
	}
}
