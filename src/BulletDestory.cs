using UnityEngine;

public class BulletDestory : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Any trigger contact destroys the bullet, whatever the other collider is.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		Debug.Log("TestC");
		Destroy(gameObject);
	}
}
