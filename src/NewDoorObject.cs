using UnityEngine;

public class NewDoorObject : MonoBehaviour 
{
	public GameObject MoveObject;
	public GameObject[] OpenEff;
	private CameraController Con;
	private GameObject Lamp;
	private GameObject teleportEffect;
	private bool CollCheck;

	// Use this for initialization
	void Start () 
	{
		Con = GameObject.Find("Main Camera").GetComponent<CameraController>();
		Lamp = GameObject.Find("Lamp");
		teleportEffect = Resources.Load("MainGame/Prefab/Effect/Teleport") as GameObject;
		CollCheck = false;
	}
	
	//부딪혔으면
	void OnTriggerEnter(Collider other) 
	{
		//이미 실행되었으면 리턴
		if(CollCheck)
		{
			return;
		}

		//플레이어가 아니면 리턴
		if(!other.CompareTag("Player"))
		{
			return;
		}
		
		MoveLamp();
	}
	
	//램프를 옮길 함수
	private void MoveLamp()
	{
		//충돌 실행됨
		CollCheck = true;
		//카메라 컨트롤
		Con.DoorMoveC();
		//램프 입력
		Lamp.transform.localPosition = new Vector3(MoveObject.transform.localPosition.x, MoveObject.transform.localPosition.y, MoveObject.transform.position.z);
		//램프 속도 0
		Lamp.GetComponent<Rigidbody>().velocity = new Vector3(0f,0f,0f);
		//램프 컨트롤 중지
		Lamp.GetComponent<LampInfo>().setControl(false);
		//램프 물리 정지
		Lamp.GetComponent<Rigidbody>().Sleep();
		//램프 완료후 실행될 함수
		EndMoveLamp();

	}
	//옮긴 다음 이벤트 실행
	private void EndMoveLamp()
	{
		//이펙트 끄기
		for(int i=0; i<OpenEff.Length; i++)
		{
			OpenEff[i].SetActive(false);
		}

		//텔레포트 끝나면 실행
		Invoke("EffShow", 1f);

		//이벤트 끝나면 새로운 길
		Invoke("MoveOkSetting", 1f);
		
		//다시 움직임
		Lamp.GetComponent<Rigidbody>().WakeUp();
	}
	//텔레포트 끝나면 실행
	private void Resetting()
	{
		//콘트롤이 풀림
		Lamp.GetComponent<LampInfo>().setControl(true);
	}
	//램프를 보여주고 0.5후 자유롭게 움직이게
	private void EffShow()
	{
		GameObject _Tel = (GameObject) Instantiate(teleportEffect, Lamp.transform.position, Quaternion.identity);
		Invoke("Resetting",0.5f);
	}
	//이벤트 끝나면 다시 이펙트 실행 및 설정
	private void MoveOkSetting()
	{
		//충돌 체크를 다시 원상복귀후
		CollCheck = false;
		//이펙트 실행
		for(int i=0; i<OpenEff.Length; i++)
		{
			OpenEff[i].SetActive(true);
		}
	}
}
