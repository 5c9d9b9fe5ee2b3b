/*
 * One-shot start trigger. The first player contact, by collision or trigger, takes control from
 * the lamp, shakes the camera and tweens MoveObject to MoveVector. When the tween ends it restores
 * control, starts the bat and every listed map scroll, and destroys itself one second later.
 */
using UnityEngine;
using System.Collections;

public class StartBat : MonoBehaviour
{
	public GameObject MoveObject;
	public Vector3 MoveVector;
	public float MoveTime;

	GameObject Lamp;
	public MapScroll[] Map;
	public BatBoss Bat;

	public Animator batAnimation;

	/// <summary>
	/// Cleared after the first contact, so later hits are ignored.
	/// </summary>
	bool Check = true;

    // Use this for initialization
    void Start()
    {
		Lamp = GameObject.Find ("Lamp");
    }
	void OnCollisionEnter(Collision other)
	{
		if (!Check)
			return;
		if(other.collider.tag=="Player")
		{
			
		Move ();
			Check = false;
		}
	}
	void OnTriggerEnter(Collider other)
	{
		if (!Check)
			return;
		if(other.tag=="Player")
		{
			Move ();
			Check = false;
		}
	}

	void Move()
    {
		Lamp.GetComponent<LampInfo> ().setControl (false);
		Lamp.GetComponent<Rigidbody> ().velocity = new Vector3 (0, 0, 0);

		CameraController.SetShake(MoveTime, 0.1f);

		Hashtable hash = new Hashtable();
		hash.Add("position",MoveVector);
		hash.Add("islocal",true);
		hash.Add("easetype", iTween.EaseType.linear);
		hash.Add("time", MoveTime);
		hash.Add("oncompletetarget", gameObject);
		hash.Add("oncomplete", "MoveEnd");

		iTween.MoveTo (MoveObject, hash);
		
	}

	void MoveEnd()
	{
		Lamp.GetComponent<LampInfo> ().setControl (true);
		Destroy (gameObject, 1);

		Bat.Go ();
		for(int i=0;i<Map.Length;i++)
		{
			Map[i].Go();
		}
			
	}
}
