/*
 * Each frame, lights SignLight when global gravity points the way the mode names: down (negative
 * y) for GRAVITY, up for REVERSE_GRAVITY. A y of exactly zero leaves the light as it was.
 */
using UnityEngine;

public class GravitySignObject : MonoBehaviour {
	public enum GravityMode { GRAVITY, REVERSE_GRAVITY };
	public GravityMode mode;
	public GameObject SignLight;

	void Start () {
	
	}

	void Update () {
		GravityModeStart();
	}

	void GravityModeStart (){
		if(mode == GravityMode.GRAVITY){
			if(Physics.gravity.y < 0){
				SignLight.SetActive(true);
			}else if(Physics.gravity.y > 0){
				SignLight.SetActive(false);
			}
		}else if(mode == GravityMode.REVERSE_GRAVITY){
			if(Physics.gravity.y < 0){
				SignLight.SetActive(false);
			}else if(Physics.gravity.y > 0){
				SignLight.SetActive(true);
			}
		}
	}
}
