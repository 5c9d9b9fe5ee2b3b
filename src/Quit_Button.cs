/*
 * Closes the application when the yes button is clicked, then logs.
 */
using UnityEngine;

public class Quit_Button : MonoBehaviour {

	public void Click_YesButton()
	{
		Application.Quit();
		Debug.Log("게임 종료");
	}
}
