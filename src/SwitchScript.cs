using UnityEngine;

//스위치 : Test1 이 켜질 오브젝트를 켜고 꺼질 오브젝트를 끔
public class SwitchScript : MonoBehaviour {
	public GameObject[] OnObject;
	public GameObject[] OffObject;

	public void Test1() {
		for (int i = 0; i < OnObject.Length; i++) {
			OnObject[i].SetActive(true);
		}
		for (int i = 0; i < OffObject.Length; i++) {
			OffObject[i].SetActive(false);
		}
	}
}
