using UnityEngine;

//매칭 퍼즐의 색 블록 : 빛을 받으면 켜지고 퍼즐(부모)에 알려줌
public class MatchingColor : MonoBehaviour {
	public COLORLIST colortype;	//블록 색
	private int number;		//퍼즐 안의 번호
	private bool check;		//켜져 있는지
	private MatchingPuzzle puzzle;

	void Start () {
		puzzle = GetComponentInParent<MatchingPuzzle>();
	}

	public void SettingNumber(int _number) {
		number = _number;
	}

	public void SetCheck(bool _check) {
		check = _check;
	}

	void OnTriggerEnter(Collider other) {
		if (check || !other.gameObject.CompareTag("LightBoom")) {
			return;
		}
		check = true;
		transform.GetChild(0).gameObject.SetActive(true);
		puzzle.NowCountCheck(puzzle.count, number);
	}
}
