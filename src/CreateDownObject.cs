using UnityEngine;

// 오브젝트 아래로 생성시켜주는 스크립트
public class CreateDownObject : MonoBehaviour 
{

	public GameObject Object;
	public Transform CreateParent;

	public float CreateTime = 3f;
	public int MaxCreateCount = 10;
	public bool Go = false;
	public bool Monster = false;

	private float time = 0;

	//실행 여부를 변경하는 함수
	public void SetGo(bool _set)
	{
		//세팅값하고 현재값이 같으면 정지
		if(Go == _set)
		{
			return;
		}
		//실행 여부를 세팅
		Go = _set;
	}

	private void Start()
	{
	}


	// Update is called once per frame
	void Update () 
	{
		//실행되는 동안만
		if(Go)
		{
			//생성후 일정 시간이 흘렀으면
			time += Time.deltaTime;
			if(time >= CreateTime)
			{
				
				for(int i = 0 ; i<MaxCreateCount; i++)
				{
					
					//일반 오브젝트인경우 실행
					if(!Monster)
					{
						//오브젝트 생성
						Instantiate(Object, transform.position, Quaternion.identity);
	
					}
					//몬스터인경우
					if(Monster)
					{
						//몬스터 원본 생성
						GameObject newMonster = (GameObject) Instantiate(Object);
						//몬스터 원본의 위치를 현재 위치로 변경
						newMonster.transform.position = transform.position;
						//180도 회전
						newMonster.transform.Rotate(new Vector3(0, 180, 0));
						//몬스터 원본을 몬스터 와이브 생성 위치의 자식 개체로 만들어줌
						newMonster.transform.parent = CreateParent;
					}
				}
				//초기화
				time =0;
			}
		}
	}
}
