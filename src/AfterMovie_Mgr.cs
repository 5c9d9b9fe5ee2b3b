/*
 * Fakes a pressed look for one UI button: pressing moves the unpressed object onto the pressed
 * object's local position, and releasing puts it back where Start recorded it.
 */
using UnityEngine;

public class AfterMovie_Mgr : MonoBehaviour {
	public GameObject UnPush_OkButton;
	public GameObject Push_OkButton;

	private Vector2 Pos_OkButton;
	// Use this for initialization
	void Start () {
		Pos_OkButton = UnPush_OkButton.GetComponent<RectTransform>().localPosition;

	}
	
	public void ClickDown_OkButton() {
		UnPush_OkButton.GetComponent<RectTransform>().localPosition = Push_OkButton.GetComponent<RectTransform>().localPosition;

	}

	public void ClickUp_OkButton() {
		UnPush_OkButton.GetComponent<RectTransform>().localPosition = Pos_OkButton;
	}
}
