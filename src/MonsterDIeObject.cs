using UnityEngine;

public class MonsterDIeObject : MonoBehaviour {

	private Animator animator;
	//몬스터가 죽였는지 확인
	private bool DieCheck = false;

	// Use this for initialization
	void Start () 
	{
		//에니메이션 불러오기
		animator = GetComponent<Animator>();
		//뒤집어 주기
		transform.Rotate(0f,180f,0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	//몬스터가 죽는 함수
	public void DieMonster()
	{
		//몬스터 죽었는지 확인
		DieCheck = true;
		//무빙 중지
		iTween.Stop(this.gameObject);
		//죽는 에니메이션
		animator.Play("Die");
		//0.5초 뒤에 삭제
		DestroyObject(this.gameObject, 0.5f);
	}
	
	void OnTriggerEnter(Collider other) 
	{
		//이미 몬스터가 죽었으면 리턴
		if(DieCheck)
		{
			return;
		}
				
		//만약 램프 빛이랑 충돌했을경우
		if(other.tag == "TestLight" || other.tag == "LightObject")
		{
			DieMonster();
		}
	}

	void OnCollisionEnter(Collision other)
	{
		//이미 몬스터가 죽었으면 리턴
		if(DieCheck)
		{
			return;
		}

		//만약 램프 빛이랑 충돌했을경우
		if(other.transform.tag == "TestLight" || other.transform.tag == "LightObject")
		{
			DieMonster();
		}
	}
}
