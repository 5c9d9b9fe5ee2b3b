using UnityEngine;

public class DestoryObjects : MonoBehaviour {
	//그냥 캐릭터 충돌시 오브젝트 소멸.
	public string tagName;
	public float time = 1; 

	void OnCollisionEnter(Collision other) {
		//충돌할 태그.
		if (other.gameObject.CompareTag(tagName)) {

			// Removal waits time seconds; the trigger path below follows the same rule.
			Destroy(other.gameObject, time);
		}
	}
	void OnTriggerEnter(Collider other) {
		//충돌할 태그.
		if (other.gameObject.CompareTag(tagName)) {

			Destroy(other.gameObject, time);
		}
	}
}
