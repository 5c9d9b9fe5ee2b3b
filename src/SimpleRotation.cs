using UnityEngine;

public class SimpleRotation : MonoBehaviour {
    public Transform obj;
    public float Speed = 2.0f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () {
        obj.Rotate(new Vector3(0, Speed, 0));
	}

}
