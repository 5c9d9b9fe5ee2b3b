/*
 * When the player enters while lightBallSwitch.isReset is true, clears it, resets the light balls
 * five seconds later and sets it again, so resets never overlap.
 */
using UnityEngine;

public class LightBallReset : MonoBehaviour {

	public Stage9LightBallReset lightBallSwitch;

	void Start () {
	
	}

	void Update () {
	
	}

    void OnTriggerEnter(Collider other) {
		if(other.gameObject.CompareTag("Player") && lightBallSwitch.isReset == true){
		lightBallSwitch.isReset = false;
		Invoke("LightBallResetStart", 5.0f);
		}
    }

	void LightBallResetStart() {
		lightBallSwitch.LightBallReset();
		lightBallSwitch.isReset = true;
	}
}
