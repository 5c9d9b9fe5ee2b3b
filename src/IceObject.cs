/*
 * Freezes the Lamp on spawn by disabling its control and setting its jump state, then after
 * IceTime seconds restores both and destroys itself.
 */
using UnityEngine;

public class IceObject : MonoBehaviour {
	LampInfo Lamp;
	public float IceTime = 1.5f;
	void Start () {
		Lamp = GameObject.Find("Lamp").GetComponent<LampInfo>();
		Lamp.setControl(false);
		Lamp.setJumpState(true);
		Invoke("ReSetting", IceTime);
	}
	void ReSetting()
	{
		DestroyObject(gameObject);
		Lamp.setControl(true);
		Lamp.setJumpState(false);
	}
}
