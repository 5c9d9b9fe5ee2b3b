/*
 * Keeps an object hidden and passable until a light touches it, then makes it solid and visible.
 * Hidden means trigger colliders (its own, and at Start every InGround collider), the _hide
 * material and, when Moving, a kinematic Rigidbody. Type records what revealed the object and so
 * how it hides again: 1 for a LightObject, hidden after 1.5 seconds; 2 for a BrightenObject while
 * BrightenMgr.temp is 1, hidden once temp becomes 2; 3 for a TestLight, hidden when it leaves.
 * Type 0 means hidden and ready to be revealed.
 */
using UnityEngine;
using System.Collections;

public class HideObjects : MonoBehaviour {
	public bool Moving;

	public bool IsInGround;
	public Material _base;
	public Material _hide;
	public GameObject[] InGround;


	private float time;
	private int Type;
	GameObject brightenMgr;

	public bool isGradualHide;

	void Start () {
		GetComponent<Collider>().isTrigger = true;
		for (int i = 0; i < InGround.Length; i++){
		InGround[i].GetComponent<Collider>().isTrigger = true;
		}
		GetComponent<Renderer>().material = _hide;
		// Requires an object named GameManager that carries BrightenMgr; Update and OnTriggerStay
		// read its temp.
		brightenMgr = GameObject.Find("GameManager");
	}

	void Update() {
		if (Type == 1)
		{
			time = time + Time.deltaTime;
			if (time >= 1.5f) {
				HideStart();
				time = 0;
				Type = 0;
			}
		}
		
		else if (Type == 2 && brightenMgr.gameObject.GetComponent<BrightenMgr>().temp == 2){	
			Type = 0;
			HideStart(); 	
		}

	}

	void OnTriggerEnter(Collider other) {
		if(Type != 0)return;

		if(Type == 0 && other.gameObject.CompareTag("LightObject")){
			Type = 1;
			DiscloseStart();
		}
	}

	void OnTriggerExit(Collider other) {
		if(other.gameObject.CompareTag("TestLight")){
			Type = 0;
			HideStart();
		}
		 
	}
	void OnTriggerStay(Collider other) {
		if(Type != 0)return;
		
		if(other.gameObject.CompareTag("BrightenObject") && brightenMgr.gameObject.GetComponent<BrightenMgr>().temp == 1){
			Type = 2;	
			DiscloseStart();
		}
		if(other.gameObject.CompareTag("TestLight")){
			Type = 3;
			DiscloseStart();
		}
	}

	void DiscloseStart(){
		if (Moving)
		{
			GetComponent<Rigidbody>().isKinematic = false;
		}
		GetComponent<Collider>().isTrigger = false;
		if (IsInGround)
		{
			for (int i = 0; i < InGround.Length; i++){
			InGround[i].GetComponent<Collider>().isTrigger = false;
			}
		}
		GetComponent<Renderer>().material = _base;
		if (isGradualHide)
		{
			// Stopping first keeps a running fade-out from fighting this fade-in.
			StopAllCoroutines();
			StartCoroutine(HideOff());
		}
	}

	void HideStart(){
		if (Moving)
		{
			GetComponent<Rigidbody>().isKinematic = true;
		}
		GetComponent<Collider>().isTrigger = true;
		if (IsInGround)
		{	
			for (int i = 0; i < InGround.Length; i++){
				InGround[i].GetComponent<Collider>().isTrigger = true;
			}
		}
		if (isGradualHide)
		{
			StopAllCoroutines();
			StartCoroutine(HideOn());
		}
		else{
			GetComponent<Renderer>().material = _hide;			
		}
	}

	/// <summary>
	/// Raises alpha from 0 by 0.02 per frame, about 50 frames, ending near fully opaque.
	/// </summary>
	IEnumerator HideOff(){
		float i = 0.0f;
		while (i <= 1.0f) {
			GetComponent<Renderer>().material.color = new Vector4(1, 1, 1, i);
			yield return 0;
			i += 0.02f;
		}
	}
	IEnumerator HideOn(){
		float i = 1.0f;
		while (i >= 0.0f) {
			GetComponent<Renderer>().material.color = new Vector4(1, 1, 1, i);
			yield return 0;
			i -= 0.02f;
		}
		GetComponent<Renderer>().material = _hide;	
	}

}
