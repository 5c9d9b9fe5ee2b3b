/*
 * When the player enters, spawns a fresh MoveLightObject at tempPos2 as a sibling of this trigger.
 * It also parks LightBall at tempPos, kinematic and hidden. LightBallReset shows the ball again.
 */
using UnityEngine;

public class Stage9LightBallReset : MonoBehaviour {

	public GameObject LightBall;
	public GameObject tempPos;

	public GameObject MoveLightObject;
	public GameObject tempPos2;

	public bool isReset = true;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	protected void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Player"))
		{
			// Nothing guards against repeats, so every player entry spawns another copy.
			GameObject moveLight =  Instantiate(MoveLightObject, tempPos2.transform.position, tempPos2.transform.rotation) as GameObject;
			moveLight.transform.parent = this.transform.parent;

			LightBall.transform.position = tempPos.transform.position;
			LightBall.GetComponent<Rigidbody>().isKinematic = true;
			LightBall.SetActive(false);
		}
	}

	public void LightBallReset()
	{
		// Only reactivates; the ball stays kinematic.
		LightBall.SetActive(true);
	}
}
