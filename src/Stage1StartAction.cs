using UnityEngine;

//스테이지 1 시작 : 점프, 밝기 버튼은 튜토리얼이 켤 때까지 숨김
public class Stage1StartAction : MonoBehaviour {
	public GameObject jumpButton;
	public GameObject brightenButton;

	private bool joyStickCheck = true;	//아직 한 번도 움직이지 않음 (조이스틱 튜토리얼 중)
	private GameObject lamp;

	void Start () {
		jumpButton = GameObject.Find("JumpButton");
		brightenButton = GameObject.Find("BrightenOnButton");
		jumpButton.SetActive(false);
		brightenButton.SetActive(false);
		lamp = GameObject.Find("Lamp");
		lamp.GetComponent<LampMoveManager>().TJump(false);
	}

	void Update () {
		if (joyStickCheck && lamp.GetComponent<Rigidbody>().velocity.x != 0) {
			joyStickCheck = false;
		}
	}

	public bool GetJoyStickCheck() {
		return joyStickCheck;
	}
}
