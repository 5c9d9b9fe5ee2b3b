/*
 * Coordinates two LightMoving lights through counters they increment. Each counter acts once on
 * reaching 2 and is then bumped to 3, so it never fires again. LightOn_Number sets the return time
 * on both camera switches; AllLightOn_Number, raised by each light's doorOpen, starts the finale.
 */
using UnityEngine;

public class LightMoveMgr : MonoBehaviour {

	[HideInInspector]
	public int LightOn_Number;
	[HideInInspector]
	public int AllLightOn_Number;
	public CameraSwapSwitch[] _switch;
	public float cameraReturnTime;
	public GameObject Right_Light;
	public GameObject Left_Light;
	public GameObject LightsParent;
	public GameObject GoalObject;
	
	private bool isRotate;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(LightOn_Number == 2){
		LightOn_Number = LightOn_Number + 1;
		_switch[0]._returnTime = cameraReturnTime;
		_switch[1]._returnTime = cameraReturnTime;
		}
		if(AllLightOn_Number == 2){
		AllLightOn_Number = AllLightOn_Number + 1;
		LightMoveUp();
		}
		if(isRotate){
		 LightsParent.transform.Rotate ( 0, 180 * Time.deltaTime, 0);
		}
	}

	/// <summary>
	/// The finale is chained by Invoke: it lifts both lights and parents them to LightsParent,
	/// spins that parent at 180 degrees per second from 2 s to 5 s (540 degrees), then lights each
	/// child named Explosion. After 0.5 s more it shows the goal, and the lights are destroyed 0.5
	/// s after that.
	/// </summary>
	void LightMoveUp(){
		iTween.MoveTo(Right_Light.gameObject, iTween.Hash("y", -26.1f, "speed", 0.2f, "easetype" ,iTween.EaseType.linear));
		iTween.MoveTo(Left_Light.gameObject, iTween.Hash("y", -26.1f, "speed", 0.2f, "easetype" ,iTween.EaseType.linear));
		Right_Light.transform.parent = LightsParent.transform;
		Left_Light.transform.parent = LightsParent.transform;

		Invoke("LightParentRotate",2.0f);
	}

	void LightParentRotate(){
		isRotate = true;
		Invoke("GoalCreate",3.0f);
	}

    void GoalCreate(){
		isRotate = false;
		Right_Light.transform.FindChild("Explosion").gameObject.SetActive(true);
		Left_Light.transform.FindChild("Explosion").gameObject.SetActive(true);
		Invoke("EffectDestory", 0.5f);	
	}

	void EffectDestory(){		
		GoalObject.SetActive(true);
		Destroy(Right_Light.gameObject, 0.5f);
		Destroy(Left_Light.gameObject, 0.5f);
	}
}
