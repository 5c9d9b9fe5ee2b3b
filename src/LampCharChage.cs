/*
 * Holds per-character object lists and serves the entry for the character chosen in UserData,
 * found through a lazily cached scene lookup.
 */
using UnityEngine;
using System;

public class LampCharChage : MonoBehaviour 
{
	public LampChage[] Char;
	public static LampCharChage LampCharOption;

	//주어진 순서에 따른 데이터
	public GameObject GetEff(int _index)
	{
		return Char[UserData.GetUserLevelSelected()].Object[_index];
	}

	//캐릭터 이벤트 데이터
	public static LampCharChage GetData
	{
		get
		{
			if(LampCharOption == null)
			{
				LampCharOption = FindObjectOfType(typeof(LampCharChage)) as LampCharChage;
			}
			return LampCharOption;
		}
	}


}
