/*
 * A boss projectile that launches with a sound, picks a target point and a type from its clone
 * name, and removes itself after 9 seconds unless it has been sent off by then. It must touch
 * GROUND first, which strips its Rigidbody. A later Player touch sends it along a linear iTween
 * path to the target, where EndMove reports AttackPower and Type to TotemManager.BossAttack and
 * spawns BoomEff. Check marks it as launched, so the timed removal and repeat touches are skipped.
 */
using UnityEngine;
using System.Collections;

public class AttackObject : MonoBehaviour {
	public GameObject BoomEff;
	public int AttackPower = 5;
	public float MoveTime= 1;
	Transform MoveVector;
	public AudioClip [] BallSound;
	public AudioSource BallGoSound;
	public AudioSource BallStartSound;
	bool Check;
	bool DestroyCheck;
	int Type;
	TotemManager Mnager;
	// Use this for initialization
	
	void Start () {
		BallStartSound.clip = BallSound[2];
		BallStartSound.Play();
		Mnager = GameObject.Find("Boss").GetComponent<TotemManager>();
		Check = false;
		DestroyCheck = false;
		// Instantiate appends "(Clone)", so this matches spawns of prefabs named Red or Blue; any
		// other name falls through to type 2.
		if(name =="Red(Clone)")
		{
			MoveVector = GameObject.Find("BottomAttackPoint").transform;
			Type =0;
		}
		else if(name =="Blue(Clone)")
		{
			MoveVector = GameObject.Find("MidAttackPoint").transform;
			Type =1;
		}
		else
		{
			MoveVector = GameObject.Find("TopAttackPotin").transform;
			Type =2;
		}
		Invoke("DObject",9);
	}
	void DObject()
	{
		if(Check)
		{
			return;
		}
		DestroyObject(gameObject);
	}
	
	void OnTriggerEnter(Collider coll)
	{
		if(coll.tag =="GROUND")
		{
			if(DestroyCheck)	
			{
				return;
			}
			DestroyCheck =true;
			// With the Rigidbody gone the ball stops under physics where it landed, and
			// DestroyCheck now allows a Player touch to launch it.
			DestroyObject(GetComponent<Rigidbody>());
		}
		else if(coll.tag == "Player")
		{	
			if(Check)
			{
				return;
			} 
			// A Player touch before the ball has reached the ground does nothing.
			if(!DestroyCheck)
			{
				return;
			}
			Move();
			Check =true;
		}
	}
	
	public void DestryEnd()
	{
		// Stopping the tween before destroying keeps EndMove from running, so no BossAttack or
		// explosion follows.
		iTween.Stop(gameObject);
		Check =true;
		DestroyObject(gameObject);
	}
	
	void Move()
	{
		BallGoSound.clip = BallSound[0];
		BallGoSound.Play();
		Hashtable args = new Hashtable();
		args.Add("position", MoveVector.position);
		args.Add("easetype", iTween.EaseType.linear);
		args.Add("time", MoveTime);
		args.Add("oncompletetarget",gameObject);
		args.Add("oncomplete", "EndMove");
		
		iTween.MoveTo(gameObject, args);
	}
	void EndMove()
	{
		NewSoundMgr.instance.PlayBossSound(BallSound[1]);
		Mnager.BossAttack(AttackPower, Type);
		Instantiate(BoomEff,transform.position,Quaternion.identity);
		DestroyObject(gameObject);
	}
}
