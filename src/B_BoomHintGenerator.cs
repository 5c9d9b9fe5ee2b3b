/*
 * Makes a timed explosion at each direct child of this object. A hint effect appears at once, then
 * BoomCreate adds the blast after 0.5 s and the dead zone after 1 s, and destroys both at 1.5 s.
 */
using UnityEngine;
using System.Collections;

public class B_BoomHintGenerator : MonoBehaviour {
	public GameObject boomHintEffect;
	public GameObject boomEffect;
	public GameObject boomDeadZone;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}


	public IEnumerator BoomHintCreate()
	{
		for(int i = 0;i<gameObject.transform.childCount;i++)
		{
			GameObject tempEff = Instantiate(boomHintEffect, gameObject.transform.GetChild(i).position, Quaternion.identity) as GameObject;
			tempEff.transform.parent = gameObject.transform.GetChild(i);
			// Each child gets its own BoomCreate coroutine, so all children go off together, and
			// the hint effect stays parented to its child.
			StartCoroutine(BoomCreate(gameObject.transform.GetChild(i)));
		}

		yield return null;
	}

	public IEnumerator BoomCreate(Transform boomPos)
	{
		yield return new WaitForSeconds (0.5f);
		GameObject tempBoom = Instantiate(boomEffect, boomPos.position, Quaternion.identity) as GameObject;
		tempBoom.transform.parent = boomPos;
		yield return new WaitForSeconds (0.5f);
		GameObject tempBoomDead = Instantiate(boomDeadZone, boomPos.position, Quaternion.identity) as GameObject;
		tempBoomDead.transform.parent = boomPos;
		yield return new WaitForSeconds (0.5f);
		Destroy (tempBoom.gameObject);
		Destroy (tempBoomDead.gameObject);
		yield return null;
	}
}
