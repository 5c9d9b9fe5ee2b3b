using UnityEngine;

public class PipeDoor : MonoBehaviour {

	public Switch _switch;
	public GameObject _door;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(_switch.IsPushing)
		{
			DoorOpen();
		}
		else if(!_switch.IsPushing)
		{
			DoorClose();
		}
	}

	void DoorOpen()
	{
		_door.SetActive(false);
	}

	void DoorClose()
	{
		_door.SetActive(true);
	}
}
