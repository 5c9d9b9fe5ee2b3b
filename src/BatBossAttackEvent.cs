/*
 * When this object touches a GROUND-tagged collider, it waits 0.1 s and shakes the camera. It then
 * spawns EndEffect as its own child and destroys itself after 1 s, which also removes the effect.
 */
using UnityEngine;
using System.Collections;

public class BatBossAttackEvent : MonoBehaviour
{
	public GameObject EndEffect;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	// 트리거 --------------------------------------------------------//
	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("GROUND"))
		{
			StartCoroutine (EndEffectCreate());
		}
	}

	IEnumerator EndEffectCreate()
	{
		yield return new WaitForSeconds (0.1f);
		CameraController.SetShake (0.3f, 0.03f);
		GameObject TempEffect = Instantiate(EndEffect, transform.position, transform.rotation) as GameObject;
		TempEffect.transform.parent = this.transform;
		Destroy (gameObject, 1f);
		yield return 0;
	}
}
