/*
 * Activates every explosionEffect object when a Monster-tagged object collides with this one, and
 * while IsExplosion is set pushes each of them with an explosion force. Update runs the same push
 * as soon as IsExplosion is set and then clears it, so the force is applied once. Start caches
 * tempObject's direct children in tempChild.
 */
using UnityEngine;

public class ExplosionObjects : MonoBehaviour {

	public GameObject[] explosionEffect;
	public GameObject[] tempChild;
	public GameObject tempObject;
	public bool IsExplosion;

	void Start () {
		tempChild = new GameObject[tempObject.transform.childCount];
		TempChild();
	}
	void OnCollisionEnter(Collision other){
if (other.gameObject.CompareTag("Monster")){
			if (explosionEffect != null){
				EffectOn();
			}
			if (IsExplosion)
			{
				ExplosionStart();
				IsExplosion = false;
			}
		}
	}

	void Update() {
		if (IsExplosion)
		{
			ExplosionStart();
			IsExplosion = false;
		}
	}

	void TempChild() {
		for (int i = 0; i < tempObject.transform.childCount; i++){
			tempChild[i] = tempObject.transform.GetChild(i).gameObject;
		}
	}
	
	void EffectOn() {
		for (int i = 0; i < explosionEffect.Length; i++){
			explosionEffect[i].SetActive(true);
		}
	}

	void ExplosionStart() {
		for (int i = 0; i < explosionEffect.Length; i++)
		{
			// Each effect needs a Rigidbody: force 1000, radius 100 and upward modifier 500,
			// centred on that effect's own position.
			explosionEffect[i].GetComponent<Rigidbody>().AddExplosionForce(1000.0f, explosionEffect[i].transform.position, 100, 500.0f);
		}
	}
}
