/*
 * Remembers the object's starting world position and puts it back there when a Monster-tagged
 * object touches it. A trigger touch resets it at once; a solid collision resets it 0.3 seconds
 * later.
 */
using UnityEngine;

public class ObjectReset : MonoBehaviour {

	Vector3 tempPos;
	// Use this for initialization
	void Start () {
		tempPos = GetComponent<Transform>().position;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	protected void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Monster"))
		{
			ResetStart();
		}
	}

	protected void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.CompareTag("Monster"))
		{
			// Invoke finds the method by its name string, so renaming ResetStart breaks this call
			// silently.
			Invoke("ResetStart", 0.3f);
		}
	}
	

	

	void ResetStart()
	{
		GetComponent<Transform>().position = tempPos;
	}
}
