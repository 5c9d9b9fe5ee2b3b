/*
 * Moves TargetDoor with iTween to destinationPos while a Player- or Monster-tagged collider stays
 * in this trigger, and back to the position captured in Start when one leaves. When isActive is
 * set, ActiveOnObject and ActiveOffObject are swapped to show the open or closed state.
 */
using UnityEngine;
using System.Collections;

public class Stay_Door : MonoBehaviour {

	public GameObject TargetDoor;
    public GameObject ActiveOnObject;
    public GameObject ActiveOffObject;
    public Vector3 destinationPos;
    private Vector3 beginningPos;
	public float delayTime;
	public float speed;
    public bool isActive = true;
	public iTween.EaseType easetype = iTween.EaseType.linear;
    
    void Start() {
        beginningPos = TargetDoor.transform.position;
    }
        
	void Update () {
	
	}


	void OnTriggerStay(Collider other){
		if(other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("Monster")){
			// Called on every physics step the collider stays inside, so a new MoveTo is started
			// each step rather than once on entry.
			DoorOpenStart();
            if(isActive){
                ActiveOnObject.SetActive(true);
                ActiveOffObject.SetActive(false);
            }
	}
	}

	void OnTriggerExit(Collider other){
		if(other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("Monster")){
            // Starts closing when any one tagged collider leaves, though another still inside
            // restarts the opening on its next stay call.
            DoorCloseStart();
            if(isActive){
                ActiveOnObject.SetActive(false);
                ActiveOffObject.SetActive(true);
            }
	}
	}

    void DoorOpenStart(){
		Hashtable hash = new Hashtable();
		hash.Add("position", destinationPos);
		hash.Add("delay", delayTime);
		hash.Add("speed", speed);
		hash.Add("easetype", easetype);
		iTween.MoveTo(TargetDoor.gameObject, hash);
    }
    void DoorCloseStart(){
                Hashtable hash = new Hashtable();
		hash.Add("position", beginningPos);
		hash.Add("delay", delayTime);
		hash.Add("speed", speed);
		hash.Add("easetype", easetype);
		iTween.MoveTo(TargetDoor.gameObject, hash);
    }



}
