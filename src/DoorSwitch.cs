using UnityEngine;

public class DoorSwitch : MonoBehaviour {
	//본인 문이 그 문이다.
	public enum OpenCloseMode {OPEN, CLOSE}	//열고닫는 세팅은...
	public OpenCloseMode Mode;	//제가 여는 문인가요 아니면 닫는 문인가요?
	//0은 열림 1은 닫힘
	[HideInInspector]
	public int isSwitchOn = 2;	//처음에 항상 2의 값을 유지. 값이 변경될경우 소스.
	//플레이어 당다을시에 활성화 될 불값.
	private bool isOneSwitch = true;
	// Use this for initialization
	void Start () {
	
	}
	//닿으면 0은 열림. 1은 닫힘.
	void OnTriggerEnter(Collider other) {

		// Only the first Player contact counts; isSwitchOn stays 2 until then and never changes
		// here afterwards.
		if (isOneSwitch) {
			if (other.gameObject.CompareTag("Player")) {
				if (Mode == OpenCloseMode.OPEN) {
					isSwitchOn = 1;
					isOneSwitch = false;
				}else if (Mode == OpenCloseMode.CLOSE) {
					isSwitchOn = 0;
					isOneSwitch = false;
				}
			}
		}
		
		
	}
}
