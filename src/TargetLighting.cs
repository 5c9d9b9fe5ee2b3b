using UnityEngine;

public class TargetLighting : MonoBehaviour {

	public GameObject Target;

	// Use this for initialization
	void Start () {
		// A lamp found by name overrides the inspector Target; otherwise the assigned one is kept.
		if(GameObject.Find("Lamp")){
		Target = GameObject.Find("Lamp");
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Keeps its own z so it follows the lamp in x and y only.
		gameObject.transform.position = new Vector3(Target.transform.position.x,  Target.transform.position.y,transform.position.z);
	}
}
