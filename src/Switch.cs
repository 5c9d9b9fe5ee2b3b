/*
 * Implements a pressure pad pushed by Player- or GROUND-tagged objects. While something stays in
 * the trigger, the pad tweens to _pushPos, and when it arrives, IsPush sets IsPushing and, with
 * isDoor, slides door to OpenPos. On exit, the pad returns to _basePos, the door closes, and
 * IsPushing clears at once. Other scripts poll IsPushing, so it turns true only after the pad
 * bottoms out and false as soon as the presser leaves.
 */
using UnityEngine;
using System.Collections;

public class Switch : MonoBehaviour {

	public GameObject pad;
	public float _pushPos;
	public float _basePos;

	[HideInInspector]
	public bool IsPushing = false;
	public bool isDoor;
	public GameObject door;
	
	public float OpenPos;
	public float OpenSpeed;
	public float ClosePos;
	public float CloseSpeed;

	protected void OnTriggerStay(Collider other)
	{
		if(other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("GROUND") )
		{
			SwitchPushing();
		}
	}

	protected void OnTriggerExit(Collider other)
	{
		if(other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("GROUND") )
		{
			SwitchUp();
			// Cleared on exit even though the pad is still rising.
			IsPushing = false;
		}
	}

	void SwitchPushing()
	{
		Hashtable args = new Hashtable();
		args.Add("y", _pushPos);
		args.Add("speed", 0.05f);
		args.Add("easetype", iTween.EaseType.linear);
		// IsPush runs on this object when the pad tween completes.
		args.Add("oncomplete", "IsPush");
		args.Add("oncompletetarget", this.gameObject);
		iTween.MoveTo(pad.gameObject, args);
	}

	void SwitchUp()
	{
		
		Hashtable args = new Hashtable();
		args.Add("y", _basePos);
		args.Add("speed", 0.05f);
		args.Add("easetype", iTween.EaseType.linear);
		iTween.MoveTo(pad.gameObject, args);

		if(isDoor)
		{
			DoorClose();
		}
	}

	void IsPush()
	{
		IsPushing = true;
		if(isDoor)
		{
			DoorOpen();
		}
	}
	
	void DoorOpen()
	{
		Hashtable args = new Hashtable();
		args.Add("y", OpenPos);
		args.Add("speed", OpenSpeed);
		args.Add("easetype", iTween.EaseType.linear);
		iTween.MoveTo(door.gameObject, args);
	}
	
	void DoorClose()
	{
		Hashtable args = new Hashtable();
		args.Add("y", ClosePos);
		args.Add("speed", CloseSpeed);
		args.Add("easetype", iTween.EaseType.linear);
		iTween.MoveTo(door.gameObject, args);
	}
}
