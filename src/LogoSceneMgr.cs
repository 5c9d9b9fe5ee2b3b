/*
 * Drives the logo screen: it shows the logo and then hands over to the caution screen, which
 * starts the opening. LogoStart is static, so only the first load in a run shows the logo.
 */
using UnityEngine;

public class LogoSceneMgr : MonoBehaviour {

	public static bool LogoStart = true;

	public GameObject playGroundLogo;

	public OpenningMgr openningScript;

	public CautionMgr cautionScript;

	void Start () {
		if(LogoStart){
			// The logo appears 0.5 s after Start and stays up 4 s before the caution begins.
			Invoke("PlayGroundLogoStart", 0.5f);
		}
		else if(!LogoStart){
		}
	}
	
	void PlayGroundLogoStart(){
		playGroundLogo.SetActive(true);

		Invoke("OpenningStart", 4f);
	}

	void OpenningStart () 
	{
		playGroundLogo.SetActive(false);
		LogoStart = false;

		cautionScript.CautionStart();
	}

	/// <summary>
	/// On Android with a network connection, it waits for GoogleSaveMgr.Init to call Login. Without
	/// a connection, or on the Windows editor or player, it starts the opening at once; other
	/// platforms do nothing.
	/// </summary>
	void GoogleLoginStart(){
		if( Application.platform == RuntimePlatform.Android ){
			if( Application.internetReachability != NetworkReachability.NotReachable ){
				GoogleSaveMgr.Init(new EndLogin(Login));
			}
			else{
				openningScript.OpenningStart();
			}
		}
		else if( Application.platform == RuntimePlatform.WindowsEditor || Application.platform == RuntimePlatform.WindowsPlayer ){
			openningScript.OpenningStart();
		}
	}

	void Login(bool isLogin){
		if(!isLogin){
			openningScript.OpenningStart();
		}
		else{
			openningScript.OpenningStart();
		}
	}
}
