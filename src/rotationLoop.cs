using UnityEngine;

public class rotationLoop : MonoBehaviour {

    public Vector3 rotVec3;
    public bool randomStart;

    // Use this for initialization
    void Start () {
        // The start angle on each axis is random, from zero to 720 frames' worth of rotation. For
        // example, y = 0.5 gives 0 to 360.
        if (randomStart)
            transform.localEulerAngles = new Vector3(
                Random.Range(0, rotVec3.x * 720),
                Random.Range(0, rotVec3.y * 720),
                Random.Range(0, rotVec3.z * 720));
    }
	
	// Update is called once per frame
	void Update () {
        // The rate is in degrees per frame, not per second.
        transform.localEulerAngles += rotVec3;
    }
}
