/*
 * Moves the Ok and Cancle buttons to their pressed positions on ClickDown, and back to their
 * positions saved in Start on ClickUp.
 */
using UnityEngine;

public class RetryPopUp_Mgr : MonoBehaviour {
	
	public GameObject UnPush_OkButton;
	public GameObject Push_OkButton;

	private Vector2 Pos_OkButton;

	public GameObject UnPush_CancleButton;
	public GameObject Push_CancleButton;

	private Vector2 Pos_CancleButton;
	// Use this for initialization
	void Start () {
		Pos_OkButton = UnPush_OkButton.GetComponent<RectTransform>().localPosition;
		Pos_CancleButton = UnPush_CancleButton.GetComponent<RectTransform>().localPosition;
	}
	
	
	public void ClickDown_OkButton() {
		UnPush_OkButton.GetComponent<RectTransform>().localPosition = Push_OkButton.GetComponent<RectTransform>().localPosition;

	}

	public void ClickUp_OkButton() {
		UnPush_OkButton.GetComponent<RectTransform>().localPosition = Pos_OkButton;
	}

	public void ClickDown_CancleButton() {
		UnPush_CancleButton.GetComponent<RectTransform>().localPosition = Push_CancleButton.GetComponent<RectTransform>().localPosition;

	}

	public void ClickUp_CancleButton() {
		UnPush_CancleButton.GetComponent<RectTransform>().localPosition = Pos_CancleButton;
	}
}
