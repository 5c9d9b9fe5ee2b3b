using UnityEngine;
using System;

//특정 오브젝트 생성
public class CreateBoneLamp : MonoBehaviour
{
	//오브젝트
	[HideInInspector]
	public GameObject BonLamp;
	private GameObject LampCopy;
	private GameObject Br;

	//생성
	public void Create()
	{
		//사본을 생성해줌
		if(LampCopy == null)
		{
			//객체 생성
			LampCopy = (GameObject) Instantiate(BonLamp, new Vector3(0f,0f,0f), Quaternion.identity);
			//부모설정
			LampCopy.transform.parent = this.transform;
			//이름 저장
			string[] _parse = LampCopy.name.Split('(');
			//변경
			LampCopy.transform.localPosition = new Vector3(0f,0f,0f);
			LampCopy.transform.localScale = new Vector3(5f,5f,5f);
			LampCopy.transform.localRotation = Quaternion.identity;
			//이름 변경
			LampCopy.name = _parse [0];
		}
	}
	
	//삭제
	public void Delete()
	{
		//사본을 지워줌
		if(LampCopy != null)
		{
			DestroyObject(LampCopy);
			LampCopy = null;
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
			Br.name = Br.name.Split('(')[0];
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
