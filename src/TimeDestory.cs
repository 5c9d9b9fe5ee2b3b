using UnityEngine;

public class TimeDestory : MonoBehaviour {

	public float time = 30f;
	// Use this for initialization
	void Start () {
	
	}

	// Update is called once per frame
	void Update () {

	}

	protected void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.name == "RailCollider")
		{
			Invoke("DestoryObject", time);
		}
	}

	void DestoryObject()
	{
		this.GetComponent<SphereCollider>().isTrigger = true;
		Destroy(this.gameObject, 3f);
	}
}
