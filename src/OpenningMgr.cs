/*
 * Plays an opening sequence while the Title scene loads in the background. OpenningStart begins
 * the load, and 0.5 s later TitleSceneLoad starts the music, shows the opening objects and
 * schedules the movie and page sounds. TitleStart holds scene activation, waits out the opening,
 * fades in and then lets Title activate. Holding Escape after TitleSceneLoad skips straight to
 * activation.
 */
using UnityEngine;
using System.Collections;

public class OpenningMgr : MonoBehaviour {

	public AudioClip openningBgm;
	public AudioClip bookWrite;
	public AudioClip startPaging;
	public AudioClip paging;

	public GameObject openning;
	public GameObject openningUI;
	AsyncOperation async;
	public ConnectStory connectStory;
	Coroutine OpenningCor;

	public MediaPlayerCtrl scrMedia;

	public GameObject _opeing_TitleStartFadeIn;

	bool isBackButton = false;

	void Update(){
		if(isBackButton){
			// GetKey is true on every frame the key is held, so SkipOpenning can run several
			// times.
			if(Input.GetKey("escape"))
			{
				SkipOpenning();
			}
		}
	}

	public void OpenningStart () {
		OpenningCor = StartCoroutine(TitleStart());

		Invoke("TitleSceneLoad", 0.5f);
	}

	void OpenningMovieStart(){
		scrMedia.Play();
		Debug.Log("영상 시작 ㄱㄱ");
	}

	void TitleSceneLoad () {
		// 타이틀 준비
		NewSoundMgr.instance.PlayBgm(openningBgm);
		connectStory.OpenningStart = true;
		openningUI.SetActive(true);
		openning.SetActive(true);
		Invoke("OpenningMovieStart",16f);
		Invoke("PagingSound", 21.4f);
		Invoke("PagingSound", 27.4f);
		Invoke("PagingSound", 33.4f);
		Invoke("PagingSound", 53.1f);
		Invoke("PagingSound", 60.7f);
		Invoke("PagingSound", 70.3f);
		isBackButton = true;
	}

	IEnumerator TitleStart()
	{
		async = Application.LoadLevelAsync ("Title");
		// Polls once per frame until progress reaches 0.7, then holds activation until the fade-in
		// ends or SkipOpenning releases it.
		while (true) {
			if(async.progress >= 0.7f){
				async.allowSceneActivation = false;
				break;
			}
			yield return null;
		}

		yield return new WaitForSeconds (86.0f);

		// 페이드 인
		openningUI.SetActive(false);
		_opeing_TitleStartFadeIn.SetActive(true);
		yield return new WaitForSeconds(2.2f);
		NewSoundMgr.instance.PlayBgm();

		if (!async.isDone) {
			async.allowSceneActivation = true;
		}
	}

	public void SkipOpenning () {
		NewSoundMgr.instance.PlayBgm();
		Debug.Log("zxc");
		async.allowSceneActivation = true;

		if (OpenningCor != null) {
			StopCoroutine(OpenningCor);
			OpenningCor = null;
		}
	}

	void PagingSound(){
		NewSoundMgr.instance.PlaySingle (paging);
	}
}
