/*
 * Runs the bat boss fight from start to finish. BossStartState freezes the player and brings the
 * boss in, ScrollStart restores control and starts scrolling, and BossAttack picks each numbered
 * pattern from bossHP, with the patterns handing back to it. Each frame, Update watches the two
 * floor switches and fires one player attack each time both are on together. BossEnd clears the
 * arena and reveals the goal.
 */
using UnityEngine;
using System.Collections;

public class BatBossManager : MonoBehaviour
{
	// 0 : 본체
	// 1 : 버튼 1
	// 2 : 버튼 2
	// 3 : 공격 이펙트
	public GameObject[] PlayerData;

	public BatBossData batBoss;
	public MoveScroll ScrollMgr;

	public BatBoss_PlayerAttackTrigger[] PlayerAttackTrigger;
	public GameObject PlayerTriggers;

	public GameObject[] PlayerAttackData;

	// 공격 관련
	public bool isRandomAttack;

	public GameObject[] bossEndDestoryObject;

	public GameObject goal;


	// UI 컨트롤러
	private TestButtonMove _uiController;
	private GameObject pauseButton;
	private bool isTriggerOn = true;

	// Use this for initialization
	void Start ()
	{
		pauseButton = GameObject.Find ("PauseButton");
		_uiController = GameObject.Find ("UIController").GetComponent<TestButtonMove>();
			// Start replaces any inspector array with four looked-up objects; index 3 is the child
			// that PlayerAttack turns on and off.
			PlayerData = new GameObject[4];
		PlayerData[0] = GameObject.Find("Lamp");
		PlayerData[1] = GameObject.Find ("BrightenOnButton");
		PlayerData[2] = GameObject.Find ("RightTo");
		PlayerData[3] = transform.FindChild ("PlayerAttackEffect").gameObject;
	}

	// Update is called once per frame
	void Update () {

		if (PlayerTriggers == null) {
			return;
		}

		if (PlayerTriggers.activeSelf) {
			if (PlayerAttackTrigger [0].isSwitchOn && PlayerAttackTrigger [1].isSwitchOn) {
				// The latch fires once while both switches stay on, and it re-arms when either
				// turns off, which PlayerAttack forces after 1.5 s.
				if (isTriggerOn) {
					isTriggerOn = false;
					/* ----------------------------------------------------------
					 * 플레이어 공격 실시
					 * -------------------------------------------------------*/
					Debug.Log ("Player 공격!!!!!!!!!!!!!!!!!!!!!!!!!!");
					StartCoroutine (PlayerAttack ());
				}
			} else {
				isTriggerOn = true;
			}
		}
	}

	// 플레이어 공격
	private IEnumerator PlayerAttack()
	{
		PlayerData [3].SetActive (true);
		StartCoroutine (PlayerAttackEffectCreate ());
		// The switches start SwitchExit by name, so stopping it by name keeps their 8 s timeout
		// from turning them off during the attack.
		PlayerAttackTrigger [0].StopCoroutine ("SwitchExit");
		PlayerAttackTrigger [1].StopCoroutine ("SwitchExit");
		yield return new WaitForSeconds (1.5f);
		PlayerAttackTrigger [0].SwitchOff ();
		PlayerAttackTrigger [1].SwitchOff ();
		yield return new WaitForSeconds (2f);
		PlayerData [3].SetActive (false);
		yield return 0;
	}

	public IEnumerator BossStartState()
	{
		Debug.Log ("박쥐보스 시작");

		PlayerControllOff ();
		StartCoroutine (batBoss.BossStartMove());
		yield return new WaitForSeconds (3f);

		StartCoroutine (batBoss.BossStartAttack ());

		yield return 0;
	}

	// 스크롤 시작
	public IEnumerator ScrollStart()
	{
		batBoss.BossHpStarting ();
		yield return new WaitForSeconds (1.5f);
		PlayerTriggers.SetActive (true);
		ScrollMgr.isStartScroll = true;
		PlayerControllOn ();
		yield return new WaitForSeconds (2f);
		StartCoroutine (BossAttack (1));
		yield return 0;
	}

	// 보스 진행 방식
	public IEnumerator BossAttack(int i)
	{
		// Patterns: 1 is a beam sweep, or pattern 3 once bossHP is 60 or lower. 2 is two bullet
		// waves, then 1. 3 is the bomb loop. 4 is a beam sweep, or 3 once bossHP is 10 or lower. 5
		// is three bullet waves, then 4. With isRandomAttack set, only pattern 3 starts anything.
		if (i == 1) {
			if (batBoss.bossHP > 60 && !isRandomAttack) {
				StartCoroutine (batBoss.StartAttack2 (true, 0f));
			} else if (batBoss.bossHP <= 60 && !isRandomAttack){
				StartCoroutine (BossAttack (3));
			}
		}
		// 2번째 공격은 무조건 끝난 뒤 무조건 넘어옴
		else if (i == 2) {
			if (batBoss.bossHP <= 60 && !isRandomAttack) {
				StartCoroutine (BossAttack (3));
			}
			else if (batBoss.bossHP > 60 && !isRandomAttack) {

				yield return new WaitForSeconds (1f);
				StartCoroutine (batBoss.StartAttack3());
				yield return new WaitForSeconds (2f);
				StartCoroutine (batBoss.StartAttack3());
				yield return new WaitForSeconds (4f);
				StartCoroutine (BossAttack (1));
			}
			else if (isRandomAttack) {
			}
		}
		// 3번째 공격
		else if (i == 3) {

			// The handle is kept so BatBossData can stop this loop through BossMgr.StopCoroutine.
			batBoss.boomAttack = StartCoroutine (batBoss.StartAttack6 ());

		}
		// 4번째 공격
		else if (i == 4) {

			if (batBoss.bossHP <= 10 && !isRandomAttack) {
				StartCoroutine (BossAttack (3));
			}
			else if (batBoss.bossHP > 10 && !isRandomAttack) {
				StartCoroutine (batBoss.StartAttack2 (true, 0f));
			}
		}
		// 5번째 공격
		else if (i == 5) {
			if (batBoss.bossHP <= 10 && !isRandomAttack) {
				StartCoroutine (BossAttack (3));
			}
			else if (batBoss.bossHP > 10 && !isRandomAttack) {

				yield return new WaitForSeconds (1f);
				StartCoroutine (batBoss.StartAttack3());
				yield return new WaitForSeconds (2f);
				StartCoroutine (batBoss.StartAttack3());
				yield return new WaitForSeconds (2f);
				StartCoroutine (batBoss.StartAttack3());
				yield return new WaitForSeconds (4f);
				StartCoroutine (BossAttack (4));

			}
		}
		// 랜덤 공격
		else if (isRandomAttack) {
		}
		yield return 0;
	}

	/// <summary>
	/// The boss takes damage 1.8 s into the attack: 0.8 s of wind-up, then 1 s of hit animation.
	/// </summary>
	IEnumerator PlayerAttackEffectCreate()
	{
		yield return new WaitForSeconds(0.8f);
		GameObject TempEffect = Instantiate (PlayerAttackData [0], PlayerAttackData [1].transform.position, PlayerAttackData [1].transform.rotation) as GameObject;
		TempEffect.transform.parent = PlayerAttackData [1].transform;
		Destroy (TempEffect, 2f);
		batBoss.aniBoss.SetInteger ("AnimationID", 5);
		yield return new WaitForSeconds(1f);
		StartCoroutine (batBoss.BossDamaged ());
		if (PlayerAttackData [2] != null) {
			PlayerAttackData [2].SetActive (true);
		}
		batBoss.aniBoss.SetInteger ("AnimationID", 1);
		yield return new WaitForSeconds(1f);
		if (PlayerAttackData [2] != null) {
			PlayerAttackData [2].SetActive (false);
		}
		yield return 0;
	}

	// 플레이어 조작 끄기
	void PlayerControllOff() {
		// 1. 달리기 끄기
		PlayerData[0].GetComponent<Rigidbody>().velocity = new Vector3 (0, 0, 0);

		// 2. 점프 & 달리기 버튼 끄기
		PlayerData[1].SetActive (false);
		PlayerData[2].SetActive (false);

		// 3. 정지버튼 끄기
		pauseButton.SetActive(false);

		// 일시정지 방해 끄기
		pauseButton.GetComponent<RestartButtonScript> ().isPauseDelay.isPause = true;

		// Only controller types 0 and 1 are handled; any other value leaves the controller UI as
		// it is.
		if (UserData.GetUserController () == 0) {
			_uiController.ControllerSetActive (0, false);
			PlayerData[2].transform.GetChild(0).FindChild("JoyStick").FindChild("Pade").gameObject.transform.localPosition = new Vector3(0, 0, 0);
		} else if (UserData.GetUserController () == 1) {
			_uiController.ControllerSetActive (1, false);
		}
	}

	// 플레이어 조작 켜기
	void PlayerControllOn() {
		if (UserData.GetUserController () == 0) {
			_uiController.ControllerSetActive (0, true);
		} else if (UserData.GetUserController () == 1) {
			_uiController.ControllerSetActive (1, true);
		}
		PlayerData [1].SetActive (true);
		PlayerData [2].SetActive (true);
		pauseButton.SetActive(true);
		pauseButton.GetComponent<RestartButtonScript> ().isPauseDelay.isPause = false;
	}

	// 보스 사망
	public IEnumerator BossEnd()
	{
		// Invoke is not a coroutine, so the StopAllCoroutines call below does not cancel the goal
		// reveal 2 s later.
		Invoke ("GoalSetActive", 2f);
		StopAllCoroutines ();
		StartCoroutine (ScrollMgr.ScrollEnd());
		// Destroy takes effect at the end of the frame, so childCount and the child indices stay
		// valid for the whole loop.
		for(int i = 0; i < transform.childCount; i++)
		{
			Destroy(transform.GetChild(i).gameObject);
		}
		for(int i = 0; i < bossEndDestoryObject.Length; i++)
		{
			Destroy (bossEndDestoryObject [i]);
		}
		yield return new WaitForSeconds (2f);
	}

	void GoalSetActive()
	{
		goal.SetActive (true);
	}
}
