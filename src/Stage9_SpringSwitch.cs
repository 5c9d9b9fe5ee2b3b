/*
 * When IsMoveingStart is set, adds a 90 degree y turn to this object and lowers TargetObject to y
 * -1.4 over 2 seconds. iTween then calls back here to raise it to y 0.5 after a 0.5 second delay.
 */
using UnityEngine;

public class Stage9_SpringSwitch : MonoBehaviour {

	public bool 		IsMoveingStart;
	public GameObject	TargetObject;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (IsMoveingStart) {
			IsMoveingStart = false;
			iTween.RotateAdd (gameObject, iTween.Hash ("y", 90f, "speed", 100f, "easetype", iTween.EaseType.linear));

			TargetObjectMovingDown ();
		}
	}


	void TargetObjectMovingDown () {
		iTween.MoveTo (TargetObject, iTween.Hash ("y", -1.4f, "time", 2f, "oncomplete", "TargetObjectMovingUp", "oncompletetarget", gameObject));

	}
	void TargetObjectMovingUp () {
		iTween.MoveTo (TargetObject, iTween.Hash ("y", 0.5f, "speed", 0.2f, "delay", 0.5f));
	}
}
