/*
 * Moves the buy button's unpressed object onto the pressed object's local position while it is
 * held, and back to the position saved in Start on release.
 */
using UnityEngine;

public class NoAdsBuyPopUp_Mgr : MonoBehaviour {
	
	public GameObject UnPush_BuyButton;
	public GameObject Push_BuyButton;

	private Vector2 Pos_BuyButton;

	// Use this for initialization
	void Start () {
		Pos_BuyButton = UnPush_BuyButton.GetComponent<RectTransform>().localPosition;
	}
	
	public void ClickDown_BuyButton() {
		UnPush_BuyButton.GetComponent<RectTransform>().localPosition = Push_BuyButton.GetComponent<RectTransform>().localPosition;

	}

	public void ClickUp_BuyButton() {
		UnPush_BuyButton.GetComponent<RectTransform>().localPosition = Pos_BuyButton;
	}
}
