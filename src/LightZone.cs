/*
 * Makes a light trap. If the player stands in the zone for about 3 s, the zone activates; after
 * that, a boss entering it is sent hitedLight and the zone is destroyed. A zone that never
 * activates is destroyed 10 s after spawning, and an activated one 5 s after activating.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LightZone : MonoBehaviour {

	Coroutine activate;
	/// <summary>
	/// Remaining lifetime, which Update counts down every frame even while the player is inside.
	/// Example: entering at 4 s and leaving at 6 s reschedules destruction 4 s later, at 10 s.
	/// </summary>
	float timer = 10;

	Vector3 startScale;
	bool compliteActivate;
	GameObject effDuration,effReady,effActivate;
	Collider collider;

	void Start () {
		activate = null;
        timer = 10;
        startScale = transform.localScale;
        Invoke ("DestroyZone",timer);
        compliteActivate = false;
		collider = GetComponent<Collider> ();

		Transform child0 = transform.GetChild (0);
		effDuration = child0.GetChild (0).gameObject;
		effReady = child0.GetChild (2).gameObject;
		effActivate = child0.GetChild (3).gameObject;
	}

	void Update(){
		timer = Mathf.Clamp (timer-=Time.deltaTime, 0, 10);

	}

	void DestroyZone(){
		Destroy (gameObject);
	}
	void OnTriggerEnter(Collider coll){
		if (coll.CompareTag ("Player")) {
			if(activate==null && compliteActivate ==false){
				activate = StartCoroutine (activateZone ());
				CancelInvoke ("DestroyZone");	
			}

		}
		if (coll.CompareTag ("boss")) {
			if(compliteActivate==true){
				coll.SendMessage ("hitedLight", SendMessageOptions.DontRequireReceiver);
				DestroyZone ();
			}

		}
	}

	void OnTriggerExit(Collider coll){
		if (coll.CompareTag ("Player")) {
			if(activate!=null && compliteActivate==false){
				StopCoroutine (activate);
				transform.localScale = startScale;
				Invoke ("DestroyZone",timer);
				activate = null;
				resetEffect ();
			}

		}

	}

	IEnumerator activateZone(){
		float timer = 0.0f;
		while(true){
			effReady.SetActive (true);
			if(timer>=3.0f){
				break;
			}
			yield return new WaitForSeconds (0.05f);
			timer += 0.05f;

		}
		CancelInvoke ("DestroyZone");
		effReady.SetActive (false);
		effActivate.SetActive (true);
		effDuration.SetActive (true);
		compliteActivate = true;
		// Re-enabling the collider makes the physics engine report colliders that are already
		// inside, so a boss standing in the zone now triggers the hit.
		collider.enabled = false;
		collider.enabled = true;
		Destroy (gameObject, 5.0f);
	}

	void resetEffect(){
		effReady.SetActive (false);
		effDuration.SetActive (false);
	}

}
