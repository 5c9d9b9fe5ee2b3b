using UnityEngine;

//빛 화살 ("LightBoom") : 날아가다 무언가에 닿거나 시간이 다 되면 터짐
public class LightMoveBoom : MonoBehaviour
{
	public GameObject BoomEff;    //터질 때 이펙트 (스킨의 오브젝트 충돌 이펙트)
	public float lifeTime = 2f;   //이 시간이 지나면 터짐

	private bool isBoom = false;

	void Start()
	{
		Invoke("ExplosionLightArrow", lifeTime);
	}

	void OnCollisionEnter(Collision other)
	{
		if (!other.gameObject.CompareTag("Player"))
		{
			ExplosionLightArrow();
		}
	}

	//터짐 : 이펙트를 남기고 사라짐
	public void ExplosionLightArrow()
	{
		if (isBoom)
		{
			return;
		}
		isBoom = true;
		if (BoomEff != null)
		{
			GameObject eff = (GameObject)Instantiate(BoomEff, transform.position, Quaternion.identity);
			Destroy(eff, 1.4f);
		}
		Destroy(gameObject);
	}
}
