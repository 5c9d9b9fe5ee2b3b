using UnityEngine;

//빛을 받는 동안만 떨어지는 오브젝트가 닿는 바닥 (1 : 빛을 받음, 0 : 아님)
public class ScreenLightObject : MonoBehaviour {
	private int check = 0;

	public int GetCheck() {
		return check;
	}

	void OnTriggerEnter(Collider other) {
		if (other.gameObject.CompareTag("LightObject")) {
			check = 1;
		}
	}

	void OnTriggerExit(Collider other) {
		if (other.gameObject.CompareTag("LightObject")) {
			check = 0;
		}
	}
}
