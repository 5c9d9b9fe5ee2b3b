/*
 * A black hole that pulls LightBoom objects or the Player to its centre with iTween at speed
 * Power, shrinking them on the way. For a LightBoom, the emitter's particle sizes shrink about
 * every 0.1 s; on arrival the object is destroyed and the brighten object is passed to the
 * camera's SettingTag. For the Player, its scale shrinks and on arrival GameManager receives
 * "lampDie". Both shrink callbacks share fTime as their timer. BlacKDestry shrinks the hole itself
 * through a 0.3 s tween before destroying it.
 */
using UnityEngine;
using System.Collections;

public class BlackholeObject : MonoBehaviour {
	public float Power = 0.1f;
	public float SizeDownPower = 0.03f;
	private float fTime;
	private EllipsoidParticleEmitter CollBoom;
	private Transform Player;
	private GameObject gameManager;
	private GameObject brighten;
	// Use this for initialization
	void Start () {
		fTime = 0;
		gameManager = GameObject.Find("GameManager");
		brighten = GameObject.Find("Brighten");
	}
	/// <summary>
	/// The tween here drives only timing: each update BlackSizeDown shrinks the hole, and when the
	/// tween completes EndBlack destroys it.
	/// </summary>
	public void BlacKDestry()
	{
		Hashtable args = new Hashtable();
		args.Add("time", 0.3f);
		args.Add("onupdate", "BlackSizeDown");
		args.Add("oncomplete", "EndBlack");
		
		iTween.MoveTo(gameObject,args);
	}
	void BlackSizeDown()
	{
		// Each call takes 0.02 off every axis until x is no longer positive, so a scale of 0.05
		// goes to 0.03, 0.01 and then -0.01 before it stops.
		if(transform.localScale.x <=0)
		{
			return;
		}
		transform.localScale = new Vector3(transform.localScale.x-0.02f, transform.localScale.y-0.02f, transform.localScale.z-0.02f);
	}
	void EndBlack()
	{
		DestroyObject(gameObject);
	}
	void OnTriggerEnter(Collider other)
	{
		if(other.tag == "LightBoom")
		{
			CollBoom = other.gameObject.GetComponent<EllipsoidParticleEmitter>();
			MoveBalck(other.gameObject);
		}
		else if(other.tag == "Player")
		{
			Player = other.gameObject.GetComponent<Transform>();
			PlayerBlack(other.gameObject);
			
		}
	}
	
	/// <summary>
	/// Unlike the trigger path, a Player collision also turns off the joystick and activates
	/// brighten before the pull starts.
	/// </summary>
	void OnCollisionEnter(Collision other)
	{
		if(other.transform.tag == "LightBoom")
		{
			CollBoom = other.gameObject.GetComponent<EllipsoidParticleEmitter>();
			MoveBalck(other.gameObject);
		}
		else if(other.transform.tag == "Player")
		{
			other.gameObject.GetComponent<LampMoveManager>().SetJoystick(false);
			brighten.SetActive(true);
			Player = other.gameObject.GetComponent<Transform>();
			PlayerBlack(other.gameObject);
			
		}
	}

	void MoveBalck(GameObject MoveObject)
	{
		Hashtable args = new Hashtable();
		args.Add("position", transform.position);
		args.Add("easetype", iTween.EaseType.linear);
		args.Add("speed", Power);
		args.Add("oncompletetarget", gameObject);
		args.Add("onupdatetarget", gameObject);
		args.Add("oncomplete", "EndMove");
		// The moved object goes to EndMove so it can be destroyed, and the emitter stored in
		// CollBoom goes to SizeDown on each update.
		args.Add("oncompleteparams", MoveObject);
		args.Add("onupdate", "SizeDown");
		args.Add("onupdateparams",CollBoom);

		iTween.MoveTo(MoveObject, args);
	}
	void PlayerBlack(GameObject PlayerObect)
	{
		Hashtable args = new Hashtable();
		args.Add("position", transform.position);
		args.Add("easetype", iTween.EaseType.linear);
		args.Add("speed", Power);
		args.Add("oncompletetarget", gameObject);
		args.Add("onupdatetarget", gameObject);
		args.Add("oncomplete", "EndPlayerMove");
		args.Add("onupdate", "PlayerSizeDown");
		// Player was assigned just before this call, so SizePlayerDown receives the colliding
		// player's Transform.
		args.Add("onupdateparams",Player);
		
		iTween.MoveTo(PlayerObect, args);
	}
	void EndMove(GameObject Move)
	{
		Debug.Log("Eqweqw");
		DestroyObject(Move);
		GameObject.Find("Main Camera").GetComponent<CameraController>().SettingTag(brighten);
	}
	private void EndPlayerMove()
	{
		gameManager.SendMessage("lampDie", SendMessageOptions.RequireReceiver);
	}
	void SizeDown(EllipsoidParticleEmitter Move)
	{
		// The size drops only after fTime passes 0.1. At a deltaTime of 0.03, fTime reads 0.03,
		// 0.06, 0.09 and then 0.12, so the drop happens on every fourth update.
		if(fTime > 0.1f)
		{
			// Each size is lowered only while positive, but one step can carry it below zero by up
			// to SizeDownPower.
			if(Move.maxSize >0)
			{
			Move.maxSize -=SizeDownPower;
			}
			if(Move.minSize>0)
			{
			Move.minSize-=SizeDownPower;
			}
			fTime =0;
		}
		fTime += Time.deltaTime;
	}
	void PlayerSizeDown(Transform Move)
	{
		if(fTime > 0.1f)
		{
			if(Move.localScale.x >0)
			{
				Move.localScale = new Vector3(Move.localScale.x-0.03f, Move.localScale.y-0.03f, Move.localScale.z-0.03f);
			}
			fTime =0;
		}
		fTime += Time.deltaTime;
	}
}
