/*
 * An attack effect that picks a random side at spawn and sweeps along x from one end to the other
 * in MoveTime seconds, at height CraeteY and the Lamp's z, spinning about z the whole time, then
 * destroys itself. A Player touch sends "lampDie" to GameManager and disables its box collider.
 * This is skipped when TotemManager.TestLamp was true at spawn.
 */
using UnityEngine;
using System.Collections;

public class BottomTotemAttackEffMotion : MonoBehaviour {
	public float LeftDirXpoint = 0.0f;
	public float RightDirXpoint = 10;
	public float CraeteY = 1.948863f;
	public float MoveTime = 5;
	public float RotionSpeedZ = 2;
	private Transform Lamp; 
	private int Dir;
	private bool LampCheck;
	// Use this for initialization
	void Start () {
		LampCheck = GameObject.Find ("Boss").GetComponent<TotemManager> ().TestLamp;
		Lamp = GameObject.Find ("Lamp").transform;
		 
		// Integer Random.Range excludes its maximum, so Dir is 0 or 1. With 0 the effect starts at
		// LeftDirXpoint, moves toward RightDirXpoint and spins toward negative z.
		Dir = Random.Range(0,2);
		if(Dir == 0)
		{
			RightMove();
		}
		else if(Dir == 1)
		{
			LeftMove();
		}
	}
	
	// Update is called once per frame
	void Update () {		
		if(Dir == 0)
		{
			transform.Rotate(0,0,-RotionSpeedZ);
		}
		else
		{
			transform.Rotate(0,0,RotionSpeedZ);
		}
	}
	void RightMove()
	{
		transform.position = new Vector3(LeftDirXpoint, CraeteY, Lamp.position.z);
		transform.parent =GameObject.Find("CreateBossAttack").transform;
		Move(RightDirXpoint);

		// Only the rightward sweep turns the impactDirt child and sets yRot to 30; the leftward
		// sweep keeps the prefab's values.
		transform.FindChild("impactDirt").gameObject.transform.rotation = Quaternion.Euler(new Vector3(0,-90,0));
		transform.FindChild("Cave03_b_M").gameObject.GetComponent<BossRotate>().yRot = 30;
	}
	void LeftMove()
	{
		transform.position = new Vector3(RightDirXpoint, CraeteY, Lamp.position.z);
		transform.parent =GameObject.Find("CreateBossAttack").transform;
		Move(LeftDirXpoint);	
	}
	void Move(float _x)
	{
		Hashtable args = new Hashtable();
		args.Add("x",_x);
		args.Add("easetype", iTween.EaseType.linear);
		args.Add("time", MoveTime);
		args.Add("oncompletetarget",gameObject);
		args.Add("oncomplete", "EndMove");
		
		iTween.MoveTo(gameObject, args);
	}
	public void EndMove()
	{
		iTween.Stop(gameObject);
		DestroyObject(gameObject);
	}
	void OnTriggerEnter(Collider coll)
	{
		if(LampCheck)
		{
			return;
		}
		if(coll.CompareTag("Player"))
		{
			GameObject.Find("GameManager").SendMessage("lampDie", SendMessageOptions.RequireReceiver);
			// Disabling the collider stops the same sweep from sending lampDie again.
			GetComponent<BoxCollider>().enabled = false;
		}
	}
}
