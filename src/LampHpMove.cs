using UnityEngine;

//램프에서 떨어져 나온 빛 조각 : 위로 떠오르다 사라짐
public class LampHpMove : MonoBehaviour
{
	public float upSpeed = 1f;    //초당 올라가는 거리
	public float lifeTime = 1f;   //사라지기까지

	void Start()
	{
		Destroy(gameObject, lifeTime);
	}

	void Update()
	{
		transform.position += new Vector3(0f, upSpeed * Time.deltaTime, 0f);
	}
}
