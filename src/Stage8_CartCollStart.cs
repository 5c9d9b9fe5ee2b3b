using UnityEngine;

public class Stage8_CartCollStart : MonoBehaviour {
	GameObject cart;
	bool isOneColl = true;
	// Use this for initialization
	void Start () {
		cart = transform.parent.gameObject;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnCollisionEnter(Collision other)
	{
		if(other.gameObject.CompareTag("Player") && isOneColl)
		{
			cart.GetComponent<Stage8_MovingCart>().SendMessage("AttachPlayer", SendMessageOptions.DontRequireReceiver);
			isOneColl = false;
		}
	}
}
