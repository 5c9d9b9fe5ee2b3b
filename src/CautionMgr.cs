/*
 * Shows the caution object for four seconds, then hides it and starts the opening sequence.
 */
using UnityEngine;

public class CautionMgr : MonoBehaviour {

	public GameObject caution;

	public OpenningMgr openningScript;

	public void CautionStart(){
		caution.SetActive(true);

		Invoke("OpenningStart", 4f);
	}

	void OpenningStart(){
		caution.SetActive(false);

		openningScript.OpenningStart();
	}
}
