using UnityEngine;

//인게임 진행 : 램프와 스테이지 생성, 램프 죽음, 재시작/나가기 팝업, 클리어 기록
public class GameManager : MonoBehaviour
{
	public GameObject[] stagePrefabs;   //스테이지 프리팹 (0 = Stage1)
	public GameObject diePopUp;         //죽었을 때 팝업 (재시작, 나가기)
	public GameObject retryPopUp;       //전구를 하나 쓰고 재시작할지 묻는 팝업
	public GameObject noBulbPopUp;      //전구가 없을 때 팝업
	public GameObject clearUI;          //클리어 UI (없어도 됨)
	public float dieDelay = 1.0f;       //죽고 팝업이 뜨기까지
	public float clearDelay = 3.0f;     //클리어 후 타이틀로 가기까지
	public bool enableSE = true;        //효과음 사용

	public int stage;                   //지금 스테이지 (1부터)
	public GameObject stageObject;      //생성된 스테이지 "Stage<n>(Clone)"

	private bool isDie = false;
	private bool isClear = false;

	void Awake()
	{
		stage = SettingValue.GetData.startStage;
		CreateLamp();
		CreateStage();
	}

	//고른 스킨으로 램프 "Lamp" 생성 (LampChageAddCom 이 스킨에 컴퍼넌트를 붙임)
	void CreateLamp()
	{
		LampCharChage.GetData.GetComponent<LampChageAddCom>().SettingLamp();
		GameObject lamp = (GameObject)Instantiate(LampCharChage.GetData.GetEff(0));
		lamp.name = "Lamp";
		lamp.GetComponent<CreateBoneLamp>().CreateB();
	}

	//SettingValue 가 고른 스테이지 생성
	void CreateStage()
	{
		if (stage < 1 || stagePrefabs == null || stage > stagePrefabs.Length || stagePrefabs[stage - 1] == null)
		{
			Debug.LogError("Stage" + stage + " 프리팹이 없습니다.");
			return;
		}
		stageObject = (GameObject)Instantiate(stagePrefabs[stage - 1]);
		stageObject.name = "Stage" + stage + "(Clone)";
		stageObject.SetActive(true);
	}

	//효과음 사용 여부
	public bool isEnableSE()
	{
		return enableSE;
	}

	//램프가 죽음 (위험물이 SendMessage 로 보냄), 한 번만
	public void lampDie()
	{
		if (isDie || isClear)
		{
			return;
		}
		isDie = true;
		GameObject lamp = GameObject.Find("Lamp");
		if (lamp != null)
		{
			LampInfo info = lamp.GetComponent<LampInfo>();
			if (info != null)
			{
				info.isDie = true;
				info.setControl(false);
			}
			Rigidbody body = lamp.GetComponent<Rigidbody>();
			if (body != null)
			{
				body.velocity = Vector3.zero;
			}
		}
		Invoke("DiePopUpOn", dieDelay);
	}

	void DiePopUpOn()
	{
		if (diePopUp != null)
		{
			diePopUp.SetActive(true);
		}
	}

	//재시작 팝업 : 0 닫기, 1 열기, 2 예(전구 하나 쓰고 재시작), 3 광고를 보고 무료 재시작
	public void RetryPopUpOnOff(int type)
	{
		if (type == 0)
		{
			if (retryPopUp != null) retryPopUp.SetActive(false);
		}
		else if (type == 1)
		{
			if (retryPopUp != null) retryPopUp.SetActive(true);
		}
		else if (type == 2)
		{
			if (retryPopUp != null) retryPopUp.SetActive(false);
			Retry();
		}
		else if (type == 3)
		{
			if (retryPopUp != null) retryPopUp.SetActive(false);
			if (noBulbPopUp != null) noBulbPopUp.SetActive(false);
			ReStart();
		}
	}

	//전구 하나를 쓰고 재시작, 전구가 없으면 전구 없음 팝업
	public void Retry()
	{
		if (UserData.GetUserCoin() <= 0)
		{
			if (retryPopUp != null) retryPopUp.SetActive(false);
			if (diePopUp != null) diePopUp.SetActive(false);
			if (noBulbPopUp != null) noBulbPopUp.SetActive(true);
			return;
		}
		UserData.SetUserCoin(-1);
		ReStart();
	}

	//같은 스테이지로 씬을 다시 읽음 (SettingValue.startStage 그대로)
	void ReStart()
	{
		Time.timeScale = 1f;
		Application.LoadLevel("Main");
	}

	//타이틀로
	public void Home()
	{
		Time.timeScale = 1f;
		UserData.SetTitleStartType(1);
		Application.LoadLevel("Title");
	}

	//골에 닿음 (GoalScript) : 클리어 기록 후 타이틀로
	public void StageClear()
	{
		if (isClear || isDie)
		{
			return;
		}
		isClear = true;
		GameObject lamp = GameObject.Find("Lamp");
		if (lamp != null && lamp.GetComponent<LampInfo>() != null)
		{
			lamp.GetComponent<LampInfo>().setControl(false);
		}
		//스테이지 버튼의 별 (남은 빛 : 2/3 넘게 3개, 1/3 넘게 2개, 그 밖 1개), 더 많이 받은 별만 지급 (별은 한번만)
		int score = 1;
		LampInfo lampInfo = lamp != null ? lamp.GetComponent<LampInfo>() : null;
		if (lampInfo != null && lampInfo.getLight() > lampInfo.maxLight * 2f / 3f) score = 3;
		else if (lampInfo != null && lampInfo.getLight() > lampInfo.maxLight / 3f) score = 2;
		int before = UserData.GetStageClearScore(stage);
		if (score > before)
		{
			UserData.SetUserStar(score - before);
			UserData.SetStageClearScore(stage, score);
		}
		//다음 스테이지 열기
		if (stage < UserData.Instance.userLastClearStage.Length)
		{
			UserData.SetLastClearStage(stage + 1, 1);
		}
		if (clearUI != null)
		{
			clearUI.SetActive(true);
		}
		Invoke("Home", clearDelay);
	}
}
