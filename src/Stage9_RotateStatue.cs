/*
 * Turns the object 120 degrees about y each time IsRotateStart is set, and changes its shader and
 * light objects on each counted turn, up to three. Update consumes the flag. RotateEnd, called by
 * iTween when a turn finishes, allows the next count. The coroutine advances the visuals, and
 * after the third turn it hides the blackhole.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Stage9_RotateStatue : MonoBehaviour {
	
	public bool				IsRotateStart;
	public GameObject[]		halogenLight;
	private bool			IsRotateEnd = true;
	private int				rotateCount;
	public GameObject		blackhole;
	public GameObject[]		StatueShader;//셰이더 이펙트

	public AudioClip		RotateSound;


	// Update is called once per frame
	void Update () {
		if (rotateCount <= 3 && IsRotateStart == true) {
			IsRotateStart= false;
			iTween.RotateAdd (gameObject, iTween.Hash ("y", 120f, "speed", 60f, "easetype", iTween.EaseType.linear, "oncomplete", "RotateEnd",
													   "oncompletetarget", gameObject));
			// A turn started before the previous one finishes still rotates, but it is not counted
			// and plays no sound.
			if(IsRotateEnd == true && rotateCount < 3) {
				NewSoundMgr.instance.PlayBossSound(RotateSound);
				rotateCount++;
				StartCoroutine(RotateCountStart ());
				IsRotateEnd = false;
			}
		}
	}

	void RotateEnd() {
		IsRotateEnd = true;
	}


	IEnumerator RotateCountStart () {	
		if (rotateCount == 1) {
			StatueShader [0].SetActive (false);
			StatueShader [1].SetActive (true);
			halogenLight [0].SetActive (true);
			yield return new WaitForSeconds (2.5f);
		}

		if (rotateCount == 2) {
			StatueShader [1].SetActive (false);
			StatueShader [2].SetActive (true);
			halogenLight [1].SetActive (true);
			yield return new WaitForSeconds (2.5f);
		}

		// Raising rotateCount to 4 happens before the first yield, in the same frame. This makes
		// Update's rotateCount <= 3 test fail, so no further turns start.
		if (rotateCount == 3) {
			rotateCount++;
			StatueShader [2].SetActive (false);
			halogenLight [2].SetActive (true);
			yield return new WaitForSeconds (2.5f);

			yield return new WaitForSeconds (0.1f);
			blackhole.SetActive (false);
		}
	}
}
