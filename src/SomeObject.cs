/*
 * Stage gimmick components that react when the player or a "LightBoom"-tagged object touches them,
 * mostly by starting linear iTween moves, toggling objects, or steering the main camera. Moves
 * report back through iTween's oncomplete callback, which names a method on this same object, and
 * follow-up steps are chained with Invoke delays. One-shot and re-arm behavior is kept in
 * per-component bool flags checked at the top of each contact handler. Several components reach
 * shared scene objects by name, such as "Main Camera", "Lamp", "GameManager" and "StoryTeller", so
 * those must exist when Start or the handlers run.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// それぞれのステージの特殊ギミック動作。
/// </summary>


public class Stage17MoveObject : MonoBehaviour {
	/// <summary>
	/// CollStart gates contact-driven moves; Switch turns it on, as Stage17SwitchMove does.
	/// </summary>
	public bool CollStart = true;
	public bool Shake = true;
	public GameObject MoveObject;
	/// <summary>
	/// MoveVector and MoveTime are read at the same index Count, so MoveTime needs at least as many
	/// entries as MoveVector.
	/// </summary>
	public Vector3[] MoveVector;
	public float[] MoveTime;
	private int Count;
	/// <summary>
	/// check stays true from a contact-started move until two seconds after it ends, so repeated
	/// touches start only one move.
	/// </summary>
	private bool check;

	void Start () {
		Count = 0;
	}

	void Update () {
	}

	void OnCollisionEnter( Collision other ) {
		if(other.transform.tag != "Player"){
			return;
		}
		if (!CollStart){
			return;
		}
		if (check){
			return;
		}

		StartMove();
		check = true;
	}

	void OnTriggerEnter( Collider other ) {
		if (other.tag != "Player"){
			return;
		}
		if (!CollStart){
			return;
		}
		if (check){
			return;
		}		

		StartMove();
		check = true;
	}

	public void Switch(bool _set){
		CollStart = _set;
	}
	/// <summary>
	/// Not guarded by check or CollStart, so direct calls such as the one from Stage17SwitchMove
	/// start a move even while another is in progress.
	/// </summary>
	public void StartMove(){ 
		if (Shake){
			CameraController.SetShake(MoveTime[Count],0.02f);
		}
		Hashtable args = new Hashtable(); 
	    args.Add ("position", MoveVector[Count] ); 
	    args.Add ("easetype", iTween.EaseType.linear ); 
	    args.Add ("time", MoveTime[Count]); 
	    args.Add("oncompletetarget", this.gameObject); 
	    args.Add("oncomplete", "MoveObjectEnd" ); 
	    iTween.MoveTo(MoveObject, args);   
	}
	/// <summary>
	/// Advances to the next point and wraps: with three points Count runs 0, 1, 2, 0.
	/// </summary>
	void MoveObjectEnd() {
		Count++;
		if (Count == MoveVector.Length){
			Count = 0;
		}
		Invoke("ReSetting",2.0f);
	}
	void ReSetting() {
		check = false;
	}

}

/// <summary>
/// One-use switch: on the player's first touch it enables the linked mover, starts its next move
/// and destroys itself.
/// </summary>
public class Stage17SwitchMove : MonoBehaviour {
	public Stage17MoveObject MoveObject;

	void Start () {
	}
	
	void Update () {
		
	}
	
	void OnCollisionEnter( Collision other ) {
		if(other.transform.tag != "Player"){
			return;
		}

		MoveObject.Switch(true);
		MoveObject.StartMove();
		Destroy(transform.gameObject);
	}

	void OnTriggerEnter( Collider other ) {
		if (other.tag != "Player"){
			return;
		}

		MoveObject.Switch(true);
		MoveObject.StartMove();		
		Destroy(transform.gameObject);
	}

}

public class SwitchCollMoveObject : MonoBehaviour {

	public GameObject MoveObject; 
	public Vector3 MoveVector;
	public GameObject[] ActiveObject;
	/// <summary>
	/// Index 0 is the outbound target MoveVector; index 1 is the starting position captured in
	/// Start, used for the return.
	/// </summary>
	private Vector3[] MovePoints;
	/// <summary>
	/// NowCount names the point the next move heads to; EndMove flips it after each arrival.
	/// </summary>
	private int NowCount;
	public float MoveTime = 2.0f;
	public float AutoTime = 4.0f;
	public bool Auto = true;
	public ACTIVEOBJECTOPTION Option = ACTIVEOBJECTOPTION.STARTENDHIDE;
	private bool MoveIng;

	void Start () {
		MoveIng = false;
		NowCount = 0;
		MovePoints = new Vector3[2];
		MovePoints[0] = MoveVector;
		MovePoints[1] = MoveObject.transform.position;
	}
	
	void Update () {
	}

	void MoveStart() {
		if (MoveIng){
			return;
		}
		// Option traced: ALLUSE toggles at every start; STARTENDHIDE toggles at the start of the
		// outbound move and at the end of the return; ENDSTARTHIDE toggles at the end of the
		// outbound move and at the start of the return; ENDHIDE toggles at every end, handled in
		// EndMove.
		if (Option == ACTIVEOBJECTOPTION.ALLUSE){
			Setting();
		}else if (Option == ACTIVEOBJECTOPTION.STARTENDHIDE){
			if (NowCount == 0){
				Setting();
			}
		}else if (Option == ACTIVEOBJECTOPTION.ENDSTARTHIDE){
			if (NowCount == 1){
				Setting();
			}
		}
		MoveIng = true;
		Hashtable args = new Hashtable();
        args.Add("position", MovePoints[NowCount]);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("time", MoveTime);
        args.Add("oncompletetarget", this.gameObject);
        args.Add("oncomplete", "EndMove");
        iTween.MoveTo(MoveObject, args);
	}
	void EndMove() {
		MoveIng = false;
		// With Auto the next move is scheduled AutoTime seconds after each arrival, so once
		// started the object keeps cycling on its own.
		if (Auto){
			Invoke("MoveStart",AutoTime);
		}
		if (Option == ACTIVEOBJECTOPTION.ENDHIDE){
			Setting();
		}else if (Option == ACTIVEOBJECTOPTION.STARTENDHIDE){
			if (NowCount == 1){
				Setting();
			}
		}else if (Option == ACTIVEOBJECTOPTION.ENDSTARTHIDE){
			if (NowCount == 0){
				Setting();
			}
		}

		// The flip comes after the Option checks, so those checks see the index of the move that
		// just ended.
		if (NowCount == 0){
			NowCount = 1;
		}else{
			NowCount = 0;
		}
	}
	void Setting(){
		// Each object's own active state is flipped rather than set to one value, so objects that
		// start in different states stay opposite to each other.
		for (int i = 0;i < ActiveObject.Length;i++){
			if (ActiveObject[i].activeSelf){
				ActiveObject[i].SetActive(false);
			}else{
				ActiveObject[i].SetActive(true);
			}
		}
	}

	void OnTriggerEnter( Collider other ) {
		if (other.tag != "Player" && other.tag != "LightBoom"){
			return;
		}
		// With Auto, touches while the object waits at MoveVector are ignored and the scheduled
		// return handles it; MoveIng already rejects touches during a move.
		if (Auto){
			if (NowCount == 1){
				return;
			}
		}
		MoveStart();
	}
	void OnCollisionEnter( Collision other ) {
		if (other.transform.tag != "Player" && other.transform.tag != "LightBoom"){
			return;
		}
		if (Auto){
			if (NowCount == 1){
				return;
			}
		}		
		MoveStart();
	}

}

/// <summary>
/// One-shot: on the player's first touch it flies itself to TagerObject, with the camera following
/// it if CamareMove is set, then hands the camera back to the player, notifies the target's
/// SpiderLightSoulEnd if there is one, and destroys itself.
/// </summary>
public class MoveSmallLight : MonoBehaviour {
	public GameObject TagerObject;
	private SpiderLightSoulEnd EndObject;
	public float MoveTime = 1.0f;
	public bool CamareMove;
	/// <summary>
	/// Remembers the touching player's transform so EndMove can point the camera back at it.
	/// </summary>
	private Transform Lamp;
	private bool OneCheck;

	void Start () {
		OneCheck = false;
		if (TagerObject.GetComponent<SpiderLightSoulEnd>() != null){
			EndObject = TagerObject.GetComponent<SpiderLightSoulEnd>();
		}
	}
	
	void Update () {
	}
	void OnTriggerEnter( Collider collision ) {
		if (OneCheck){
			return;
		}
		if(collision.tag != "Player"){
			return;
		}
		OneCheck = true;
		if (CamareMove){
			GameObject.Find("Main Camera").GetComponent<CameraController>().SetTarget(gameObject.transform);
			Lamp = collision.transform;
		}
		StartMove();
	}
	void OnCollisionEnter( Collision collision ) {
		if (OneCheck){
			return;
		}
		if(collision.transform.tag != "Player"){
			return;
		}
		OneCheck = true;
		if (CamareMove){
			GameObject.Find("Main Camera").GetComponent<CameraController>().SetTarget(gameObject.transform);
			Lamp = collision.transform;
		}
		StartMove();
	}
	void StartMove() {
		Hashtable args = new Hashtable();
        args.Add("position", TagerObject.transform.position);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("time", MoveTime);
        args.Add("oncompletetarget", this.gameObject);
        args.Add("oncomplete", "EndMove");
        iTween.MoveTo(gameObject, args);
	}
	public void EndMove() {
		if (CamareMove){
			if (Lamp != null){
				GameObject.Find("Main Camera").GetComponent<CameraController>().SetTarget(Lamp);
			}
		}
		if (EndObject != null){
			EndObject.EndMoveLight();
		}
		Destroy(gameObject);
	}
}

public class MoveToObject : MonoBehaviour {

	public GameObject[] Tager; 

	void Start () {
	}
	
	void Update () {
		// Each pass overwrites the position, so after the loop this object sits at the last entry
		// of Tager; with an empty array it does not move.
		for (int i = 0; i < Tager.Length;i++){
			transform.position = Tager[i].transform.position;
		}
	}
}

public class NewStageCam : MonoBehaviour {
	public GameObject[] MoveObject;
	public float[] MoveTime;
	private CameraController MainController;
	private bool Check = true;
	public Light LIGHT;
	private Vector3[] camPositions;
	private Vector3 ReturnVector;
	private Transform LampT;
	private int Number;

	void Start () {
		MainController = GameObject.Find("Main Camera").GetComponent<CameraController>();
		Check = true;
		camPositions = new Vector3[MoveObject.Length];
		for (int i = 0; i < MoveObject.Length; i++){
			// Each camera stop sits 0.9 above and 2.5 toward negative z from its object: an object
			// at (3, 1, 0) gives (3, 1.9, -2.5).
			camPositions[i] = new Vector3(MoveObject[i].transform.position.x,MoveObject[i].transform.position.y + 0.9f,MoveObject[i].transform.position.z - 2.5f); 
		}
		
	}
	
	void Update () {
	}
	/// <summary>
	/// Records where the camera was and which player to return to; a non-kinematic player is
	/// stopped and loses control until LampEndMove restores it.
	/// </summary>
	void Setting( GameObject other){
		ReturnVector = MainController.transform.position;
		LampT = other.transform;
		if (!other.GetComponent<Rigidbody>().isKinematic){
			other.GetComponent<Rigidbody>().velocity = new Vector3(0.0f,0.0f,0.0f);
			other.GetComponent<Rigidbody>().angularVelocity = new Vector3(0.0f,0.0f,0.0f);
			other.GetComponent<LampInfo>().setControl(false);
		}
	}
	void OnTriggerEnter( Collider other ) {
		if (!Check){
			return;
		}
		if(other.tag == "Player"){
			Setting(other.gameObject);
			OnStart();
		}
	}
	void OnCollisionEnter( Collision other ) {
		if (!Check){
			return;
		}
		if(other.transform.tag == "Player"){
			Setting(other.gameObject);
			OnStart();
		}
	}

	/// <summary>
	/// Check is cleared so the sequence plays only once; SetView(true) comes before the first
	/// camera move.
	/// </summary>
	void OnStart() {
		if (LIGHT != null){
			LIGHT.gameObject.SetActive(true);
			StartCoroutine(LightDown(LIGHT));
		}
		Check = false;
		MainController.SetView(true);
		CMove();
	}
	void CMove() {
		Hashtable args = new Hashtable();
        args.Add("position", camPositions[Number]);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("time", MoveTime[Number]);
        args.Add("oncompletetarget", this.gameObject);
        args.Add("oncomplete", "CEndMove");
        iTween.MoveTo(MainController.gameObject, args);
	}
	/// <summary>
	/// Flow for each stop: arrive, shake 0.3 s later, look at the object, then after 2.1 s either
	/// move to the next stop or, after the last one, return. Number is never reset, so the sequence
	/// cannot rerun.
	/// </summary>
	void CEndMove() {
		Invoke("Shake",0.3f);
		MainController.SetTarget(MoveObject[Number].transform);

		Number++;
		if (Number < MoveObject.Length){
			Invoke("CMove",2.1f);
		}else{
			Invoke("LastEnd",2.1f);
		}
	}
	void Shake() {
		CameraController.SetShake(1.4f,0.04f);
	}
	void LastEnd() {
		LampMove();
		if (LIGHT != null){
			StartCoroutine(LightUp(LIGHT));
		}
	}
	void LampMove() {
		Hashtable args = new Hashtable();
        args.Add("position", ReturnVector);
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("time", 1.0f);
        args.Add("oncompletetarget", this.gameObject);
        args.Add("oncomplete", "LampEndMove");
        iTween.MoveTo(MainController.gameObject, args);
	}
	void LampEndMove() {
		MainController.SetTarget(LampT);
		MainController.SetView(false);
		LampT.GetComponent<LampInfo>().setControl(true);
		if (LIGHT != null){
			LIGHT.gameObject.SetActive(false);
		}
	}

	IEnumerator LightDown(Light _light){
		// Raises intensity from 0 by 0.01 each frame, about 100 frames, ending just under 1.
		for(float i=0.0f; i<1.0f; i=i+0.01f){
			_light.intensity = i;
			yield return 0;
		}
	}

	IEnumerator LightUp(Light _light){
		// Lowers intensity from 1 by 0.01 each frame until it reaches 0 or below.
		for(float i=1.0f; i>0.0f; i=i-0.01f){
			_light.intensity = i;
			yield return 0;
		}
	}
}

/// <summary>
/// Every CreateTime seconds spawns a copy of MoveObject as a child at this object's local origin,
/// keeping the prefab's local rotation.
/// </summary>
public class NewStageCreate : MonoBehaviour {
	public GameObject MoveObject;
	public float CreateTime;
	private float Ttime;

	void Start () {
		Ttime = 0.0f;
	}
	
	void Update () {
		Ttime = Ttime += Time.deltaTime;

		if (Ttime >= CreateTime){
			// The timer resets to zero, so any time past CreateTime in that frame is dropped.
			Ttime = 0.0f;
			GameObject TempMove = (GameObject)Instantiate(MoveObject, new Vector3(0.0f,0.0f,0.0f), MoveObject.transform.localRotation);
			TempMove.transform.parent = transform;
			TempMove.transform.localPosition = new Vector3(0.0f,0.0f,0.0f);
		}
	}
}

/// <summary>
/// Moves in local space toward MovePoint at a fixed speed rather than over a fixed time, and
/// destroys itself on arrival; Stop destroys it early.
/// </summary>
public class NewStageMoveEvent : MonoBehaviour {
	public Vector3 MovePoint;
	public float speed;

	void Start () {
		Hashtable args = new Hashtable();
        args.Add("position", MovePoint);
        args.Add("oncompletetarget", gameObject);
        args.Add("oncomplete", "End");
        args.Add("easetype", iTween.EaseType.linear);
        args.Add("islocal", true);
        args.Add("speed", speed);
        iTween.MoveTo(this.gameObject, args);
	}

	void End() {
		Destroy(this.gameObject);
	}

    public void Stop() {
        Destroy(this.gameObject);
    }
}

/// <summary>
/// Carries the Lamp: on player contact the Lamp is parented to this object, the collider becomes
/// solid, and the object drifts along +x until the player leaves, when Coll undoes all three.
/// </summary>
public class ShipMoveObject : MonoBehaviour {

	public float MoveSpeed = 0.005f;
	private bool CollCheck;
	private GameObject Lamp;

	void Start () {
		Lamp = GameObject.Find("Lamp");
		CollCheck = false;
	}

	void Update () {
		if (CollCheck){
			// The step is per frame and not scaled by Time.deltaTime, so travel speed follows the
			// frame rate.
			transform.position += new Vector3(MoveSpeed,0,0);
		}
	}

	void OnCollisionEnter( Collision other ) {
		if (CollCheck){
			return;
		}
		if(other.transform.tag == "Player"){
			Lamp.transform.parent = transform;
			GetComponent<BoxCollider>().isTrigger = false;
			CollCheck = true;
		}
	}
	void OnCollisionExit( Collision other ) {
		if (!CollCheck){
			return;
		}
		if(other.transform.tag == "Player"){
			Coll();
		}
	}
	void OnTriggerEnter( Collider other ) {
		if (CollCheck){
			return;
		}
		if(other.tag == "Player"){
			Lamp.transform.parent = transform;
			GetComponent<BoxCollider>().isTrigger = false;
			CollCheck = true;
		}
	}
	void OnTriggerExit( Collider other ) {
		if (!CollCheck){
			return;
		}
		if(other.tag == "Player"){
			Coll();
		}
	}
	public void Coll() {
		Lamp.transform.parent = null;
		GetComponent<BoxCollider>().isTrigger = true;
		CollCheck = false;
	}
}

public class SpiderLightSoulEnd : MonoBehaviour {

	public int MaxCount;
	public GameObject Goal,FindCh,FindCh1;

	private float DownSize;
	private int Count;

	void Start () {
		// Shrink step per call: minSize 2 with MaxCount 4 gives 0.5, so four calls bring FindCh's
		// minSize to 0. Both emitters shrink by this same step, taken from FindCh alone.
		DownSize = FindCh.GetComponent<EllipsoidParticleEmitter>().minSize / MaxCount;
	}
	
	void Update () {
	}

	public void EndMoveLight() {
		FindCh.GetComponent<EllipsoidParticleEmitter>().minSize = FindCh.GetComponent<EllipsoidParticleEmitter>().minSize - DownSize; 
		FindCh.GetComponent<EllipsoidParticleEmitter>().maxSize = FindCh.GetComponent<EllipsoidParticleEmitter>().maxSize - DownSize; 
		FindCh1.GetComponent<EllipsoidParticleEmitter>().minSize = FindCh1.GetComponent<EllipsoidParticleEmitter>().minSize - DownSize; 
		FindCh1.GetComponent<EllipsoidParticleEmitter>().maxSize = FindCh1.GetComponent<EllipsoidParticleEmitter>().maxSize - DownSize; 
		Count++;
		// Goal appears exactly on the MaxCount-th call; later calls keep shrinking but do not
		// re-trigger it.
		if (Count == MaxCount){
			Goal.SetActive(true);
		}
	}
}

public class LightObjectTutorial : MonoBehaviour {
	public GameObject LightObject,LightObject1,point;
	private bool check;
	private LampMoveManager Lamp;

	void Start () {
		Lamp = GameObject.Find("Lamp").GetComponent<LampMoveManager>();
	}
	
	void Update () {

	}
	
	void OnTriggerEnter( Collider other ) {
		if (check){
			return;
		}
		if (other.transform.tag != "Player"){
			return;
		}
		check = true;
		// The light appears 4.6 s after the first player entry; check makes this one-shot.
		Invoke("OnLight",4.6f);
	}

	void OnLight() {
		LightObject.GetComponent<Collider>().enabled = true;
		LightObject1.SetActive(true);
		point.SetActive(true);	
	}
	
	/// <summary>
	/// Hides LightObject1 and point 1 s after being called; LightObject's collider stays enabled.
	/// </summary>
	public void OffLight() {
		Debug.Log("wqeqeqaedsd");
		Invoke("ExitLight",1.0f);	
	}
	void ExitLight() {
		LightObject1.SetActive(false);	
		point.SetActive(false);	
	}
}
/// <summary>
/// Water volume: entering switches the lamp's movement type to 1 and slows it, staying holds its
/// vertical velocity at Ypower while it is not jumping, and leaving restores type 0 and speed 0.15.
/// </summary>
public class Stage17Water : MonoBehaviour {
	public float Ypower;
	private GameObject Lamp;
	private LampMoveManager LampMove;
	void Start () {
		Lamp = GameObject.Find("Lamp");
		LampMove = Lamp.GetComponent<LampMoveManager>();
	}
	
	void Update () {
	}

	void OnTriggerEnter( Collider other ) {
		if (other.gameObject.CompareTag("Player")){
			// Jump is cleared on entry so the first OnTriggerStay already applies Ypower.
			LampMove.SetJump(false);
			LampMove.SetType(1);
			LampMove.GetComponent<LampInfo>().speed = 0.01f;
		}
	}
	void OnTriggerExit( Collider other ) {
		if (other.gameObject.CompareTag("Player")){
			LampMove.SetType(0);
			LampMove.GetComponent<LampInfo>().speed = 0.15f; 
		} 
	}
	void OnTriggerStay( Collider other ) {
		if (other.gameObject.CompareTag("Player")){
			if (!LampMove.GetJump()){
				Lamp.GetComponent<Rigidbody>().velocity = new Vector3(Lamp.GetComponent<Rigidbody>().velocity.x, Ypower, Lamp.GetComponent<Rigidbody>().velocity.z);
			}
		}
	}
}

public class Stage17WaterSwitch : MonoBehaviour {
	public Animator target;
	public GameObject[] ReMoveObject;
	public GameObject[] MoveObject;
	public Vector3[] MoveVector;
	public float[] MoveTime;
	private bool CollCheck;
	void Start () {
		CollCheck = true;
	}
	
	void Update () {
		
	}

	void OnCollisionEnter(Collision other){
		if (other.transform.tag != "LightBoom"){
			return;
		}
		
		StartMove();
		// CollCheck is cleared after StartMove runs, so only the first LightBoom contact does
		// anything.
		CollCheck = false;
	}
	void OnTriggerEnter(Collider other){
		if (other.tag != "LightBoom"){
			return;
		}
		
		StartMove();
		CollCheck = false;
	}
	void StartMove() {
		if (!CollCheck){
			return;
		}
		for (int i = 0; i < ReMoveObject.Length; i++){
			Destroy(ReMoveObject[i]);
		}
		if (target != null && target.enabled == false){
			target.enabled = true;
		}
		for (int i = 0; i < MoveObject.Length; i++){
			Hashtable args = new Hashtable(); 
		    // MoveVector and MoveTime are read at the same index as MoveObject and must be at
		    // least as long.
		    args.Add ("position", MoveVector[i]); 
		    args.Add ("easetype", iTween.EaseType.linear ); 
		    args.Add ("time", MoveTime[i]); 
		    args.Add ("onupdatetarget", this.gameObject); 
		    args.Add("oncompletetarget", this.gameObject); 
		    args.Add("oncomplete", "MoveObjectEnd"); 
		    iTween.MoveTo(MoveObject[i], args);   
		}
	}
	/// <summary>
	/// Each finished tween calls this, and each call schedules every MoveObject for destruction 0.3
	/// s later.
	/// </summary>
	void MoveObjectEnd() {
		for (int i = 0; i < MoveObject.Length; i++){
			Destroy(MoveObject[i],0.3f);
		}
	}
}

/// <summary>
/// Hazard: player contact sends lampDie to GameManager, while a LightBoom contact disables the
/// collider and shrinks the box away.
/// </summary>
public class Stage8DieBox : MonoBehaviour {

	void Start () {
	}
	
	void Update () {
	}
	
	void OnTriggerEnter( Collider other ) {
		if(other.tag == "Player"){
			GameObject.Find("GameManager").SendMessage("lampDie",SendMessageOptions.DontRequireReceiver);
		}else if (other.tag == "LightBoom"){
			StartReMove();
		}
	}
	void OnCollisionEnter( Collision other ) {
		if(other.transform.tag == "Player"){
			GameObject.Find("GameManager").SendMessage("lampDie",SendMessageOptions.DontRequireReceiver);
		}else if (other.transform.tag == "LightBoom"){
			StartReMove();
		}
	}
	public void StartReMove() {
		GetComponent<BoxCollider>().enabled = false;
		StartCoroutine(EndBox(GetComponent<Transform>()));
	}

	IEnumerator EndBox(Transform box){
		// Uniform scale, taken from x, drops by 0.02 per frame: from 1 this takes 50 frames, then
		// the object is destroyed.
		for(float i=box.localScale.x; i>0.0f; i=i-0.02f){
			box.localScale = new Vector3(i,i,i);
			yield return 0;
		}
		Destroy(gameObject);
	}
}

public class Stage8TextOpen : MonoBehaviour {

	public GameObject Eff;
	public GameObject NextText;
	private StoryTeller Story;
	private bool Check;

	void Start () {
		Story = GameObject.Find("StoryTeller").GetComponent<StoryTeller>();
	}
	
	void Update () {
		// While Check is set, the story teller is reopened on any frame it is closed, until
		// StartStory clears the flag.
		if (Check){
			if (!Story.IsOpenedStoryTeller()){
				Story.Set();
			}
		}
	}

	void OnTriggerEnter( Collider coll ) {
		if(coll.transform.tag == "Player"){
			// Effect at 4 s, story at 6.8 s; disabling the collider makes this trigger one-shot.
			Invoke("Open",4.0f);
			Invoke("StartStory",6.8f);
			GetComponent<BoxCollider>().enabled = false;
			Check = true;
		}
	}
	void StartStory(){
		Check = false;
		Story.offOpened();
		NextText.GetComponent<ConnectStory>().StartStoryTelling();
	}
	void Open() {
		Instantiate(Eff,GameObject.Find("Lamp").transform.position,Quaternion.identity);
	}
}

public class StartDownObject : MonoBehaviour {

	public CreateDownObject[] CreateObject; 

	void Start () {
	}
	
	void Update () {
	}


	void OnTriggerEnter( Collider other ) {
		// Every player contact sets Go on all listed creators; nothing blocks repeats.
		if(other.tag == "Player"){
			for (int i = 0; i < CreateObject.Length; i++){
				CreateObject[i].SetGo(true);
			}
		}
	}
	void OnCollisionEnter( Collision other ) {
		if(other.transform.tag == "Player"){
			for (int i = 0; i < CreateObject.Length; i++){
				CreateObject[i].SetGo(true);
			}
		}
	}
}

public class SwitchStopItween : MonoBehaviour {

	public GameObject[] StopItweenObject;
	public Animator target;
	private bool CollCheck;

	void Start () {
		CollCheck = false;
	}
	
	void Update () {
	}
	
	void OnCollisionEnter( Collision other ) {
		if(other.transform.tag != "Player"){
			return;
		}
		// Each player contact flips CollCheck: odd contacts pause every listed object's tweens and
		// play "Stage5 Lever1", even ones resume them and play "Stage5 Lever2".
		CollCheck = !CollCheck;

		// The animator is enabled on the first contact, before either lever state is played.
		if (target != null && target.enabled == false){
			target.enabled = true;
		}

		if (CollCheck){
			StopItween();
		}else{
			StartItween();
		}
	}

	void OnTriggerEnter( Collider other ) {
		if(other.tag != "Player"){
			return;
		}
		CollCheck = !CollCheck;

		if (target != null && target.enabled == false){
			target.enabled = true;
		}

		if (CollCheck){
			StopItween();
		}else{
			StartItween();
		}
	}

	void StopItween() {
		for (int i = 0; i < StopItweenObject.Length; i++){
			iTween.Pause(StopItweenObject[i]);
		}
		if (target != null){
			target.Play("Stage5 Lever1");
		}
	}
	void StartItween() {
		for (int i = 0; i < StopItweenObject.Length; i++){
			iTween.Resume(StopItweenObject[i]);
		}
		if (target != null){
			target.Play("Stage5 Lever2");
		}
	}
}
