using UnityEngine;

public class DestroyCheckObject : MonoBehaviour {

	// Use this for initialization
	void Start () {
        DestroyObject(gameObject,3);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
