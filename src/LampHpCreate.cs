using UnityEngine;

//램프의 빛이 줄어들면 빛 조각(램프 생명력, LampHpMove)을 만들어 날려보냄
public class LampHpCreate : MonoBehaviour
{
	public GameObject LampHp; //빛 조각 프리팹, 비어 있으면 고른 스킨의 것(GetEff(3))

	private LampInfo info;
	private float lastLight;

	void Start()
	{
		info = GetComponent<LampInfo>();
		if (info != null)
		{
			lastLight = info.getLight();
		}
	}

	void Update()
	{
		if (info == null)
		{
			return;
		}
		float now = info.getLight();
		if (now < lastLight)
		{
			Create();
		}
		lastLight = now;
	}

	void Create()
	{
		if (LampHp == null && LampCharChage.GetData != null)
		{
			LampHp = LampCharChage.GetData.GetEff(3);
		}
		if (LampHp == null)
		{
			return;
		}
		GameObject hp = (GameObject)Instantiate(LampHp, transform.position, Quaternion.identity);
		hp.name = hp.name.Split('(')[0];
	}
}
