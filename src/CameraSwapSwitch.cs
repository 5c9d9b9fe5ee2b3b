/*
 * Plays a cutscene once. When a Player or LightBoom object that matches switchMode touches this
 * trigger or collider, the steps wait _startTime seconds. Then they lock the Lamp's joystick and
 * the jump button, fade out and switch to _targetCamera. After _returnTime they fade again and
 * restore the main camera and the controls. Invoke chains the steps by method name, so renaming
 * any of them silently breaks the sequence.
 */
using UnityEngine;

public class CameraSwapSwitch : MonoBehaviour {

	public GameObject _mainCamera;				//메인 카메라
	public GameObject _targetCamera;			//전환해서 보여줄 카메라
	public float _returnTime = 3.0f;
	public float _startTime;

	//공용-------
	public enum SwitchOnOffMode {NONE, PLAYER, LIGHTBOOM}	//임시로 불러올 녀석들
	public SwitchOnOffMode switchMode;

	/// <summary>
	/// Cleared on the first SwitchStart and never set again, so later touches still schedule
	/// SwitchStart but it does nothing.
	/// </summary>
	private bool isOnSwitching = true;			//켜지고의 불값
	//---------

	private GameObject _fadeInOut;
	private GameObject player;

	private GameObject jumpButton;

	//초기화.
	void Awake() {
		// GameObject.Find only sees active objects, so the main camera must be active when Awake
		// runs.
		_mainCamera = GameObject.Find("Main Camera");
		jumpButton = GameObject.Find("JumpButton");
	}

	//시작
	void Start() {
		// Transform lookups also reach inactive children, so the fade object can start hidden.
		_fadeInOut = GameObject.Find("StoryTellerCanvas").transform.FindChild("_InGamePadeInOut").gameObject;
		player = GameObject.Find("Lamp");
	}

	//플레이어 또는 라이트 볼 닿을 시의 실행
	void OnTriggerEnter(Collider other) {
		if(switchMode == SwitchOnOffMode.NONE) {
			if(other.gameObject.CompareTag("Player")|| other.gameObject.CompareTag("LightBoom")) {
				Invoke("SwitchStart", _startTime);
			}
		}else if(switchMode == SwitchOnOffMode.PLAYER) {
			if(other.gameObject.CompareTag("Player")) {
				Invoke("SwitchStart", _startTime);
			}
		}else if(switchMode == SwitchOnOffMode.LIGHTBOOM) {
			if(other.gameObject.CompareTag("LightBoom")) {
				Invoke("SwitchStart", _startTime);
			}
		}
	}
	//두개가 충돌시에.
	void OnCollisionEnter(Collision other) {
		if(switchMode == SwitchOnOffMode.NONE) {
			if(other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("LightBoom")) {
				Invoke("SwitchStart", _startTime);
			}
		}else if(switchMode == SwitchOnOffMode.PLAYER) {
			if(other.gameObject.CompareTag("Player")) {
				Invoke("SwitchStart", _startTime);
			}
		}else if(switchMode == SwitchOnOffMode.LIGHTBOOM) {
			if(other.gameObject.CompareTag("LightBoom")) {
				Invoke("SwitchStart", _startTime);
			}
		}
	}

	//스위치 실행 함수.
	void SwitchStart() {
		if(isOnSwitching) {
			isOnSwitching = false;
			//스틱.
			player.GetComponent<LampMoveManager>().JoystickIng = false;
			//버튼
			jumpButton.GetComponent<UIButton>().enabled = false;
			FadeInOutStart ();
			// The 1.4 second wait lets the fade cover the screen before the cameras swap, and the
			// return trip reuses the same delay.
			Invoke("CameraSwapStart", 1.4f);
		}
	}

	void FadeInOutStart() {
		_fadeInOut.SetActive(true);
	}

	//카메라 변환 본문.
	void CameraSwapStart() {
		_mainCamera.SetActive(false);
		_targetCamera.SetActive(true);
		_fadeInOut.SetActive(false);
		ReturnStart();
	}

	void ReturnStart () {
		Invoke("FadeInOutStart", _returnTime);
		// Timed from CameraSwapStart. For example, with _returnTime 3 the fade reappears at 3 s
		// and the main camera comes back at 4.4 s.
		Invoke("ReturnCameraSwapStart", _returnTime + 1.4f);
	}

	void ReturnCameraSwapStart () {
			_mainCamera.SetActive(true);
			_targetCamera.SetActive(false);
			//스틱.
			player.GetComponent<LampMoveManager>().JoystickIng = true;
			//버튼
			jumpButton.GetComponent<UIButton>().enabled = true;
			_fadeInOut.SetActive(false);
	}
}
