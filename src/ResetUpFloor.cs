/*
 * When upFloor1 or upFloor2 enters this trigger, moves it 5 × 3.636 = 18.18 units right so it is
 * reused ahead.
 */
using UnityEngine;

public class ResetUpFloor : MonoBehaviour {

    float distanceBetweenFloor = 3.636f;


	// Use this for initialization
	void Start () {
	
	}

    void OnTriggerEnter(Collider coll)
    {
        if (coll.name == "upFloor1" || coll.name == "upFloor2")
        {
            coll.transform.localPosition += Vector3.right * distanceBetweenFloor * 5;
        }
    }
}
