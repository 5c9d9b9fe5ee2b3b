/*
 * Opens two door halves while a Switch is pressed and closes them four seconds after release.
 * Opening sends each half to index 0 of its Y array at speed 0.2, and closing sends it to index 1
 * at speed 0.6, so both arrays need at least two entries.
 */
using UnityEngine;
using System.Collections;

public class TimeDoor : MonoBehaviour {

	public Switch _switch;
	public GameObject _topDoor;
	public GameObject _bottomDoor;

	public float[] _topMovePosY;
	public float[] _bottomMovePosY;

	float _time = 0;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(_switch.IsPushing)
		{
			// Called every frame while pressed; resetting _time means each press restarts the
			// four-second wait.
			DoorOpen();
			_time = 0;
		}
		else if(!_switch.IsPushing)
		{
			// For example, 240 frames at 1/60 s each reach 4 seconds.
			_time += Time.deltaTime;

			// _time keeps growing, so DoorClose is called again every frame after the threshold.
			if(_time >= 4f)
			DoorClose();
		}
	}

	void DoorOpen()
	{
		Hashtable args = new Hashtable();
		Hashtable args2 = new Hashtable();

		args.Add("y", _topMovePosY[0]);
		args.Add("speed", 0.2f);
		args.Add("easetype", iTween.EaseType.linear);
		
		iTween.MoveTo(_topDoor.gameObject, args);

		args2.Add("y", _bottomMovePosY[0]);
		args2.Add("speed", 0.2f);
		args2.Add("easetype", iTween.EaseType.linear);
		
		iTween.MoveTo(_bottomDoor.gameObject, args2);
	}

	void DoorClose()
	{
		Hashtable args = new Hashtable();
		Hashtable args2 = new Hashtable();

		args.Add("y", _topMovePosY[1]);
		args.Add("speed", 0.6f);
		args.Add("easetype", iTween.EaseType.linear);
		
		iTween.MoveTo(_topDoor.gameObject, args);

		args2.Add("y", _bottomMovePosY[1]);
		args2.Add("speed", 0.6f);
		args2.Add("easetype", iTween.EaseType.linear);
		
		iTween.MoveTo(_bottomDoor.gameObject, args2);
	}
}
