/*
 * Holds the bat boss's health and runs its attack patterns; the manager schedules the patterns,
 * and each one calls back into the manager when it finishes. Steps inside an attack are linked by
 * iTween completion messages that are sent by method name to this object, so StartAttack1End,
 * StartAttack2End, BulletMove and BulletsMoveDown are reached only through those strings. After
 * each right-hand beam sweep, StateCount and bossHP together choose the next pattern. While
 * boomAttackBossDamageCount is above zero, player hits break the shield instead of lowering
 * health. When health reaches zero, the ending passes to the manager and this object is destroyed.
 */
using UnityEngine;
using System.Collections;

public class BatBossData : MonoBehaviour
{
	public GameObject dieBoss;

	/// <summary>
	/// With the defaults, each hit removes 15: 100, 85, 70, 55, 40, 25, 10, -5. So 55 is the first
	/// value at or below the 60 threshold, 10 is the first at or below the manager's 10 threshold,
	/// and the seventh health hit kills.
	/// </summary>
	public int bossHP = 100;
	public int bossDownHP = 15;

	public BatBossManager BossMgr;
	public MoveDownFloor _moveDownFloor;
	public GameObject bulletGenerator;
	private B_BulletGenerator bulletGeneratorScript;
	public B_BoomHintGenerator boomGenerator1;
	public B_BoomHintGenerator boomGenerator2;

	public GameObject B_BoomBossEffect;
	public GameObject B_BossShield;
	public bool isBoomAttack;
	/// <summary>
	/// The manager starts this loop on itself, so only BossMgr can stop it through this handle.
	/// </summary>
	public Coroutine boomAttack;
	private int boomAttackBossDamageCount;

	private UIController uiConTroller;

	[HideInInspector]
	public Animator aniBoss;

	/*
	 * Boss 2 상태
	 * 0 : 보스 등장
	 * 1 : 첫번째 공격 시작
	 * 2 : 공격 둘
	 * 3 : 공격 셋
	 * */

	public int StateCount;

	// 보스 공격 1 - 2개 가운데로 합쳐질때 / 넘어질 때 ----------//
	public GameObject[] Attack1Data;

	// 보스 공격 2 - 광선 날리기 ------------------------------//
	public GameObject[] Attack2Data;
	public GameObject[] Attack2EndPosData;
	/// <summary>
	/// 0 when no sweep is running, 1 during the left sweep, 2 during the right sweep. The beam
	/// callbacks read it to tell which sweep just ended.
	/// </summary>
	private int isAttack2LeftRight;
	private bool isRotateAttack;

	// 보스 공격 3 - 총알 날리기 ------------------------------//
	public GameObject[] Attack3Data;
	public GameObject[] Attack4Data;

	// Use this for initialization
	void Start ()
	{
		StateCount = 0;
		aniBoss = GetComponent<Animator> ();
		uiConTroller = GameObject.Find ("UIController").GetComponent<UIController> ();
		uiConTroller.BossHpReSetting ();
		bulletGeneratorScript = bulletGenerator.GetComponent<B_BulletGenerator> ();
	}

	// Update is called once per frame
	void Update () {

	}

	// 보스 체력 표시 ---------------------------------//
	public void BossHpStarting()
	{
		uiConTroller.BossHpStart ();
	}

	/// <summary>
	/// Called once per landed player attack. Example with the shield at 2: the first hit drops it
	/// to 1 and hides the shield. The second drops it to 0, stops the bomb loop and restarts this
	/// coroutine, which now takes the health branch, so the breaking hit also costs 15 HP. Pattern
	/// 4 begins four seconds later.
	/// </summary>
	public IEnumerator BossDamaged()
	{
		if (boomAttackBossDamageCount > 0) {
			boomAttackBossDamageCount--;
			B_BossShield.SetActive (false);

			if (boomAttackBossDamageCount == 0) {
				isBoomAttack = false;
				BossMgr.StopCoroutine (boomAttack);
				StartCoroutine (BossDamaged ());
				B_BoomBossEffect.SetActive (false);
				yield return new WaitForSeconds (4f);
				StartCoroutine (BossMgr.BossAttack (4));
			}
		} else if (boomAttackBossDamageCount == 0) {
			bossHP -= bossDownHP;
			uiConTroller.BossHpDownSet (bossDownHP);
			BossHPManager ();
			Debug.Log (bossHP);
		}
		yield return 0;
	}

	/// <summary>
	/// Acts only at zero or below. The death effect goes under the grandparent and BossEnd runs on
	/// the manager, so both outlive this object's Destroy.
	/// </summary>
	public void BossHPManager()
	{
		if (bossHP <= 0) {
			Debug.Log ("보스사망!!!!!!!!!!!!!!!!!!");
			StopCoroutine (BossDamaged ());
			StopAllCoroutines ();
			GameObject TempEffect = Instantiate (dieBoss, transform.position, Quaternion.identity) as GameObject;
			TempEffect.transform.parent = transform.parent.parent;
			BossMgr.StartCoroutine (BossMgr.BossEnd());
			StopAllCoroutines ();
			Destroy (gameObject);
		}
	}


	//---------------------------------------------//
	// 보스 시작시 캐릭터 앞쪽에 나타나는 효과
	//---------------------------------------------//
	public IEnumerator BossStartMove()
	{
		// The coroutine returns at once; iTween eases the boss to y 6.2 after a 0.5 s delay.
		Hashtable hash = new Hashtable();
		hash.Add("y", 6.2f);
		hash.Add("delay", 0.5f);
		hash.Add("speed", 1f);
		hash.Add("easetype", iTween.EaseType.easeInOutExpo);
		iTween.MoveTo(gameObject, hash);

		yield return 0;
	}

	//-------------------------------------------//
	// 보스 전투 시작
	//-------------------------------------------//
	public IEnumerator BossStartAttack()
	{
		// 1. 움직여서 가까이 다가옴 / 이때는 무적
		if (StateCount == 0) // 보스 공격 1
		{
			// StateCount stays 0 here until StartAttack1End sets it to 1 when the projectiles
			// land.
			aniBoss.SetInteger ("AnimationID", 3);
			yield return new WaitForSeconds (0.5f);
			aniBoss.SetInteger ("AnimationID", 1);
			StartAttack1 ();
		}
	}

	/// <summary>
	/// Attack1Data as used here: [0] is the projectile prefab, [1] the spawn point, [2] and [3] the
	/// destinations that also parent each copy, [5] a cast effect kept for 3 s, and [4] the impact
	/// effect. Only the second copy's move carries the completion message, so StartAttack1End runs
	/// once.
	/// </summary>
	private void StartAttack1()
	{
		GameObject TempEffect = Instantiate (Attack1Data [0], Attack1Data [1].transform.position, Attack1Data [1].transform.rotation) as GameObject;
		GameObject TempEffect1 = Instantiate (Attack1Data [0], Attack1Data [1].transform.position, Attack1Data [1].transform.rotation) as GameObject;
		TempEffect.transform.parent = Attack1Data [2].transform;
		TempEffect1.transform.parent = Attack1Data [3].transform;
		GameObject TempEffect2 = Instantiate (Attack1Data [5], Attack1Data [1].transform.position, Attack1Data [1].transform.rotation) as GameObject;
		TempEffect2.transform.parent = Attack1Data [1].transform;
		Destroy (TempEffect2, 3f);

		Hashtable hash = new Hashtable ();
		hash.Add ("position", Attack1Data [2].transform.position);
		hash.Add ("delay", 0.1f);
		hash.Add ("speed", 2f);
		hash.Add ("easetype", iTween.EaseType.linear);
		iTween.MoveTo (TempEffect, hash);

		Hashtable hash2 = new Hashtable ();
		hash2.Add ("position", Attack1Data [3].transform.position);
		hash2.Add ("delay", 0.1f);
		hash2.Add ("speed", 2f);
		hash2.Add ("easetype", iTween.EaseType.linear);
		hash2.Add ("oncomplete", "StartAttack1End");
		hash2.Add ("oncompletetarget", gameObject);
		iTween.MoveTo (TempEffect1, hash2);
	}

	private void StartAttack1End()
	{
		// 카메라 쉐이크 효과
		CameraController.SetShake (1f, 0.03f);

		// 이펙트 파괴
		Destroy (Attack1Data [2].transform.GetChild (0).gameObject, 0.5f);
		// GetChild(0) picks up the projectile that StartAttack1 parented to each destination.
		Destroy (Attack1Data [3].transform.GetChild (0).gameObject, 0.5f);

		// 이펙트 생성
		GameObject TempEffect = Instantiate (Attack1Data [4], Attack1Data [2].transform.position, Attack1Data [2].transform.rotation) as GameObject;
		GameObject TempEffect1 = Instantiate (Attack1Data [4], Attack1Data [3].transform.position, Attack1Data [3].transform.rotation) as GameObject;

		Destroy (TempEffect, 2f);
		Destroy (TempEffect1, 2f);

		// After the floor drops, ScrollStart turns on the player switches and starts pattern 1
		// about 3.5 s later (1.5 s plus 2 s).
		_moveDownFloor.FloorMoveDownStart ();

		StartCoroutine (BossMgr.ScrollStart());

		StateCount = 1;
	}

	//-------------------------------------------//
	// 보스 2 공격
	//-------------------------------------------//
	public IEnumerator StartAttack2(bool isLeft, float time)
	{
		yield return new WaitForSeconds (time);
		// The left sweep fires beams at end points 0 to 3, and the right sweep fires them at 4
		// down to 1, half a second apart. Attack2EndPosData therefore needs at least five entries.
		if (isLeft) 
		{
			isAttack2LeftRight = 1;
			for (int i = 0; i < 4; i++) 
			{
				StartCoroutine(BossAttack2EffectCreate (i)); 
				yield return new WaitForSeconds (0.5f);
			}
		}
		else
		{
			isAttack2LeftRight = 2;
			for (int i = 4; i > 0; i--) 
			{
				StartCoroutine(BossAttack2EffectCreate (i));
				yield return new WaitForSeconds (0.5f);
			}
		}
	}

	private IEnumerator BossAttack2EffectCreate(int EndPosCount)
	{
		GameObject TempEffect = Instantiate 
			(Attack2Data [0], Attack2Data [1].transform.position, Attack2Data [1].transform.rotation) as GameObject;
		TempEffect.transform.parent = Attack2Data [1].transform;
		GameObject TempEffect3 = Instantiate (Attack1Data [5], Attack1Data [1].transform.position, Attack1Data [1].transform.rotation) as GameObject;
		TempEffect3.transform.parent = Attack1Data [1].transform;
		Destroy (TempEffect3, 3f);

		Hashtable hash = new Hashtable ();
		hash.Add ("position", Attack2EndPosData [EndPosCount].transform.position);
		hash.Add ("speed", 3f);
		hash.Add ("easetype", iTween.EaseType.linear);
		// Only the last beam of a sweep reports completion (index 3 going left, 1 going right), so
		// StartAttack2End runs once per sweep.
		if (isAttack2LeftRight == 1) 
		{
			if (EndPosCount == 3) 
			{
				hash.Add ("oncomplete", "StartAttack2End");
				hash.Add ("oncompletetarget", gameObject);
			}
		} 
		else if (isAttack2LeftRight == 2) 
		{
			if (EndPosCount == 1) 
			{
				hash.Add ("oncomplete", "StartAttack2End");
				hash.Add ("oncompletetarget", gameObject);
			}
		}

		iTween.MoveTo (TempEffect, hash);
		yield return 0;
	}

	/// <summary>
	/// When the left sweep ends, the right sweep is queued after 1.5 s. When the right sweep ends,
	/// the next pattern is chosen: state 1 goes to pattern 2 and becomes state 2. State 2 repeats
	/// pattern 2 until bossHP is 60 or lower, then starts pattern 3 and becomes state 3. State 3
	/// goes to pattern 5.
	/// </summary>
	private void StartAttack2End()
	{
		if (isAttack2LeftRight == 1) 
		{
			isAttack2LeftRight = 0;
			StartCoroutine(StartAttack2 (false, 1.5f));
		} 
		else if(isAttack2LeftRight == 2)
		{
			isAttack2LeftRight = 0;
			if (StateCount == 1) {
				// BossMgr.BossAttack runs as a coroutine of this component, so it ends if this
				// boss is destroyed.
				StartCoroutine (BossMgr.BossAttack (2));
				StateCount = 2;
			}
			else if (StateCount == 2) {
				if (bossHP > 60) {
					StartCoroutine (BossMgr.BossAttack (2));
				} else if(bossHP <= 60){
					StartCoroutine (BossMgr.BossAttack (3));
					StateCount = 3;
				}
			}
			else if (StateCount == 3) {
				StartCoroutine (BossMgr.BossAttack (5));
			}
		}
	}

	//-------------------------------------------//
	// 보스 3 공격
	//-------------------------------------------//
	public IEnumerator StartAttack3()
	{
		// Attack4Data[0] shows for 1.2 s, then gives way to [1], which stays for 1 s while one
		// bullet group spawns.
		Attack4Data [0].SetActive (true);
		yield return new WaitForSeconds (1.2f);
		Attack4Data [1].SetActive (true);
		Attack4Data [0].SetActive (false);
		StartCoroutine (BulletStart ());
		yield return new WaitForSeconds (1f);
		Attack4Data [1].SetActive (false);
		yield return 0;
	}

	//-------------------------------------------//
	// 보스 4 공격
	//-------------------------------------------//

	IEnumerator BulletStart()
	{
		// The group spawns at the Attack1Data[1] point under the Attack4Data[6] holder, which the
		// bullet movers below read.
		GameObject TempEff = Instantiate (Attack4Data [2], Attack1Data [1].transform.position, Attack1Data [1].transform.rotation) as GameObject;
		TempEff.transform.parent = Attack4Data [6].transform;
		yield return 0;
	}

	void BulletCopyStart()
	{
		Hashtable hash = new Hashtable();
		hash.Add("position", Attack4Data[4].transform.position);
		hash.Add("speed", 1f);
		hash.Add("easetype", iTween.EaseType.linear);
		iTween.MoveTo(Attack4Data[6].transform.GetChild(0).GetChild(0).gameObject, hash);

		Hashtable hash2 = new Hashtable();
		hash2.Add("position", Attack4Data[5].transform.position);
		hash2.Add("speed", 1f);
		hash2.Add("easetype", iTween.EaseType.linear);
		hash2.Add("oncomplete", "BulletMove");
		hash2.Add("oncompletetarget", gameObject);
		iTween.MoveTo(Attack4Data[6].transform.GetChild(0).GetChild(2).gameObject, hash2);
	}

	void BulletMove()
	{
		StartCoroutine (BulletsMoveStart ());

	}

	IEnumerator BulletsMoveStart()
	{
		yield return new WaitForSeconds (0.1f);
		// The original first child heads to x -9.5 and its copy to x -4.3. Only the copy's arrival
		// calls BulletsMoveDown.
		GameObject TempObject = Instantiate (Attack4Data [6].transform.GetChild(0).gameObject, Attack4Data[6].transform.position, Attack4Data[6].transform.rotation) as GameObject;
		TempObject.transform.parent = Attack4Data [6].transform;
		yield return new WaitForSeconds (0.1f);

		iTween.MoveTo (Attack4Data[6].transform.GetChild(0).gameObject, iTween.Hash ("x", -9.5f, "speed", 1.2f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (TempObject, iTween.Hash ("x", -4.3f, "speed", 1.2f, "easetype", iTween.EaseType.linear, "oncomplete", "BulletsMoveDown", "oncompletetarget", gameObject));
		yield return 0;
	}
		
	void BulletsMoveDown()
	{
		iTween.MoveTo (Attack4Data [6].transform.GetChild (0).gameObject, iTween.Hash ("y", 0f, "speed", 1.2f, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (Attack4Data [6].transform.GetChild (1).gameObject, iTween.Hash ("y", 0f, "speed", 1.2f, "easetype", iTween.EaseType.linear));
	}

	//-------------------------------------------//
	// 보스 6 공격
	//-------------------------------------------//
	public IEnumerator StartAttack6()
	{
		// Sets up the bomb pattern: shows the effect and shield and allows two shield hits. It
		// then alternates the two hint generators every 2 s until BossDamaged stops this loop.
		yield return new WaitForSeconds (1f);
		B_BoomBossEffect.SetActive (true);
		B_BossShield.SetActive (true);
		boomAttackBossDamageCount = 2;
		yield return new WaitForSeconds (0.5f);
		isBoomAttack = true;
		while (isBoomAttack) {
			yield return new WaitForSeconds (2f);
			StartCoroutine (boomGenerator1.BoomHintCreate ());
			yield return new WaitForSeconds (2f);
			StartCoroutine (boomGenerator2.BoomHintCreate ());
		}


		yield return 0;
	}
}
