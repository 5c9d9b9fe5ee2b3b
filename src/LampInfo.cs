using UnityEngine;

//램프의 정보 (빛 에너지, 조작 가능 여부, 속도)
public class LampInfo : MonoBehaviour
{
	public float maxLight = 100f;   //최대 빛 에너지
	public float lightPower = 100f; //현재 빛 에너지
	public float speed = 0.15f;     //이동 속도 (한 프레임에 더하는 속도)

	public bool control = true;     //조작 가능 여부
	public bool jumpState = false;  //true 이면 점프할 수 없고 굴러가지 않음
	public bool isDie = false;      //GameManager.lampDie 가 세움

	//빛 에너지
	public float getLight()
	{
		return lightPower;
	}

	//빛 에너지 증감 (음수면 감소), 0 ~ maxLight
	public void addLight(float add)
	{
		lightPower = Mathf.Clamp(lightPower + add, 0f, maxLight);
	}

	//조작 가능 여부
	public void setControl(bool isControl)
	{
		control = isControl;
	}

	//점프 상태 (흔들릴 때 굴러가지 않게 해줌)
	public void setJumpState(bool isJump)
	{
		jumpState = isJump;
	}

	//램프가 죽었는지
	public bool GetDieCheck()
	{
		return isDie;
	}
}
