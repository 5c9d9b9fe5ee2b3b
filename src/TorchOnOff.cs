/*
 * While the player stays in the trigger, lights this torch's first two child flames when
 * BrightenMgr.temp on GameManager is 1 and douses them when it is 2; other values leave them
 * unchanged, and leaving always douses them.
 */
using UnityEngine;

public class TorchOnOff : MonoBehaviour {

	public GameObject Flame1;
	public GameObject Flame2;
	public BrightenMgr Mgr;
	
	void Start () {
		Flame1 = transform.GetChild(0).gameObject;
		Flame2 = transform.GetChild(1).gameObject;
		Mgr = GameObject.Find("GameManager").GetComponent<BrightenMgr>();
	}
	
	void OnTriggerStay(Collider other){
		if(other.gameObject.CompareTag("Player")){
			if(Mgr.temp==1){
			Flame1.SetActive(true);
			Flame2.SetActive(true);
			}
			if(Mgr.temp==2){
				Flame1.SetActive(false);
				Flame2.SetActive(false);
			}
		}
	}
	
	void OnTriggerExit(Collider other){
		if(other.gameObject.CompareTag("Player")){
			Flame1.SetActive(false);
			Flame2.SetActive(false);
		}
	}
}
