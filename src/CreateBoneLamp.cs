using UnityEngine;
using System;

//특정 오브젝트 생성
public class CreateBoneLamp : MonoBehaviour
{
	//오브젝트
	[HideInInspector]
	public GameObject BonLamp;
	private GameObject Temp;
	private GameObject Br;

	//생성
	public void Create()
	{
		//사본을 생성해줌
		if(Temp == null)
		{
			//객체 생성
			Temp = (GameObject) Instantiate(BonLamp, new Vector3(0f,0f,0f), Quaternion.identity);
			//부모설정
			Temp.transform.parent = this.transform;
			//이름 저장
			string[] _parse = Temp.name.Split('(');
			//변경
			Temp.transform.localPosition = new Vector3(0f,0f,0f);
			Temp.transform.localScale = new Vector3(5f,5f,5f);
			Temp.transform.localRotation = Quaternion.identity;
			//이름 변경
			Temp.name = _parse [0];
		}
	}
	
	//삭제
	public void Delete()
	{
		//사본을 지워줌
		if(Temp != null)
		{
			DestroyObject(Temp);
			Temp = null;
			Create();
		}
	}

	//브라이튼
	//생성
	public void CreateB()
	{
		//사본을 생성해줌
		if(Br == null)
		{
			//객체 생성
			Br = (GameObject) Instantiate(LampCharChage.GetData.GetEff(1));
			//이름 변경
			string[] _parse = Br.name.Split('(');
			Br.name = _parse [0];
		}
	}
	
	//브라이튼
	//삭제
	public void DeleteB()
	{
		//사본을 지워줌
		if(Br != null)
		{
			DestroyObject(Br);
			Br = null;
			CreateB();
		}
	}

}
