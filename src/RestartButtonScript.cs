using UnityEngine;
using System;

//일시정지 버튼 ("PauseButton") : 일시정지와 계속하기
public class RestartButtonScript : MonoBehaviour
{
	[Serializable]
	public class PauseDelay
	{
		public bool isPause = false; //true 이면 일시정지를 막음 (보스 연출 중)
	}

	public GameObject pausePanel;      //일시정지 패널
	public PauseDelay isPauseDelay = new PauseDelay();

	//일시정지 버튼
	public void PauseOn()
	{
		if (isPauseDelay.isPause)
		{
			return;
		}
		Time.timeScale = 0f;
		if (pausePanel != null)
		{
			pausePanel.SetActive(true);
		}
	}

	//계속하기 버튼
	public void PauseOff()
	{
		Time.timeScale = 1f;
		if (pausePanel != null)
		{
			pausePanel.SetActive(false);
		}
	}
}
