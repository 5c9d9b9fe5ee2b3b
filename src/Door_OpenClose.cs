/*
 * Moves a door up or down with iTween when one of two DoorSwitch objects asks for it, polling
 * their isSwitchOn values every frame. Writing 2 into a switch marks its request as handled, so
 * each request starts one tween and is not repeated on later frames until that switch's value
 * changes again.
 */
using UnityEngine;
using System.Collections;

public class Door_OpenClose : MonoBehaviour {

	public DoorSwitch _switchOpen;
	public DoorSwitch _switchClose;
    public GameObject door;

	public float _doorOpenPosY;
	public float _doorClosePosY;
	private float _time;

	void Start () {
        // With no door assigned, the object carrying this script is the one moved.
        if (door == null)
        {
            door = gameObject;
        }
	}

	void Update () {
        if (_switchOpen.isSwitchOn == 1)
        {
            DoorOpen();
        }
        else if (_switchClose.isSwitchOn == 0)
        {
            DoorClose();
        }
	}

	void DoorOpen () {
		_switchOpen.isSwitchOn = 2;
        Hashtable hash = new Hashtable();
        hash.Add("y", _doorOpenPosY);                                              
        hash.Add("speed", 0.2f);
        iTween.MoveTo(door.gameObject, hash);
	}
	void DoorClose () {
		_switchClose.isSwitchOn = 2;
        Hashtable hash = new Hashtable();
        hash.Add("y", _doorClosePosY);                                               
        hash.Add("speed", 0.2f);
        iTween.MoveTo(door.gameObject, hash);
	}
}
