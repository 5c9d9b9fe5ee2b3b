using UnityEngine;

//빛의 파편(브라이튼) 버튼 ("GameManager" 에 붙음)
//temp : 0 아직 안 씀, 1 켜짐 (숨은 오브젝트가 보이고 횃불이 켜짐), 2 꺼짐
public class BrightenMgr : MonoBehaviour
{
	public bool IsbrightenButton = true; //버튼을 누를 수 있음
	public int temp = 0;
	public float brightenTime = 5f;      //켜져 있는 시간
	public float coolTime = 3f;          //꺼진 뒤 다시 누를 수 있을 때까지

	//브라이튼 버튼
	public void BrightenButton()
	{
		if (!IsbrightenButton)
		{
			return;
		}
		IsbrightenButton = false;
		temp = 1;
		Invoke("BrightenOff", brightenTime);
	}

	void BrightenOff()
	{
		temp = 2;
		Invoke("BrightenReady", coolTime);
	}

	void BrightenReady()
	{
		IsbrightenButton = true;
	}
}
