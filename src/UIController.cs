using UnityEngine;
using System.Collections;

//인게임 UI : 램프 빛(생명력) 바와 보스 체력 바
//바는 Transform 의 localScale.x 로 표시한다 (1 = 가득)
//UI 버튼이 아닌 화면 터치는 빛 화살을 쏜다
public class UIController : MonoBehaviour
{
	public Transform lightBar;        //램프 빛 바
	public GameObject lightDownEffect; //빛이 줄 때 잠깐 켜지는 이펙트 (없어도 됨)

	public GameObject bossHpUI;       //보스 체력 UI 전체
	public Transform bossHpBar;       //보스 체력 바
	public float bossHp = 100f;       //보스 체력 (퍼센트)

	public bool isUIBullet = false;   //UI 버튼을 누르는 중 (이때는 화면 터치로 보지 않음)
	public float arrowSpeed = 5f;     //빛 화살 속도

	private LampInfo lampInfo;

	void Start()
	{
		GameObject lamp = GameObject.Find("Lamp");
		if (lamp != null)
		{
			lampInfo = lamp.GetComponent<LampInfo>();
		}
		RefreshLightBar();
	}

	void Update()
	{
		RefreshLightBar();
		//화면 터치 (이동 버튼을 누르고 있거나 막 뗀 터치는 아님)
		if (Input.GetMouseButtonUp(0) && !isUIBullet && !GetComponent<TestButtonMove>().isButton)
		{
			ShotLightArrow(Input.mousePosition);
		}
	}

	//고른 스킨의 빛 화살을 램프에서 터치한 곳으로 날림, LightMoveBoom 이 터뜨릴 때까지 날아감
	void ShotLightArrow(Vector3 touch)
	{
		Transform lamp = GameObject.Find("Lamp").transform;
		Camera cam = Camera.main;
		Vector3 point = cam.ScreenToWorldPoint(new Vector3(touch.x, touch.y, lamp.position.z - cam.transform.position.z));
		Vector3 dir = (point - lamp.position).normalized;

		GameObject arrow = (GameObject)Instantiate(LampCharChage.GetData.GetEff(4), lamp.position, Quaternion.identity);
		string[] _parse = arrow.name.Split('(');
		arrow.name = _parse[0];
		Hashtable hash = new Hashtable();
		hash.Add("position", lamp.position + dir * arrowSpeed * arrow.GetComponent<LightMoveBoom>().lifeTime);
		hash.Add("speed", arrowSpeed);
		hash.Add("easetype", iTween.EaseType.linear);
		iTween.MoveTo(arrow, hash);
	}

	//UI 버튼 입력 중인지 설정
	public void UIBullet(bool isUI)
	{
		isUIBullet = isUI;
	}

	//보스 공격으로 빛이 줄었을 때 (빛은 이미 LampInfo 에서 줄어 있음)
	public void UpdateHpBar(float damage)
	{
		LightHpDown(damage);
	}

	//몬스터 공격으로 빛이 줄었을 때 : 바 갱신 + 감소 이펙트
	public void LightHpDown(float power)
	{
		RefreshLightBar();
		if (lightDownEffect != null)
		{
			lightDownEffect.SetActive(true);
			CancelInvoke("LightDownEffectOff");
			Invoke("LightDownEffectOff", 0.5f);
		}
	}

	void LightDownEffectOff()
	{
		lightDownEffect.SetActive(false);
	}

	void RefreshLightBar()
	{
		if (lampInfo == null)
		{
			GameObject lamp = GameObject.Find("Lamp");
			if (lamp != null) lampInfo = lamp.GetComponent<LampInfo>();
		}
		if (lightBar != null && lampInfo != null && lampInfo.maxLight > 0f)
		{
			SetBar(lightBar, lampInfo.getLight() / lampInfo.maxLight);
		}
	}

	//보스 체력 초기화 (가득, 숨김)
	public void BossHpReSetting()
	{
		bossHp = 100f;
		if (bossHpBar != null) SetBar(bossHpBar, 1f);
		if (bossHpUI != null) bossHpUI.SetActive(false);
	}

	//보스 체력 UI 보이기
	public void BossHpStart()
	{
		if (bossHpUI != null) bossHpUI.SetActive(true);
	}

	//보스 체력 감소 (퍼센트, 음수면 회복)
	public void BossHpDownSet(float down)
	{
		bossHp = Mathf.Clamp(bossHp - down, 0f, 100f);
		if (bossHpBar != null) SetBar(bossHpBar, bossHp / 100f);
	}

	//보스 체력 UI 숨기기
	public void BossHpEnd()
	{
		if (bossHpUI != null) bossHpUI.SetActive(false);
	}

	void SetBar(Transform bar, float rate)
	{
		Vector3 scale = bar.localScale;
		bar.localScale = new Vector3(Mathf.Clamp01(rate), scale.y, scale.z);
	}
}
