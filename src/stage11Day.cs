/*
 * Plays a one-time stage event when the player enters this trigger, gated by the OpenCheck2 flag
 * on GameManager's TextOpenCheck. After a 3-second delay, Update waits for the story teller to
 * close, then End plays the effects and calls the end-scene and switch scripts, and later timed
 * calls hide the point and effects.
 */
using UnityEngine;

public class stage11Day : MonoBehaviour {

	public GameObject[] Effect;
	public GameObject Point;
	public GameObject Test11;

	public DesireSwitch EndScene;
	private int NowCount;
	private bool Event;

	// Use this for initialization 
	void Start () {
		Event = false;
		NowCount = 0;
		// With the flag off, the event and its sibling switches are disabled from the start.
		if (GameObject.Find ("GameManager").GetComponent<TextOpenCheck> ().OpenCheck2 == false) {
			Test11.GetComponent<BoxCollider> ().enabled = false;
			Point.gameObject.SetActive (false);
			Effect [0].SetActive (false);
			Effect [1].SetActive (false);
			transform.parent.FindChild ("Switch1").gameObject.SetActive (false);
			transform.parent.FindChild ("Switch").gameObject.SetActive (false);
		}
	}



	void OnTriggerEnter(Collider other){
		if (other.gameObject.CompareTag ("Player")) {
			GameObject.Find ("GameManager").GetComponent<TextOpenCheck> ().NowCount += 1;
			if (GameObject.Find ("GameManager").GetComponent<TextOpenCheck> ().OpenCheck2 == true) {
				Test11.GetComponent<BoxCollider> ().enabled = false;
				NowCount = 1;
				Invoke ("SettingEvent", 3.0f);
			}
		}
	}



	void SettingEvent(){
		Event = true;
	}

	// Update is called once per frame
	void Update () {
		if (Event && (StoryTeller.Instanace.IsOpenedStoryTeller () == false)) {
			if (NowCount == 1) {
				Debug.Log ("EWQEWQEWQ");
				End ();
			}
			Event = false;
		}
		



	}




	void test1(){
		

	}
	void Setting(){
		Effect [0].SetActive (false);
	}


	void End(){
		EndScene.EndScene ();
		Test11.GetComponent<SwitchScript> ().Test1 ();
		// Moving NowCount off 1 stops Update from running End a second time.
		NowCount = 2;
		Invoke ("Setting", 0.8f);
		Effect [1].SetActive (true);
		Invoke ("End1", 2.5f);
	}

	void End1(){
		Point.gameObject.SetActive (false);
		Effect [0].SetActive (false);
		Effect [1].SetActive (false);

	}




}
