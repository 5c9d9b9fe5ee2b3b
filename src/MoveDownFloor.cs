/*
 * Lowers two rows of floor pieces to y 0 at the same time, one coroutine per side, each piece
 * starting 0.3 s after the one before. With four pieces a side, the last starts at 0.9 s.
 */
using UnityEngine;
using System.Collections;

/*
 * 바닥이 내려가는 스크립트
 * */

public class MoveDownFloor : MonoBehaviour
{
	public GameObject[] LeftFloors;
	public GameObject[] RightFloors;

	public void FloorMoveDownStart()
	{
		StartCoroutine (LeftFloorsDown ());
		StartCoroutine (RightFloorsDown ());
	}

	public IEnumerator LeftFloorsDown()
	{
		for (int i = 0; i < LeftFloors.Length; i++) {
		// y값이 내려감 + 
			Hashtable hash = new Hashtable();
			// Only y is targeted, so x and z keep their current values.
			hash.Add("y", 0);
			hash.Add("delay", 0f);
			hash.Add("speed", 3f);
			hash.Add("easetype", iTween.EaseType.easeInCubic);
			iTween.MoveTo(LeftFloors[i], hash);
			yield return new WaitForSeconds (0.3f);
		}
	}

	public IEnumerator RightFloorsDown()
	{
		for (int i = 0; i < RightFloors.Length; i++) {
			// y값이 내려감 + 
			Hashtable hash = new Hashtable();
			hash.Add("y", 0);
			hash.Add("delay", 0f);
			hash.Add("speed", 3f);
			hash.Add("easetype", iTween.EaseType.easeInCubic);
			iTween.MoveTo(RightFloors[i], hash);
			yield return new WaitForSeconds (0.3f);

		}
	}

}
