using UnityEngine;
using System.Collections;

public class BrightenTutorial : MonoBehaviour {
	//스테이지 1 에서만 사용하는 녀석..
	//이 놈이 참 스크립트가 더럽게 꼬였다.
	//BrightenMgr 스크립트와 연결되있다.
	public Stage1StartAction action;
	public GameObject _brightTu;//좀 만지자면 참 스크립트 잘 못 된것이다.
	private bool isEvent;
	public BrightenMgr _brightMgr;//불러올녀석 스테이지1 게임매니져.

	//라이트 1개 일때
	public bool isLightCount = true;
	
	// Use this for initialization
	void Start () {
		// Every name on this path must exist, or Start throws.
		_brightTu = GameObject.Find("StoryTellerCanvas").transform.FindChild("BrightenOnButton").FindChild("BrightenTu").gameObject;
		_brightMgr = GameObject.Find("GameManager").GetComponent<BrightenMgr>();
	}
	
	// Update is called once per frame
	void Update () {
		//eventStart문 실행후.
		if (!StoryTeller.Instanace.IsOpenedStoryTeller() && isEvent) {
			//탭.
			_brightTu.SetActive(true);
			// Cleared so the hint is shown once per HideText, and only after the story teller is
			// closed.
			isEvent = false;
		}
		//버튼을 한번 틀면 숨겨진다.
		if (!_brightMgr.IsbrightenButton && _brightTu.activeSelf) {
			// Hidden as soon as the manager no longer reports the button, even on the frame it was
			// shown.
			_brightTu.SetActive(false);
		}
	}

	void OnTriggerEnter(Collider other) {
		if(other.gameObject.CompareTag("Player")) {
			StartCoroutine(HideText());
		}
	}

	IEnumerator HideText() {
		if(!isLightCount) {
			_brightTu.transform.GetChild(1).gameObject.SetActive(false);
		}else {
			action.brightenButton.SetActive(true);
		}
		 
		// isEvent is armed one second after contact, so the hint cannot appear sooner.
		yield return new WaitForSeconds(1);
		//eventStart문 실행
		isEvent = true;
		yield return 0;
	}
}
