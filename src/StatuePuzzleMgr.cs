/*
 * Opens one of three doors when the door pad registered by StatueSwitching carries a matching
 * _doorSwitch value and its pair of switch objects is active. Pad 1 needs switches 0 and 3, pad 2
 * needs 2 and 4, and pad 3 needs 1 and 5. Doors slide to y = -25.962.
 */
using UnityEngine;
using System.Collections;

public class StatuePuzzleMgr : MonoBehaviour {

	public GameObject[] _switchs;
	public GameObject[] _door;
	public bool IsAnswer = false;
	public StatueSwitching doorSwitch;

	int _doorCount;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(IsAnswer)
		{
			// StatueSwitching sets IsAnswer on every physics step while the player stands on a
			// pad, so this check repeats even after it is cleared below.
			if(_switchs[0].activeSelf && _switchs[3].activeSelf && doorSwitch._doorSwitch == 1)
			{
				_doorCount = 1;
				DoorOpen();
				IsAnswer = false;
			}
			else if(_switchs[2].activeSelf && _switchs[4].activeSelf && doorSwitch._doorSwitch == 2)
			{
				_doorCount = 2;
				DoorOpen();
				IsAnswer = false;
			}
			else if(_switchs[1].activeSelf && _switchs[5].activeSelf && doorSwitch._doorSwitch == 3)
			{
				_doorCount = 3;
				DoorOpen();
				IsAnswer = false;
			}
		}
	}

	/// <summary>
	/// _doorCount selects the door: 1 picks _door[0], 2 picks _door[1] and 3 picks _door[2].
	/// </summary>
	void DoorOpen()
	{
		Hashtable args = new Hashtable();
		args.Add("y", -25.962f);
		args.Add("speed", 0.1f);
		args.Add("easetype", iTween.EaseType.linear);
		
		if(_doorCount == 1)
			iTween.MoveTo(_door[0].gameObject, args);
		else if(_doorCount == 2)
			iTween.MoveTo(_door[1].gameObject, args);
		else if(_doorCount == 3)
			iTween.MoveTo(_door[2].gameObject, args);
	}
}
