/*
 * Slows the Lamp while the Player is inside the plane. Entering sets LampInfo.speed to SpeedSpeed
 * and leaving restores the speed read at Start. After DestryTime seconds the speed is restored and
 * the plane is destroyed.
 */
using UnityEngine;

public class IcePlaneObject : MonoBehaviour {
	LampInfo lampInfo;
	private float originSpeed;
	public float DestryTime = 4;
	public float SpeedSpeed = 0.03f;
	bool check;
	// Use this for initialization
	void Start () {
		lampInfo = GameObject.Find("Lamp").GetComponent<LampInfo>();
		// The speed is captured once here, so every restore returns to the value from this moment.
		originSpeed = lampInfo.speed;
		Invoke("CheckDe", DestryTime);
		check = false;
	}
	void CheckDe()
	{
		lampInfo.speed = originSpeed;
		DestroyObject(gameObject);
	}
	void OnTriggerEnter(Collider coll)
	{	
		if(check)
		{
			return;
		}
		if(coll.CompareTag("Player"))
		{
			lampInfo.speed = SpeedSpeed;
			check = true;
		}
	}
	void OnTriggerExit(Collider coll)
	{
		// check pairs each exit with an earlier enter, so an exit alone restores nothing.
		if(!check)
		{
			return;
		}
		if(coll.CompareTag("Player"))
		{
			lampInfo.speed =originSpeed;
			check =false;
		}
	}
}
