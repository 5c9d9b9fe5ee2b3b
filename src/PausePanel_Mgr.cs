/*
 * Gives the retry, back and home buttons of a panel a pressed look. ClickDown moves each unpressed
 * object to its pressed counterpart's local position, and ClickUp moves it back to the position
 * saved in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class PausePanel_Mgr : MonoBehaviour {
	
	public GameObject UnPush_RetryButton;
	public GameObject Push_RetryButton;

	/// <summary>
	/// Each saved rest position sits beside the two objects it belongs to. All three are captured
	/// together in Start.
	/// </summary>
	private Vector2 Pos_RetryButton;

	public GameObject UnPush_BackButton;
	public GameObject Push_BackButton;

	private Vector2 Pos_BackButton;


	public GameObject UnPush_HomeButton;
	public GameObject Push_HomeButton;

	private Vector2 Pos_HomeButton;

	// Use this for initialization
	void Start () {
		Pos_RetryButton = UnPush_RetryButton.GetComponent<RectTransform>().localPosition;
		Pos_BackButton = UnPush_BackButton.GetComponent<RectTransform>().localPosition;
		Pos_HomeButton = UnPush_HomeButton.GetComponent<RectTransform>().localPosition;
	}
	
	public void ClickDown_RetryButton() {
		UnPush_RetryButton.GetComponent<RectTransform>().localPosition = Push_RetryButton.GetComponent<RectTransform>().localPosition;

	}

	public void ClickUp_RetryButton() {
		// This restores the saved value rather than undoing the press, so a button moved elsewhere
		// between press and release snaps back to its Start position.
		UnPush_RetryButton.GetComponent<RectTransform>().localPosition = Pos_RetryButton;
	}

	public void ClickDown_BackButton() {
		UnPush_BackButton.GetComponent<RectTransform>().localPosition = Push_BackButton.GetComponent<RectTransform>().localPosition;

	}

	public void ClickUp_BackButton() {
		UnPush_BackButton.GetComponent<RectTransform>().localPosition = Pos_BackButton;
	}


	public void ClickDown_HomeButton() {
		UnPush_HomeButton.GetComponent<RectTransform>().localPosition = Push_HomeButton.GetComponent<RectTransform>().localPosition;

	}

	public void ClickUp_HomeButton() {
		UnPush_HomeButton.GetComponent<RectTransform>().localPosition = Pos_HomeButton;
	}


}
