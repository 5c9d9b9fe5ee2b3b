using UnityEngine;

public class Stage4_2DeadZone : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Only colliders tagged Player reach the entry and exit branches.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		if(other.CompareTag("Player"))
		{

		}
	}

		void OnTriggerExit(Collider other)
		{
		if(other.CompareTag("Player"))
		{
			
		}
	}
	}
