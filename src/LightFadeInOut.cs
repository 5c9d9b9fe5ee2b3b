using UnityEngine;
using System.Collections;

public class LightFadeInOut : MonoBehaviour 
{
	public float MaxIn = 8;
	private Light fadeLight;
	// Use this for initialization
	
	void Start() 
	{
		//라이트 불러오기
		fadeLight = GetComponent<Light>();
		//라이트 코루틴 실행
		StartCoroutine(LightFade());
	}

	void Update() 
	{
	
	}

	//라이트 페이드 인
	IEnumerator LightFade()
	{
		for(float i=0 ; i<MaxIn ; i+=0.2f)
		{
			fadeLight.intensity = i;
			yield return 0;
		}
		//시간이 다되면 다음 코루틴 실행
		Invoke("StartC",0.7f);
	}

	void StartC()
	{
		StartCoroutine(LightOut());
	}

	//라이트 페이드 아웃
	IEnumerator LightOut()
	{
		for(float i=fadeLight.intensity ; i>0 ; i-=0.2f)
		{
			fadeLight.intensity = i;
			yield return 0;
		}
	}

}
