/*
 * Drives a floor pad that works in one of two roles. With IsStatueSwitch, standing on it sinks the
 * pad, then lights the spotlight and gives the statue mat[0]. Leaving turns the light off and
 * restores mat[1]. Without IsStatueSwitch, the pad registers itself with StatuePuzzleMgr while the
 * player stands on it, and StatuePuzzleMgr compares its _doorSwitch against 1 to 3.
 */
using UnityEngine;
using System.Collections;

public class StatueSwitching : MonoBehaviour {

	public StatuePuzzleMgr statueMgr;

	public GameObject pad;
	public GameObject _spotLight;
	public GameObject statue;
	public Material[] mat;
	
	[HideInInspector]
	public int _doorSwitch = 0;

	public bool IsStatueSwitch = true;
	void Start () {
		if(statue != null && IsStatueSwitch)
		{
			// The statue starts with the same material it returns to on release.
			statue.GetComponent<Renderer>().material = mat[1];
		}
	}

	protected void OnTriggerStay(Collider other)
	{
		if(other.gameObject.CompareTag("Player"))
		{
			// OnTriggerStay fires on every physics step, so a new pad tween starts on each one.
			SwitchPushing();
			
			if(!IsStatueSwitch)
			{
				statueMgr.doorSwitch = this.GetComponent<StatueSwitching>();
				statueMgr.IsAnswer = true;
			}
		}
	}
	
	protected void OnTriggerExit(Collider other)
	{
		if(other.gameObject.CompareTag("Player"))
		{
			SwitchUp();
			
			if(!IsStatueSwitch)
			{
				// Clearing both stops the manager from checking a pad the player has left.
				statueMgr.doorSwitch = null;
				statueMgr.IsAnswer = false;
			}
		}
	}
	
	void SwitchPushing()
	{
		Hashtable args = new Hashtable();
		// Pressed depth is 0.03 below the -27.94 rest height used in SwitchUp.
		args.Add("y", -27.97f);
		args.Add("speed", 0.05f);
		args.Add("easetype", iTween.EaseType.linear);

		if(IsStatueSwitch)
		{
			args.Add("oncompletetarget", this.gameObject);
			// iTween calls SpotLightOn on this object only once the pad reaches the bottom.
			args.Add("oncomplete", "SpotLightOn");
		}
		iTween.MoveTo(pad.gameObject, args);
	}

	void SwitchUp()
	{
		
		Hashtable args = new Hashtable();
		args.Add("y", -27.94f);
		args.Add("speed", 0.05f);
		args.Add("easetype", iTween.EaseType.linear);
		iTween.MoveTo(pad.gameObject, args);

		if(IsStatueSwitch)
		{
			_spotLight.SetActive(false);
			StatueHideStart();
		}
	}
	
	void SpotLightOn()
	{
		_spotLight.SetActive(true);
		StatueBaseStart();
	}

	void StatueHideStart()
	{
		statue.GetComponent<Renderer>().material = mat[1];
	}

	void StatueBaseStart()
	{
		statue.GetComponent<Renderer>().material = mat[0];
	}
}
