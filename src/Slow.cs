/*
 * When added to an object with LampInfo, stops its rigidbody and cuts its speed by slowRate (0.3
 * turns 10 into 7). The original speed is restored on destroy.
 */
using UnityEngine;

public class Slow : MonoBehaviour {

    LampInfo lampInfo;
    float originSpeed;

    public float slowRate;

	// Use this for initialization
	void Start () 
    {
        lampInfo = gameObject.GetComponent<LampInfo>();

        if (lampInfo)
        {
            lampInfo.GetComponent<Rigidbody>().velocity = Vector3.zero;
            originSpeed = lampInfo.speed;
            lampInfo.speed = originSpeed*(1-slowRate);
        }
	}

    void OnDestroy()
    {
        if (lampInfo)
        {
            lampInfo.speed = originSpeed;
        }
    }
}
