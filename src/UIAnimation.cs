using UnityEngine;
using System.Collections;

//UI 프레임 애니메이션 : frames 를 차례로 하나씩 보여줌 (점프 버튼)
public class UIAnimation : MonoBehaviour
{
	public GameObject[] frames;    //순서대로 보일 오브젝트
	public float frameTime = 0.05f; //한 프레임 시간

	//처음부터 재생
	public void Go()
	{
		StopAllCoroutines();
		StartCoroutine(Play());
	}

	IEnumerator Play()
	{
		for (int i = 0; i < frames.Length; i++)
		{
			Show(i);
			yield return new WaitForSeconds(frameTime);
		}
	}

	//전체 재생 시간
	public float GetMaxTime()
	{
		return frames.Length * frameTime;
	}

	//멈추고 첫 프레임으로
	public void Stop()
	{
		StopAllCoroutines();
		Show(0);
	}

	void Show(int index)
	{
		for (int i = 0; i < frames.Length; i++)
		{
			if (frames[i] != null)
			{
				frames[i].SetActive(i == index);
			}
		}
	}
}
