/*
 * A floor switch that turns on when the Player enters, showing OnOffEffect[0] in place of [1]. It
 * turns off 8 s later unless SwitchOff is called first or SwitchExit is stopped.
 */
using UnityEngine;
using System.Collections;

public class BatBoss_PlayerAttackTrigger : MonoBehaviour
{
	public enum LeftRight
	{
		LEFT,
		RIGHT
	};
	public LeftRight option;


	public GameObject[] OnOffEffect;
	public bool isSwitchOn;

	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag ("Player")) {
			if (!isSwitchOn) {
				isSwitchOn = true;
				SwitchOn ();
				// Started by name so other code can stop it with StopCoroutine and the same
				// string.
				StartCoroutine ("SwitchExit");
			}
		}
	}

	public IEnumerator SwitchExit()
	{
		yield return new WaitForSeconds(8f);
		SwitchOff ();
		Debug.Log ("qwdqwdqwdqdwqwdaaaa");
	}

	public void SwitchOn()
	{
		OnOffEffect [0].SetActive (true);
		OnOffEffect [1].SetActive (false);
	}

	public void SwitchOff()
	{
		OnOffEffect [0].SetActive (false);
		OnOffEffect [1].SetActive (true);
		isSwitchOn = false;
	}
}
