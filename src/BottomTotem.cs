/*
 * A boss totem that, after StartMotion, repeatedly sets animator bool "A" and spawns AttackEff at
 * the origin every CraeteTime seconds until EndMotion stops it.
 */
using UnityEngine;
using System.Collections;

public class BottomTotem : MonoBehaviour {

	public GameObject AttackEff;
	public TotemManager Manager;
	public float CraeteTime = 4;
	Coroutine Coro;
	Animator AnimatorAttack;
	// Use this for initialization
	void Start () {
		AnimatorAttack = GetComponent<Animator>();

	}
	public void StartMotion()
	{
		Coro = StartCoroutine(OnStartMotion());
	}
	
	public void EndMotion()
	{
		if(Coro != null)
		{
			StopCoroutine (Coro);
		}
	}

	IEnumerator OnStartMotion()
	{
		MotionCheck();
		Instantiate(AttackEff, new Vector3(0, 0, 0),Quaternion.identity);
		yield return new WaitForSeconds(CraeteTime);
		// Each cycle starts a new coroutine and stores it in Coro, so EndMotion stops the newest
		// link of the chain.
		Coro = StartCoroutine(OnStartMotion());
	}

	public void MotionCheck()
	{
		AnimatorAttack.SetBool("A",true);
	}
}
