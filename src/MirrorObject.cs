using UnityEngine;
using System.Collections;

public class MirrorObject : MonoBehaviour 
{
	//범위 (최대 움직임 폭)
	public Vector3 MoveVector = new Vector3(0f,0f,0f);
	//움직임 시간
	public float MoveTime = 2f;
	//반사각 테스트용
	public bool Check = false;
	//정보 받아오기
	private Vector3[] TempMoveVector;
	//위치 확인
	private int now = 0;

	public MirrorDir MIrrorDir = MirrorDir.UPDOWN;
	
	void Start () 
	{
		//벡터가 0 이외일경우 실행
		if(MoveVector != new Vector3(0f,0f,0f))
		{
			now = 0;
			//3차원 배열 크기 2
			TempMoveVector = new Vector3[2];
			//현재 위치 - 움직임 벡터
			TempMoveVector[0] = transform.localPosition - MoveVector;
			//현재 위치 + 움직임 벡터
			TempMoveVector[1] = transform.localPosition + MoveVector;
			//이동 시작
			Move(TempMoveVector[now]);
		}
	}

	//이동
	void Move(Vector3 _move)
	{
		//Hashtable 생성
		Hashtable _Hash = new Hashtable();
		//이동에 움직일 공간
		_Hash.Add("position", _move);
		//이동 형식
		_Hash.Add("easetype", iTween.EaseType.linear);
		//이동에 사용되는 시간
		_Hash.Add("time", MoveTime);
		//이동이 완료됬을때 호출할 오브젝트
		_Hash.Add("oncompletetarget", gameObject);
		//이동이 완료됬을때 사용할 함수
		_Hash.Add("oncomplete", "MirrorEndMove");
		//위에거 실행 
		iTween.MoveTo(gameObject, _Hash);
	}
	//이동이 끝나면 반대쪽으로 이동하는 함수
	void MirrorEndMove()
	{
		//가능한 범위 확인
		if(now == 0)
		{
			now = 1;
		}
		else
		{
			now = 0;
		}
		//시작
		Move(TempMoveVector[now]);
	}

	//오브젝트 방향 전환 함수
	public void Switch(MirrorDir _Dir)
	{
		//받은 값으로 변경
		MIrrorDir = _Dir;
	}

	//충돌을 안일어나게 바꿔주는 함수
	public void TouchNoColl()
	{
		//기본 값으로 지정
		gameObject.layer = 0;
	}

	//콜라이더가 부딪혔을경우
	void OnTriggerEnter(Collider other) 
	{
		//오브젝트와 부딪혔을 경우
		if(other.gameObject.CompareTag("LightBoom"))
		{
			//이펙트 실행
			transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().Play();
		}
	}

}
