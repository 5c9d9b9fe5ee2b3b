using UnityEngine;

//생성된 오브젝트 추락후 사라지게하는 스크립트
public class DownObjectBox : MonoBehaviour {

	private float time = 0;
	private float CollTime = 0;
	private GameObject Game;
	private bool check = false;

	// Use this for initialization
	void Start () 
	{
		Game = GameObject.Find("GameManager");
		GetComponent<Rigidbody>().drag = Random.Range(3.5f,5);
	
		//초기화
		check = false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		//생성된 후쪽에서 추락하고 있다 지우는 부분(땅에 떨어지기전)
		if(check == false)
		{		
			time += Time.deltaTime;
			if(time >= 3)
			{
				DestroyObject(this.gameObject);
			}
		}
		//생성된 후쪽에서 추락하다가 땅에 떨어진 경우 사라지게
		else if(check == true)
		{
			//약 0.5초 후에 오브젝트를 지움	
			CollTime += Time.deltaTime;
			if(CollTime >= 0.5f)
			{
				DestroyObject(this.gameObject);
			}

		}
	}


	void OnCollisionEnter(Collision other)
	{
		//램프하고 부딪혔을경우
		if(other.transform.tag == "Player")
		{
            //램프 몬스터 충돌체크
			Game.SendMessage("lampDie", SendMessageOptions.DontRequireReceiver);
            Debug.Log("Ewqewq");
		}
		//땅하고 부딪혔을경우
		else if(other.transform.tag == "GROUND")
		{
			//체크했으면 패스
			if(check == true)
			{
				return;
			}
			//스크린 라이팅을 오브젝트 받아오기
			ScreenLightObject Sc = other.transform.GetComponent<ScreenLightObject>();
			//받아온 값이 존재할경우 
			if(Sc != null)
			{
				//값이 1인경우
				if(Sc.GetCheck() == 1)
				{
					check = true;
				}
			}
			//받아온 값이 없을경우 true
			else
			{
				check = true;
			}
		}
	}

	void OnTriggerEnter(Collider other)
	{
		//램프하고 충돌했을경우
		if(other.transform.tag == "Player")
		{
			Game.SendMessage("lampDie", SendMessageOptions.DontRequireReceiver);
		}
		//땅하고 충돌했을경우
		else if(other.transform.tag == "GROUND")
		{
			//충돌처리가 끝나면 처리 하지 않음
			if(check == true)
			{
				return;
			}
			//스크린 라이팅을 오브젝트 받아오기
			ScreenLightObject Sc = other.transform.GetComponent<ScreenLightObject>();
			//받아온 값이 존재할경우 
			if(Sc != null)
			{
				//값이 1인경우
				if(Sc.GetCheck() == 1)
				{
					check = true;
				}
			}
			//받아온 값이 없을경우 true
			else
			{
				check = true;
			}
		}
	}


}
