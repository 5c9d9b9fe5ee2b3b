/*
 * Applies the same press-and-release position swap to a retry button and a home button, each with
 * its own saved rest position.
 */
using UnityEngine;

public class DiePopUp_Mgr : MonoBehaviour {
	
	public GameObject UnPush_RetryButton;
	public GameObject Push_RetryButton;

	public GameObject UnPush_HomeButton;
	public GameObject Push_HomeButton;

	private Vector2 Pos_RetryButton;
	private Vector2 Pos_HomeButton;

	// Use this for initialization
	void Start () {
		// Start must run before any ClickUp, because until then the saved positions are zero and a
		// release would move the button to local (0,0).
		Pos_RetryButton = UnPush_RetryButton.GetComponent<RectTransform>().localPosition;
		Pos_HomeButton = UnPush_HomeButton.GetComponent<RectTransform>().localPosition;

	}
	
	public void ClickDown_RetryButton() {
		// The pressed object's position is read at each press, so moving that object at run time
		// changes where the button lands.
		UnPush_RetryButton.GetComponent<RectTransform>().localPosition = Push_RetryButton.GetComponent<RectTransform>().localPosition;

	}

	public void ClickUp_RetryButton() {
		UnPush_RetryButton.GetComponent<RectTransform>().localPosition = Pos_RetryButton;
	}

	public void ClickDown_HomeButton() {
		UnPush_HomeButton.GetComponent<RectTransform>().localPosition = Push_HomeButton.GetComponent<RectTransform>().localPosition;

	}

	public void ClickUp_HomeButton() {
		UnPush_HomeButton.GetComponent<RectTransform>().localPosition = Pos_HomeButton;
	}
}
