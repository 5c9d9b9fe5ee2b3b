using UnityEngine;

//빛의 파편 오브젝트 ("Brighten") : BrightenMgr 가 켜면 램프 자리에 이펙트를 보임
public class BrightenScript : MonoBehaviour
{
	public GameObject effect; //빛 이펙트 (첫 자식, 충돌체)

	private BrightenMgr mgr;
	private Transform lamp;

	void Start()
	{
		GameObject gm = GameObject.Find("GameManager");
		if (gm != null) mgr = gm.GetComponent<BrightenMgr>();
		GameObject lampObject = GameObject.Find("Lamp");
		if (lampObject != null) lamp = lampObject.transform;
	}

	void Update()
	{
		if (mgr == null || effect == null)
		{
			return;
		}
		bool isOn = mgr.temp == 1;
		if (effect.activeSelf != isOn)
		{
			effect.SetActive(isOn);
		}
		if (isOn && lamp != null)
		{
			transform.position = lamp.position;
		}
	}
}
