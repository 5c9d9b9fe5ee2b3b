/*
 * Handles UI events for the cloud save and load menu, the review prompt and the social buttons.
 * The cloud panel holds save and load sub-panels; Escape closes the innermost open one, and while
 * the main panel is open the lamp's AudioSource is muted. Saving and loading go on to UserData.
 * The loading panel is meant to run through CloudLodingOn, then CloudEventResult, then
 * CloudLodingOff, which leaves it ready for the next operation.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;
using UnityEngine.UI;
public class GoolePlayButtonManager : MonoBehaviour
{
	public GameObject[] Objects;
    public GameObject cloudPanel;
    public GameObject cloudSavePanel;
    public GameObject cloudLoadPanel;

	public GameObject cloudLoadingPanel;
	public Text save_load;

    public GameObject _3dLamp;
    public GameObject reviewPanel;
    bool isRank = true;
	void Update()
	{	 
		if (Input.GetKeyDown ("escape"))
		{
            // Each press closes only one layer. An open sub-panel closes first and the method
            // returns; only when neither sub-panel is open does the main panel close, 0.1 s later
            // through Delay.
            if (cloudPanel.activeSelf == true)
            {
                if (cloudSavePanel.activeSelf == true)
                {
                    cloudSavePanel.SetActive(false);
                    return;
                }
                if (cloudLoadPanel.activeSelf == true)
                {
                    cloudLoadPanel.SetActive(false);
                    return;
                }
                Invoke("Delay", 0.1f);
            }
		}
	}

	void Delay()
	{
		CloudPanelSetActive(false);
	}

    
    public void CloudPanelSetActive(bool isActive)
    {
        
        // Muting follows the panel: the lamp's AudioSource stays silent while the panel is open,
        // and closing the panel unmutes it.
        if(isActive == true)
        {
            cloudPanel.SetActive(true);
            _3dLamp.GetComponent<AudioSource>().mute = true;
        }
        else
        {
            cloudPanel.SetActive(false);
            _3dLamp.GetComponent<AudioSource>().mute = false;
        }
    }

    public void CloudSavePanelSetActive(bool isActive)
    {
        if (isActive == true)
        {
            cloudSavePanel.SetActive(true);
        }
        else
        {
            cloudSavePanel.SetActive(false);
        }
    }

    public void CloudLoadPanelSetActive(bool isActive)
    {
        if (isActive == true)
        {
            cloudLoadPanel.SetActive(true);
        }
        else
        {
            cloudLoadPanel.SetActive(false);
        }
    }
	public void CloudSaveButton()
    {
        // Both panels close before the save starts, which also unmutes the lamp's audio.
        CloudSavePanelSetActive(false);
		CloudPanelSetActive(false);
		UserData.Instance.InAppChapterBuyCloudSave();
    }
    public void CloudLoadButton()
    {
        CloudLoadPanelSetActive(false);
		CloudPanelSetActive (false);
		UserData.Instance.CloudLoadButton ();
    }



    public void OnBoard()
    {
        GoolePlayManager.ShowActivet();

        // The login runs only when Social reports no authenticated local user; ShowActivet is
        // called in either case.
        if (Social.localUser.authenticated == false)
        {
            UserData.Instance.GoogleLogin();
        }
    }

    public bool CheckNetwork()
    {
        // Any reachability other than NotReachable, such as carrier data or a local network,
        // counts as online.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return false;
        }
        return true;

    }

	public void CloudLodingOn(string type)
	{
		cloudLoadingPanel.SetActive (true);
		// The panel's first child holds three children: the first is shown while work runs, the
		// second holds the result text, and the third appears along with the result.
		cloudLoadingPanel.transform.GetChild (0).GetChild (0).gameObject.SetActive (true);
		// A type other than Save or Load leaves the previous label text in place.
		if (type == "Save") 
		{
			save_load.text = "Saving";
		}
		else if (type == "Load") 
		{
			save_load.text = "Loading";
		}
	}
	public void CloudEventResult (string type, bool success)
	{
		cloudLoadingPanel.transform.GetChild (0).GetChild (0).gameObject.SetActive (false);
		cloudLoadingPanel.transform.GetChild (0).GetChild (1).gameObject.SetActive (true);
		cloudLoadingPanel.transform.GetChild (0).GetChild (2).gameObject.SetActive (true);
		// An unknown type still swaps which children are shown, but it leaves the result text
		// unchanged.
		if (type == "Save")
		{
			if (success == true) 
			{
				cloudLoadingPanel.transform.GetChild (0).GetChild (1).GetComponent<Text> ().text = "Save Complete!";
			}
			else 
			{
				cloudLoadingPanel.transform.GetChild (0).GetChild (1).GetComponent<Text> ().text = "Save Failure..";
			}
		}
		else if (type == "Load") 
		{
			if (success == true) 
			{
				cloudLoadingPanel.transform.GetChild (0).GetChild (1).GetComponent<Text> ().text = "Load Complete!";
			}
			else 
			{
				cloudLoadingPanel.transform.GetChild (0).GetChild (1).GetComponent<Text> ().text = "Load Failure..";
			}
		}

	}
	public void CloudLodingOff()
	{
		// Clearing the text and hiding both result children puts the panel back in the state that
		// CloudLodingOn expects.
		cloudLoadingPanel.transform.GetChild (0).GetChild (1).GetComponent<Text> ().text = string.Empty;
		cloudLoadingPanel.transform.GetChild (0).GetChild (1).gameObject.SetActive (false);
		cloudLoadingPanel.transform.GetChild (0).GetChild (2).gameObject.SetActive (false);
		cloudLoadingPanel.SetActive (false);
	}

	IEnumerator LodingAnimation()
	{
		yield return new WaitForSeconds(1);
	}
    public void ReviewButton()
    {
        // When offline, the method returns with the review panel still open and the review flag
        // unset.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.zensatra.thelamp");
        UserData.SetReviewCheak(true);
        reviewPanel.SetActive(false);
    }
    public void NoneReviewButton()
    {
        reviewPanel.SetActive(false);
    }

    public void ReviewPanelOn()
    {
        reviewPanel.SetActive(true);
    }

    public void FaceBookButton()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            return;
        }
        // Platforms other than Android and iOS open nothing.
        if (Application.platform == RuntimePlatform.Android)
        {
            Application.OpenURL("fb://page/1000000000000000");
        }
        else if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            Application.OpenURL("fb://page/?id=1000000000000000");
        }
    }
}
