/*
 * Gives the Lock2, Lock3 and Lock4 buttons a pressed look. ClickDown moves each unpressed object
 * onto its pressed counterpart's local position, and ClickUp returns it to the position Start
 * saved.
 */
using UnityEngine;

public class StageLock_Mgr : MonoBehaviour {
	public GameObject UnPush_Lock2Button;
	public GameObject Push_Lock2Button;
	private Vector2 Pos_Lock2Button;

	public GameObject UnPush_Lock3Button;
	public GameObject Push_Lock3Button;
	private Vector2 Pos_Lock3Button;

	public GameObject UnPush_Lock4Button;
	public GameObject Push_Lock4Button;
	private Vector2 Pos_Lock4Button;
	// Use this for initialization
	void Start () {
		// All three rest positions are captured at Start, so the buttons must be in their
		// unpressed spots when the scene starts. Otherwise ClickUp returns them to wherever they
		// were then.
		Pos_Lock2Button = UnPush_Lock2Button.GetComponent<RectTransform>().localPosition;
		Pos_Lock3Button = UnPush_Lock3Button.GetComponent<RectTransform>().localPosition;
		Pos_Lock4Button = UnPush_Lock4Button.GetComponent<RectTransform>().localPosition;

	}
	
	public void ClickDown_Lock2Button() {
		// This copies a local position, so the pressed and unpressed objects need the same parent
		// for the button to land where the pressed one is drawn.
		UnPush_Lock2Button.GetComponent<RectTransform>().localPosition = Push_Lock2Button.GetComponent<RectTransform>().localPosition;

	}

	public void ClickUp_Lock2Button() {
		UnPush_Lock2Button.GetComponent<RectTransform>().localPosition = Pos_Lock2Button;
	}

	public void Click_Lock2Button() {
		
	}

	public void ClickDown_Lock3Button() {
		UnPush_Lock3Button.GetComponent<RectTransform>().localPosition = Push_Lock3Button.GetComponent<RectTransform>().localPosition;
	}

	public void ClickUp_Lock3Button() {
		UnPush_Lock3Button.GetComponent<RectTransform>().localPosition = Pos_Lock3Button;
	}

	public void Click_Lock3Button() {
		
	}

	public void ClickDown_Lock4Button() {
		UnPush_Lock4Button.GetComponent<RectTransform>().localPosition = Push_Lock4Button.GetComponent<RectTransform>().localPosition;
	}

	public void ClickUp_Lock4Button() {
		UnPush_Lock4Button.GetComponent<RectTransform>().localPosition = Pos_Lock4Button;
	}

	public void Click_Lock4Button() {

	}

}
