using UnityEngine;

//오브젝트 세팅 (작동 오브젝트 매개 변수)
public class DownLampObject : MonoBehaviour 
{

	public GameObject MoveObject;

	private Rigidbody MoveObjectBody;
	private SphereCollider MoveObjectCollider;
	private Light MoveObjectLight;

	// Use this for initialization
	void Start () 
	{
		//초기화
		MoveObjectBody = MoveObject.GetComponent<Rigidbody>();
		MoveObjectCollider = MoveObject.transform.FindChild("Light").GetComponent<SphereCollider>();
		MoveObjectLight = MoveObject.transform.FindChild("Light").GetComponent<Light>();
		
		//만약에 문제가 있다면 파괴
		if(!SettingCheck())
		{
			//오브젝트 파괴
			DestroyObject(GetComponent<DownLampObject>());
			return;
		}

		//순서대로 지정
		//움직임 정지
		MoveObjectBody.isKinematic = true;
		//중력 받지않게
		MoveObjectBody.useGravity = false;
		//콜라이더 x
		MoveObjectCollider.enabled = false;
		//라이트 x
		MoveObjectLight.enabled = false;
	}
	
	//다운될 오브젝트 값이 전부 null인지 확인하고 true false확인
	private bool SettingCheck()
	{
		//다운 값이 없으면 false 리턴
		if(MoveObjectBody == null || MoveObjectCollider == null || MoveObjectLight == null)
		{
			return false;
		}

		//정상이면 true
		return true;
	}
	// Update is called once per frame
	void Update () 
	{}
	
	
	//트리거 충돌
	void OnTriggerEnter(Collider other) 
	{
		//빛의 오브젝트하고 충돌했을경우
		if(other.tag == "LightBoom")
		{
			//순서대로 지정	
			MoveObjectBody.isKinematic = false;
			MoveObjectBody.useGravity = true;
			MoveObjectCollider.enabled = true;
			MoveObjectLight.enabled = true;
		}
	}
	
	//부딪혔을시
	void OnCollisionEnter(Collision other) 
	{
		//빛의 오브젝트하고 충돌했을경우
		if(other.transform.tag == "LightBoom")
		{
			//순서대로 지정	
			MoveObjectBody.isKinematic = false;
			MoveObjectBody.useGravity = true;
			MoveObjectCollider.enabled = true;
			MoveObjectLight.enabled = true;
			//제거
			DestroyObject(this.gameObject);
		}
	}

}
