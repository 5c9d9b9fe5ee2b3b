/*
 * Applies the press-and-release position swap to six UI buttons: a yes button and a no button for
 * each of the groups numbered 1, 3 and 5. Each button has an unpressed object, a pressed object
 * whose local position is the only thing read from it, and a rest position saved in Start. A
 * ClickUp restores only its own button, so each ClickDown needs its matching ClickUp.
 */
using UnityEngine;

public class LifePopUp_Mgr : MonoBehaviour {
	
	public GameObject UnPush_1YesButton;
	public GameObject Push_1YesButton;
	public GameObject UnPush_1NoButton;
	public GameObject Push_1NoButton;

	public GameObject UnPush_3YesButton;
	public GameObject Push_3YesButton;
	public GameObject UnPush_3NoButton;
	public GameObject Push_3NoButton;

	public GameObject UnPush_5YesButton;
	public GameObject Push_5YesButton;
	public GameObject UnPush_5NoButton;
	public GameObject Push_5NoButton;

	/// <summary>
	/// These six rest positions are filled only in Start, so a ClickUp before Start restores to
	/// local (0,0). The z component is also lost through Vector2.
	/// </summary>
	private Vector2 Pos_1YesButton;
	private Vector2 Pos_1NoButton;
	private Vector2 Pos_3YesButton;
	private Vector2 Pos_3NoButton;
	private Vector2 Pos_5YesButton;
	private Vector2 Pos_5NoButton;

	// Use this for initialization
	void Start () {
		Pos_1YesButton = UnPush_1YesButton.GetComponent<RectTransform>().localPosition;
		Pos_1NoButton = UnPush_1NoButton.GetComponent<RectTransform>().localPosition;
		Pos_3YesButton = UnPush_3YesButton.GetComponent<RectTransform>().localPosition;
		Pos_3NoButton = UnPush_3NoButton.GetComponent<RectTransform>().localPosition;
		Pos_5YesButton = UnPush_5YesButton.GetComponent<RectTransform>().localPosition;
		Pos_5NoButton = UnPush_5NoButton.GetComponent<RectTransform>().localPosition;
	}
	
	public void ClickDown_1YesButton() {
		// This copies a local position, so both objects must share a parent for the pressed spot
		// to match what is seen on screen.
		UnPush_1YesButton.GetComponent<RectTransform>().localPosition = Push_1YesButton.GetComponent<RectTransform>().localPosition;

	}

	public void ClickUp_1YesButton() {
		// Releasing without a prior press does no harm; it just rewrites the saved rest position.
		UnPush_1YesButton.GetComponent<RectTransform>().localPosition = Pos_1YesButton;
	}

	public void ClickDown_1NoButton() {
		UnPush_1NoButton.GetComponent<RectTransform>().localPosition = Push_1NoButton.GetComponent<RectTransform>().localPosition;

	}

	public void ClickUp_1NoButton() {
		UnPush_1NoButton.GetComponent<RectTransform>().localPosition = Pos_1NoButton;
	}


	public void ClickDown_3YesButton() {
		UnPush_3YesButton.GetComponent<RectTransform>().localPosition = Push_3YesButton.GetComponent<RectTransform>().localPosition;

	}

	public void ClickUp_3YesButton() {
		UnPush_3YesButton.GetComponent<RectTransform>().localPosition = Pos_3YesButton;
	}

	public void ClickDown_3NoButton() {
		UnPush_3NoButton.GetComponent<RectTransform>().localPosition = Push_3NoButton.GetComponent<RectTransform>().localPosition;

	}

	public void ClickUp_3NoButton() {
		UnPush_3NoButton.GetComponent<RectTransform>().localPosition = Pos_3NoButton;
	}

	public void ClickDown_5YesButton() {
		UnPush_5YesButton.GetComponent<RectTransform>().localPosition = Push_5YesButton.GetComponent<RectTransform>().localPosition;

	}

	public void ClickUp_5YesButton() {
		UnPush_5YesButton.GetComponent<RectTransform>().localPosition = Pos_5YesButton;
	}

	public void ClickDown_5NoButton() {
		UnPush_5NoButton.GetComponent<RectTransform>().localPosition = Push_5NoButton.GetComponent<RectTransform>().localPosition;

	}

	public void ClickUp_5NoButton() {
		UnPush_5NoButton.GetComponent<RectTransform>().localPosition = Pos_5NoButton;
	}
}
