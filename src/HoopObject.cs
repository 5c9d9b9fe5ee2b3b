using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class HoopObject : MonoBehaviour {

	public float zRot = 3f;
	public HoopPathManager HoopPath;
	//오브젝트가 충돌 했는지 확인
	private bool CollCheck;
	private bool FirstCheck;
	private int Count;

	// Use this for initialization
	void Start () 
	{
		//오브젝트가 충돌하지 않음
		CollCheck = false;
		//처음 충돌했는지 확인
		FirstCheck = false;
		//현재 무빙 벡터 값
		Count = 0;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//오브젝트가 플레이어랑 부딪혔을경우 바람개비 실행
		if(CollCheck)
		{
			StartRotate();
		}
	}

	//회전 실행
	void StartRotate()
	{
		transform.Rotate(0f,0f,zRot);
	}
	
	//트리거 충돌
	void OnTriggerEnter(Collider other) 
	{
		//플레이어가 아니면 무시
		if(other.tag != "Player")
		{
			return;
		}

		//이미 실행중이면 무시
		if(CollCheck)
		{
			return;
		}
	
		//이동 시작
		CollCheck = true;

		//처음 실행이 아닌경우
		if(FirstCheck)
		{
			HoopReStart();
		}
		//처음 실행인경우
		else
		{
			MoveHoop();
		}
		//처음 시작했다고 알림
		FirstCheck = true;
	}

	//트리거에서 빠져나갔을때
	void OnTriggerExit(Collider other) 
	{
		//플레이어가 아니면 리턴
		if(other.tag != "Player")
		{
			return;
		}
		
		//충돌이 실행이 안됬으면
		if(!CollCheck)
		{
			return;
		}

		//충돌 상태를 false
		CollCheck = false;
		//첫번째는 트리거에서 오는것만 정지
		if(FirstCheck)
		{
			HoopStop();
		}
	}
	//이동 정지
	void HoopStop()
	{
		iTween.Pause(gameObject);
	}
	//이동 재시작
	void HoopReStart()
	{
		iTween.Resume(gameObject);
	}

	//이동 함수
	void MoveHoop()
	{
		if(this != null)
		{
			//Hashtable 생성
			Hashtable _Hash = new Hashtable();
			//이동에 움직일 공간
			_Hash.Add("path", iTweenPath.GetPath(HoopPath.GetPathName(Count)));
			//이동 형식
			_Hash.Add("easetype", iTween.EaseType.linear);
			//이동에 사용되는 시간
			_Hash.Add("time", HoopPath.GetPathTime(Count));
			//이동이 완료됬을때 호출할 오브젝트
			_Hash.Add("oncompletetarget", this.gameObject);
			//이동이 완료됬을때 사용할 함수
			_Hash.Add("oncomplete", "EndMove");
			//위에거 실행 
			iTween.MoveTo(this.gameObject, _Hash);
			
			//Count가 1번인경우 제동 예약
			if(Count==1)
			{
				//왼쪽 실행전에 제동을 걸기 위한 코루틴 호출
				Invoke("StartLeftMoveChage",7f);
				//다시 왼쪽으로 가기전 제동을 걸기 위한 코루틴 호출
				Invoke("StartLeftMoveChage",16f);
			}
		}
	}
	
	//이동이 끝나면 실행되는 함수
	void EndMove()
	{
		int finishedPath = Count;
		//무빙 카운팅 수 증가
		Count ++;
		//0인경우 아래로 내려가는 경우
		if(finishedPath == 0)
		{
			DownMoveEnd();
		}
		//왼쪽으로 이동
		else if(finishedPath == 1)
		{
			LeftMoveEnd();
		}
		//가운데로 이동
		else if(finishedPath == 2)
		{
			MoveHoop();
		}
		//가운데로 이동후 마지막 줄에서 정지
		else if(finishedPath == 3)
		{
			Count = 3;
			MoveHoop();
		}
	}
	
	//구체적인 코루틴 시행
	//아래로 내려갈떄 시행
	void DownMoveEnd()
	{
		//서서히 제동 코루틴
		StartCoroutine(ChageLotan());
		
		//실행 후 무빙 실행
		Invoke("MoveHoop",2f);
	}
	//왼쪽으로 이동
	void LeftMoveEnd()
	{
		MoveHoop();
	}

	///////////실행도중 회전 값을 수정시키는 함수
	//왼쪽으로 이동 전 제동을 걸기 위한 인포크
	void StartLeftMoveChage()
	{
		if(this != null)
		{
			StartCoroutine(ChageLotan());
		}
	}

	//회전 값을 제동으로 수정시키키는 코루틴
	IEnumerator ChageLotan()
	{
		//zRot값에 -를 곱해 반대 방향으로 회전하게 한다.
		float ChageZRot = -1*zRot;
		//ChageZRot이 zRot보다 큰 경우 제동이 걸리며 반대 방향으로 회전한다.
		if(ChageZRot > zRot)
		{
			for(float i=zRot ; i<=ChageZRot ; i+=0.1f)
			{
				zRot = i;
				yield return 0;
			}
		}
		//정방향 회전일 때 (zRot가 ChageZRot보다 큰 경우) 제동이 걸리며 반대 방향으로 회전한다.
		else
		{
			for(float i=zRot ; i>=ChageZRot ; i-=0.1f)
			{
				zRot = i;
				yield return 0;
			}
		}
		//회전의 방향을 변경
		zRot = ChageZRot;
	}
}
