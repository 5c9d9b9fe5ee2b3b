/*
 * Adds up time spent touching Wall-tagged colliders and logs once at 5 seconds. Any other contact
 * resets the count and locks it until that contact ends.
 */
using UnityEngine;

public class Test : MonoBehaviour {

	private float	_nowTime;
	private bool	_IsTest;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnCollisionStay(Collision other) {
		if(_IsTest)
			return;
		if(other.gameObject.CompareTag("Wall")) {
			_nowTime += Time.deltaTime;
			if(_nowTime >= 5f) {
				TestA();
				_IsTest = true;
			}
		}
		else {
			_nowTime = 0f;
			_IsTest = true;

		}

	}

	void OnCollisionExit(Collision other) {
		// Leaving a Wall does not reset the timer, so 3 s on one Wall contact and 2 s on a later
		// one still reach 5 s.
		if(!other.gameObject.CompareTag("Wall")) {
			_IsTest = false;
			_nowTime = 0f;
		}
	}

	void TestA() {
		Debug.Log("죽음");
	}

	void OnTriggerEnter(Collider other) {
		if(other.CompareTag("Player")) {
			Debug.Log("dqwdqwqqqqqqqqqqqqqqqqqqqqqqq");
		}
	}
}
