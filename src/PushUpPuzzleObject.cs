/*
 * Steps a push-up puzzle once whenever IsPushUpStart is set. For each of the two blocks, it tweens
 * the block down to pushPos if it is Top, or up to upPos if it is at the bottom. It then turns
 * this object 90 degrees and tells both blocks to flip their recorded state.
 */
using UnityEngine;
using System.Collections;

public class PushUpPuzzleObject : MonoBehaviour {

	[HideInInspector]
	public bool IsPushUpStart = false;
	public float pushPos;
	public float upPos;
	public GameObject[] pushUpObjects = new GameObject[2];

	// Use this for initialization
	void Start () {
		// Overrides any Inspector values; pushPos sits 0.3 below upPos.
		pushPos = -3.908f;
		upPos = -3.608f;
	}
	
	// Update is called once per frame
	void Update () {
		if(IsPushUpStart)
		{
			PushUpStart();
			// Cleared immediately, so each request runs exactly one step.
			IsPushUpStart = false;

			SwitchRotateStart();

			// State flips after PushUpStart has read it; flipping first would send each block back
			// toward where it already is.
			pushUpObjects[0].GetComponent<PushUpObjectState>().SendMessage("StateChange", SendMessageOptions.DontRequireReceiver);
			pushUpObjects[1].GetComponent<PushUpObjectState>().SendMessage("StateChange", SendMessageOptions.DontRequireReceiver);
		}
	}

	void SwitchRotateStart()
	{
		Hashtable args = new Hashtable();
		args.Add("y", 90f);
		args.Add("speed", 100f);
		args.Add("easetype", iTween.EaseType.linear);
		// RotateAdd is relative, so each step turns the switch another 90 degrees.
		iTween.RotateAdd(gameObject, args);
	}

	void PushUpStart()
	{
		for(int i = 0; i < pushUpObjects.Length; i++)
		{
			if(pushUpObjects[i].GetComponent<PushUpObjectState>()._state == PushUpObjectState.State.Top)
			{
				Hashtable args = new Hashtable();
				args.Add("y", pushPos);
				args.Add("speed", 0.3f);
				iTween.MoveTo(pushUpObjects[i].gameObject, args);
			}
			else if(pushUpObjects[i].GetComponent<PushUpObjectState>()._state == PushUpObjectState.State.Btottom)
			{
				Hashtable args = new Hashtable();
				args.Add("y", upPos);
				args.Add("speed", 0.3f);
				iTween.MoveTo(pushUpObjects[i].gameObject, args);
			}
		}
	}
}
