/*
 * Gives three UI buttons a pressed look by moving them. Each ClickDown method moves a button's
 * unpressed object onto the local position of its pressed counterpart, and the matching ClickUp
 * moves it back to the position Start saved. The three pairs are independent. No object is shown
 * or hidden here; only where the unpressed one sits changes.
 */
using UnityEngine;

public class BulbStore_Mgr : MonoBehaviour {
	public GameObject UnPush_OneCircle;
	public GameObject Push_OneCircle;
	public GameObject UnPush_ThreeCircle;
	public GameObject Push_ThreeCircle;
	public GameObject UnPush_FiveCircle;
	public GameObject Push_FiveCircle;

	/// <summary>
	/// Held as Vector2, so the z of localPosition is dropped and the restore in ClickUp writes z as
	/// 0.
	/// </summary>
	private Vector2 Pos_OneCircle;
	private Vector2 Pos_ThreeCircle;
	private Vector2 Pos_FiveCircle;

	// Use this for initialization
	void Start () {
		Pos_OneCircle = UnPush_OneCircle.GetComponent<RectTransform>().localPosition;
		Pos_ThreeCircle = UnPush_ThreeCircle.GetComponent<RectTransform>().localPosition;
		Pos_FiveCircle = UnPush_FiveCircle.GetComponent<RectTransform>().localPosition;

	}
	
	public void ClickDown_OneCircle() {
		UnPush_OneCircle.GetComponent<RectTransform>().localPosition = Push_OneCircle.GetComponent<RectTransform>().localPosition;

	}

	public void ClickUp_OneCircle() {
		UnPush_OneCircle.GetComponent<RectTransform>().localPosition = Pos_OneCircle;
	}


	public void ClickDown_ThreeCircle() {
		UnPush_ThreeCircle.GetComponent<RectTransform>().localPosition = Push_ThreeCircle.GetComponent<RectTransform>().localPosition;

	}

	public void ClickUp_ThreeCircle() {
		UnPush_ThreeCircle.GetComponent<RectTransform>().localPosition = Pos_ThreeCircle;
	}

	public void ClickDown_FiveCircle() {
		UnPush_FiveCircle.GetComponent<RectTransform>().localPosition = Push_FiveCircle.GetComponent<RectTransform>().localPosition;

	}

	public void ClickUp_FiveCircle() {
		UnPush_FiveCircle.GetComponent<RectTransform>().localPosition = Pos_FiveCircle;
	}
}
