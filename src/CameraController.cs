using UnityEngine;

//메인 카메라 : 램프(타깃)를 따라감, 흔들림
public class CameraController : MonoBehaviour
{
	public Transform target;                        //따라갈 대상, 비어 있으면 "Lamp"
	public Vector3 offset = new Vector3(0f, 0.9f, -2.5f); //대상에서 카메라까지
	public float followSpeed = 5f;                  //따라가는 빠르기

	private bool isView = false;                    //true 이면 따라가지 않음 (연출 중)

	static float shakeTime = 0f;
	static float shakePower = 0f;

	void Start()
	{
		if (target == null)
		{
			GameObject lamp = GameObject.Find("Lamp");
			if (lamp != null) target = lamp.transform;
		}
		if (target != null)
		{
			transform.position = target.position + offset;
		}
	}

	void LateUpdate()
	{
		if (!isView && target != null)
		{
			transform.position = Vector3.Lerp(transform.position, target.position + offset, Mathf.Clamp01(followSpeed * Time.deltaTime));
		}
		if (shakeTime > 0f)
		{
			shakeTime -= Time.deltaTime;
			transform.position += new Vector3(Random.Range(-shakePower, shakePower), Random.Range(-shakePower, shakePower), 0f);
		}
	}

	//카메라 흔들기 (시간, 세기)
	public static void SetShake(float time, float power)
	{
		shakeTime = time;
		shakePower = power;
	}

	//램프가 문으로 순간이동 : 카메라도 바로 옮김
	public void DoorMoveC()
	{
		if (target != null)
		{
			transform.position = target.position + offset;
		}
	}

	//따라갈 오브젝트를 바꿈 (블랙홀 뒤 "Brighten")
	public void SettingTag(GameObject obj)
	{
		if (obj != null)
		{
			target = obj.transform;
		}
	}

	//따라갈 대상
	public void SetTarget(Transform newTarget)
	{
		target = newTarget;
	}

	//true : 따라가기 멈춤 (카메라를 직접 움직이는 연출), false : 다시 따라감
	public void SetView(bool isOn)
	{
		isView = isOn;
	}
}
