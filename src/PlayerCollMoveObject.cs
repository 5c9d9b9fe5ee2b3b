/*
 * Moves an object back and forth between two points when the player touches this object,
 * optionally shaking the camera during each move. Start fixes the two end points, StratMove
 * launches a linear iTween move toward the current one, EndMove flips the target index, and
 * Setting re-arms the trigger two seconds later. CheckIng blocks new moves in between.
 */
using UnityEngine;
using System.Collections;

public class PlayerCollMoveObject : MonoBehaviour {

	public GameObject MoveObject; 
	public Vector3 MoveVector3,AtforMoveVector3;
	private int NowCount;
	public float MoveTime;
	public bool CamaerSk;
	private bool CheckIng;
	private Vector3[] TempMoveVector3;

	void Start () {
		// Starting at 1 makes the first move go to MoveVector3; later moves alternate 0, 1, 0.
		NowCount = 1;
		TempMoveVector3 = new Vector3[2];
		if (MoveObject == null){
			// A zero AtforMoveVector3 counts as unset, so the mover's own starting position
			// becomes point 0.
			if (AtforMoveVector3 == new Vector3(0.0f,0.0f,0.0f)){
				TempMoveVector3[0] = transform.position;
			}else{
				TempMoveVector3[0] = AtforMoveVector3;
			}
		}else{
			if (AtforMoveVector3 == new Vector3(0.0f,0.0f,0.0f)){
				TempMoveVector3[0] = MoveObject.transform.position;
			}else{
				TempMoveVector3[0] = AtforMoveVector3;
			}
		}
		TempMoveVector3[1] = MoveVector3;
		CheckIng = true; 
	}

	void StratMove() {
		if (!CheckIng){
			return;
		}
		CheckIng = false;

		if (MoveObject == null){
			Hashtable args = new Hashtable();
	        args.Add("position", TempMoveVector3[NowCount]);
	        args.Add("easetype", iTween.EaseType.linear);
	        args.Add("time", MoveTime);
	        args.Add("oncompletetarget", this.gameObject);
	        args.Add("oncomplete", "EndMove");
	        iTween.MoveTo(this.gameObject, args);
		}else{
			Hashtable args = new Hashtable();
	        args.Add("position", TempMoveVector3[NowCount]);
	        args.Add("easetype", iTween.EaseType.linear);
	        args.Add("time", MoveTime);
	        args.Add("oncompletetarget", this.gameObject);
	        args.Add("oncomplete", "EndMove");
	        iTween.MoveTo(MoveObject, args);
		}

		if (CamaerSk){
			CameraController.SetShake(MoveTime,0.02f);
		}
	}
	void EndMove() {
		// Re-arming waits 2 s after arrival, so touches in that window are ignored.
		Invoke("Setting",2.0f);
		if (NowCount == 0){
			NowCount = 1;
		}else{
			NowCount = 0;
		}
	}
	void Setting() {
		CheckIng = true;
	}

    void OnTriggerEnter(Collider other) {
		if(other.tag != "Player"){
			return;
		}

		StratMove();
	}
    void OnCollisionEnter(Collision other) {
		if(other.transform.tag != "Player"){
			return;
		}

		StratMove();
	}
}
