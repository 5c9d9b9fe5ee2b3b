/*
 * Animates one light: once isLightMoving is set, the light spins and, after 1.5 seconds, sends its
 * target along a scripted path. The path is built from iTween moves chained by oncomplete
 * callbacks and ends in doorOpen, which raises the door and reports to the LightMoveMgr. Right and
 * Left modes run mirrored chains that differ only in coordinates and method names.
 */
using UnityEngine;
using System.Collections;

public class LightMoving : MonoBehaviour {
	
	public enum RightLeft { Right, Left }
	
	public LightMoveMgr Mgr;
	public RightLeft Mode;
	public GameObject target;
	public GameObject door;
	private bool isRotate;
	[HideInInspector]
	public bool isLightMoving;
	

	void Update () {
		if(isLightMoving){
		// Clearing the flag first makes this start only once. LightOn_Number is counted right
		// away, while AllLightOn_Number waits for doorOpen at the end of the chain.
		isLightMoving = false;
		isRotate = true;
		if(Mode == RightLeft.Right){
		Invoke("TargetMoveStart", 1.5f);
		Mgr.LightOn_Number = Mgr.LightOn_Number + 1;
		}
		else if(Mode == RightLeft.Left){
		Invoke("LeftTargetMoveStart", 1.5f);
		Mgr.LightOn_Number = Mgr.LightOn_Number + 1;
		}
		}
		if(isRotate){
		transform.Rotate ( 0, 360 * Time.deltaTime, 0);
		}	
	}
	
		void doorOpen(){
		Mgr.AllLightOn_Number = Mgr.AllLightOn_Number + 1;
        Hashtable hash = new Hashtable();
        hash.Add("y", -25.962f);                                              
        hash.Add("speed", 0.1f);
        hash.Add("easetype", iTween.EaseType.linear);
        iTween.MoveTo(door.gameObject, hash);
		
		}
	void TargetMoveStart(){
		// oncomplete names a method on this GameObject by string, so renaming any step breaks the
		// chain.
		iTween.MoveTo(target.gameObject, iTween.Hash("x", 69.76f, "speed", 0.5f, "easetype", iTween.EaseType.linear, "oncompletetarget" ,gameObject ,"oncomplete", "TargetRotate"));
	}
	void TargetRotate(){
		// Parenting the target here makes it spin and bob with this light, which starts a
		// ping-pong move on y.
		target.transform.parent = gameObject.transform;
		iTween.MoveTo(gameObject, iTween.Hash("y", -26.5f, "speed", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		Invoke("TargetMoveGo", 3.25f);
	}

	void TargetMoveGo(){
		// Hands the target back to this light's parent so the next moves are independent of the
		// spin, which stops here.
		target.transform.parent = transform.parent;
		isRotate = false;
		iTween.MoveTo(target.gameObject, iTween.Hash("z", 6.5f, "speed", 1.5f, "easetype", iTween.EaseType.linear, "oncompletetarget" ,gameObject ,"oncomplete", "TargetEndMove"));
	}

	void TargetEndMove(){
		// Snaps the target to a fixed start point before the last two moves rather than continuing
		// from where the z move ended.
		target.transform.position = new Vector3(44.046f, -26.2725f, 2.84f);
		iTween.MoveTo(target.gameObject, iTween.Hash("x", 41.891f, "speed", 0.7f, "easetype", iTween.EaseType.linear, "oncompletetarget" ,gameObject ,"oncomplete", "TargetEnd"));
	}

	void TargetEnd(){
		iTween.MoveTo(target.gameObject, iTween.Hash("position", new Vector3(41.713f, -26.5116f, 3.7631f), "speed", 0.7f, "easetype", iTween.EaseType.linear, "oncompletetarget" ,gameObject ,"oncomplete", "doorOpen"));
	}
//Left
	void LeftTargetMoveStart(){
		iTween.MoveTo(target.gameObject, iTween.Hash("x", -2.934f, "speed", 0.5f, "easetype", iTween.EaseType.linear, "oncompletetarget" ,gameObject ,"oncomplete", "LeftTargetRotate"));
	}
	void LeftTargetRotate(){
		target.transform.parent = gameObject.transform;
		iTween.MoveTo(gameObject, iTween.Hash("y", -26.5f, "speed", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
		Invoke("LeftTargetMoveGo", 3.25f);
	}

	void LeftTargetMoveGo(){
		target.transform.parent = transform.parent;
		isRotate = false;
		iTween.MoveTo(target.gameObject, iTween.Hash("z", 6.5f, "speed", 1.5f, "easetype", iTween.EaseType.linear, "oncompletetarget" ,gameObject ,"oncomplete", "LeftTargetEndMove"));
	}

	void LeftTargetEndMove(){
		target.transform.position = new Vector3(38.07f, -26.2725f, 2.84f);
		iTween.MoveTo(target.gameObject, iTween.Hash("x", 40.225f, "speed", 0.7f, "easetype", iTween.EaseType.linear, "oncompletetarget" ,gameObject ,"oncomplete", "LeftTargetEnd"));
	}

	void LeftTargetEnd(){
		iTween.MoveTo(target.gameObject, iTween.Hash("position", new Vector3(40.426f, -26.5116f, 3.7631f), "speed", 0.7f, "easetype", iTween.EaseType.linear, "oncompletetarget" ,gameObject ,"oncomplete", "doorOpen"));
	}
}
