using UnityEngine;

//스테이지 11 엔딩 : 끝날 때 보여줄 오브젝트를 켬
public class DesireSwitch : MonoBehaviour {
	public GameObject[] EndObject;

	public void EndScene() {
		for (int i = 0; i < EndObject.Length; i++) {
			EndObject[i].SetActive(true);
		}
	}
}
