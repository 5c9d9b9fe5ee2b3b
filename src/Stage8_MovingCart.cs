/*
 * Carries the player on a cart through a timed sequence. AttachPlayer parents the Lamp to the
 * cart. Half a second later, the cart slides to z = -21 with a sound. 2.8 seconds after that, a
 * fade overlay appears, and 1.2 seconds later the cart jumps to cartNextPos and hands off to
 * PathMove there.
 */
using UnityEngine;
using System.Collections;

public class Stage8_MovingCart : MonoBehaviour {
	GameObject player;

	GameObject _fadeInOut;
	public GameObject cartNextPos;
	public AudioClip CartSound;
	public bool isStart = false;

	// Use this for initialization
	void Start () {
		player = GameObject.Find("Lamp");
		_fadeInOut = GameObject.Find("StoryTellerCanvas").transform.FindChild("_InGamePadeInOut").gameObject;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void AttachPlayer()
	{
		// Parenting makes the player ride the tween and the later teleport with the cart.
		player.transform.parent = this.transform;
		player.GetComponent<LampMoveManager>().SetJump(true);
		// Each step is scheduled by Invoke name string, chaining 0.5 + 2.8 + 1.2 seconds.
		Invoke("CartMoveStart", 0.5f);
	}

	void CartMoveStart()
	{
		NewSoundMgr.instance.PlayBossSound (CartSound);
		Hashtable args = new Hashtable();
		args.Add("z", -21f);
		args.Add("speed", 1.5f);
		args.Add("easetype", iTween.EaseType.linear);
		iTween.MoveTo(this.gameObject, args);
		
		Invoke("FadeInOutStart", 2.8f);
	}

	void FadeInOutStart()
	{
		_fadeInOut.SetActive(true);
		
		Invoke("PositionMove", 1.2f);
	}
	
	void PositionMove()
	{
		// The jump happens while the overlay is up, hiding the cut.
		this.transform.position = cartNextPos.transform.position;
		cartNextPos.GetComponent<PathMove>().StartMove();
		_fadeInOut.SetActive(false);
	}
}
