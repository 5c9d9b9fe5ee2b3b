/*
 * On the first Player contact, zeroes the Lamp's Rigidbody velocity and spawns LampInIceEff at the
 * Lamp; check makes later contacts do nothing.
 */
using UnityEngine;

public class IcePlaneBoomObject : MonoBehaviour {

	GameObject Lamp;
	public GameObject LampInIceEff;
	bool check;
	// Use this for initialization
	void Start () {
		Lamp = GameObject.Find("Lamp");
		check = false;
	}

	void OnTriggerEnter(Collider other)
	{
		if(check)
		{
			return;
		}
		if(other.tag == "Player")
		{
			Lamp.GetComponent<Rigidbody>().velocity = Vector3.zero;
			Instantiate(LampInIceEff, Lamp.transform.position, Quaternion.identity);
			check= true;
		}
	}
}
