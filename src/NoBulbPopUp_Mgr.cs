/*
 * Gives three popup buttons a pressed look by moving each unpushed graphic onto its pushed
 * counterpart's local position while held, then back on release. Start caches the unpushed
 * positions, so it has to run before any ClickUp handler. Only Click_Purchase changes game state,
 * by setting the shop flag on UserData.
 */
using UnityEngine;

public class NoBulbPopUp_Mgr : MonoBehaviour {
	public GameObject UnPush_Retry;
	public GameObject Push_Retry;

	/// <summary>
	/// Stored as Vector2, so restoring it through localPosition sets z to 0.
	/// </summary>
	Vector2 Pos_Retry;
	
	public GameObject UnPush_Purchase;
	public GameObject Push_Purchase;
	
	Vector2 Pos_Purchase;

	public GameObject UnPush_Home;
	public GameObject Push_Home;

	Vector2 Pos_Home;
	// Use this for initialization
	void Start () {
		Pos_Retry = UnPush_Retry.GetComponent<RectTransform>().localPosition;
		Pos_Purchase = UnPush_Purchase.GetComponent<RectTransform>().localPosition;
		Pos_Home = UnPush_Home.GetComponent<RectTransform>().localPosition;
	}
	
	public void ClickDown_Retry()
	{
		// Copies the pressed graphic's position instead of offsetting, so both graphics must share
		// a parent for local positions to match.
		UnPush_Retry.GetComponent<RectTransform>().localPosition = Push_Retry.GetComponent<RectTransform>().localPosition;
	}
	
	public void ClickUp_Retry()
	{
		UnPush_Retry.GetComponent<RectTransform>().localPosition = Pos_Retry;
	}
	
	public void Click_Retry()
	{
	}

	public void ClickDown_Purchase()
	{
		UnPush_Purchase.GetComponent<RectTransform>().localPosition = Push_Purchase.GetComponent<RectTransform>().localPosition;
	}
	
	public void ClickUp_Purchase()
	{
		UnPush_Purchase.GetComponent<RectTransform>().localPosition = Pos_Purchase;
	}
	
	public void Click_Purchase()
	{
		// Sets the shared UserData shop flag; nothing else here reacts to it.
		UserData.Instance.isShop = true;
	}

	public void ClickDown_Home()
	{
		UnPush_Home.GetComponent<RectTransform>().localPosition = Push_Home.GetComponent<RectTransform>().localPosition;
	}
	
	public void ClickUp_Home()
	{
		UnPush_Home.GetComponent<RectTransform>().localPosition = Pos_Home;
	}
	
	public void Click_Home()
	{
	}
}
