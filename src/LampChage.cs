using UnityEngine;
using System;

//스킨 하나의 데이터 (LampCharChage.Char 배열의 원소)
//Object 순서 : 0 램프, 1 빛의 파편(브라이튼), 2 점프 이펙트, 3 램프 생명력, 4 램프 폭발(빛 화살), 5 오브젝트 충돌 이펙트
[Serializable]
public class LampChage
{
	public GameObject[] Object;
}
