using UnityEngine;
using System.Collections;

public class MonsterObject : MonoBehaviour 
{
	public GameObject MoveToObject; 
	public Vector3 MoveVector;
	public float MoveTime = 2f;
	public float AttackTime = 4f;
	public float AttackPower = 2f;

	private UIController Controller;
	private GameObject Lamp;
	//실행될 방향 (1 또는 0)
	private int Dir;
	//현재 상태
	private int state;
	//기본 각도
	private Quaternion StartRotation;
	//기본 포지션
	private Vector3 StartPosition;
	//공격간 홀딩 타임
	private float holdTime;
	//값 저장소
	private Vector3[] MovePoints;
	private GameObject gameManager;


	// Use this for initialization
	void Start () 
	{
		gameManager = GameObject.Find("GameManager");
		//최기화
		holdTime = 0f;
		//기본 각도 저장
		StartRotation = MoveToObject.transform.rotation;
		//기본 경로 저장
		StartPosition = MoveToObject.transform.position;
		//램프 값 초기화
		Lamp = GameObject.Find("Lamp");
		//컨트롤 값 초기화		
		Controller = GameObject.Find("UIController").GetComponent<UIController>();
		//실행될 방향 밝생
		Dir = Random.Range(0,2);
		//빈값 초기화
		MovePoints = new Vector3[2];
		//현재 이동할 오브젝트에 - 이동 범위를 저장 (-위치)
		MovePoints[0] = transform.position-MoveVector;
		//현재 이동할 오브젝트에 + 이동 범위를 저장 (+위치)
		MovePoints[1] = transform.position+MoveVector;
		
		//이동 벡터가 0이 아닌경우
		if(MoveVector != new Vector3(0f,0f,0f))
		{
			//이동 함수 실행
			MoveObject();
		}
		//현재번호 0이 걸어가는 것
		state = 0;

	}
	////////////////////////////////////////////걸어가는모션/////////////////////////////////////////////
	//이동을 실행시키는 함수
	void MoveObject()
	{
		//Hashtable 을 저장
		Hashtable _Hash = new Hashtable();
		//움직임이 완료될때 증가되는 포지션 값을 무엇으로 지정할지 
		_Hash.Add("position", MovePoints[Dir]);
		//이동 방식
		_Hash.Add("easetype", iTween.EaseType.linear);
		//이동 실행되는 시간
		_Hash.Add("time", MoveTime);
		//이동이 끝나면 호출할 오브젝트
		_Hash.Add("oncompletetarget", gameObject);
		//이동이 끝나면 다음 실행될 함수
		_Hash.Add("oncomplete", "EndMove");
		//타이틀 움직임 실행
		iTween.MoveTo(MoveToObject, _Hash);
	}

	//////////////////////////////////////////기본위치로 돌아오는 모션///////////////////////////////////
	void RetrunObject()
	{
		//Hashtable 을 저장
		Hashtable _Hash = new Hashtable();
		//움직임이 완료될때 증가되는 포지션 값을 무엇으로 지정할지 
		_Hash.Add("position", StartPosition);
		//이동 방식
		_Hash.Add("easetype", iTween.EaseType.linear);
		//이동 실행되는 시간
		_Hash.Add("time", 0.5f);
		//이동이 끝나면 호출할 오브젝트
		_Hash.Add("oncompletetarget", gameObject);
		//이동이 끝나면 다음 실행될 함수
		_Hash.Add("oncomplete", "EndRetrunObject");
		//타이틀 움직임 실행
		iTween.MoveTo(MoveToObject, _Hash);
	}
	
	//기존 회전 각도 수정
	//초기화
	void EndRetrunObject()
	{
		//몬스터의 기본 정보로 되돌려줌
		MoveToObject.transform.rotation = StartRotation;
		//실행될 방향 초기화
		Dir = 0;
		//몬스터가 이동하기 시작
		MoveObject();
	}

	///////////////////////////////// 여기부터 몬스터와 플레이어 충돌 이동 상관 없음 ////////////////////////
	void EndMove()
	{
		//걸어가는 상태인 경우만 실행
		if(state == 0)
		{
			//반대 방향으로 몬스터가 이동
			if(Dir == 0)
			{
				Dir = 1;
			}
			else
			{
				Dir = 0;
			}
			//움직임 시작
			MoveObject();
		}
	}
	

	//공격 전용 함수
	void Update () 
	{
		//추적 상태
		if(state == 1)
		{
			//몬스터가 플레이어를 향해 시선 처리
			transform.LookAt(Lamp.transform);
			//몬스터가 플레이어로 접근
			iTween.MoveUpdate(MoveToObject, iTween.Hash("position", Lamp.transform.position, "time", AttackTime));	
		}
		//공격 상태 (몬스터가 공격 중일때만 시간초 확인)
		else if(state == 2)
		{
			//몬스터가 공격을 하는 순간 이동을 중지
			StopMove();
			//시간 측정
			holdTime += Time.deltaTime;
			//2초가 지났으면
			if(holdTime >= 2f)
			{
				//램프의 생명력을 감소
				Lamp.GetComponent<LampInfo>().addLight(-AttackPower);
				//UI에서 생명력 감소 이펙트 표시
				Controller.LightHpDown(AttackPower);
				//카메라 쉐이크
				CameraController.SetShake(0.3f, 0.03f);
				//램프의 생명력이 0보다 적거나 같으면 
				if(Lamp.GetComponent<LampInfo>().getLight() <= 0.0f)
				{
					//게임 오버 처리
					gameManager.SendMessage("lampDie", SendMessageOptions.DontRequireReceiver);
				}
				///몬스터 시간 초기화
				holdTime = 0f;
			}
		}
		//다음 알고리즘을 위한 상태값 지정
		if(state == 1 || state == 2)
		{
			//몬스터와 램프의 거리가 0.19보다 적거나 같으면 몬스터 상태변화
			if(Vector3.Distance(MoveToObject.transform.position, Lamp.transform.position) <= 0.19f)
			{
				state = 2;
			}
			//몬스터와 램프의 거리가 0.19보다 많으면
			else
			{
				state = 1;
			}
		}
	}

	//이동 중지
	public void StopMove()
	{
		iTween.Stop(MoveToObject);
	}

	//범위 밖에 들어왔는지 확인 (범위 : 감지)
	void OnTriggerEnter(Collider other) 
	{
		//램프가 감지 구역에 들어옴
		if(other.tag == "Player")
		{
			state = 1;
			StopMove();
		}
	}
	
	//범위 밖으로 뺏는지 확인  (범위 : 감지해체)
	void OnTriggerExit(Collider other) 
	{
		//램프가 감지 구역에서 나감
		if(other.tag == "Player")
		{
			state = 0;
			StopMove();
			RetrunObject();
		}
	}
	
	////////////////////////////////////////////몬스터 지원용(아래)//////////////////////////////////
	
	void OnCollisionEnter(Collision other) 
	{
		//램프가 감지 구역에 들어옴
		if(other.transform.tag == "Player")
		{
			state = 1;
			StopMove();
		}
	}
	
	void OnCollisionExit(Collision other) 
	{
		//램프가 감지 구역에서 나감
		if(other.transform.tag == "Player")
		{
			state = 0;
			StopMove();
			RetrunObject();
		}
	}
}
