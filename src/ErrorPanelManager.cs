/*
 * Shows one child of errorPanel, chosen by index, and hides the panel and every child 0.1 seconds
 * after the next click or Escape press.
 */
using UnityEngine;

public class ErrorPanelManager : MonoBehaviour {

    public MainTitleManager mainTitleMgr;
    public GameObject errorPanel;
    bool isErrorPanel = false;

    // Use this for initialization
    void Start () {
        mainTitleMgr = GetComponent<MainTitleManager>();
    }

    // Update is called once per frame
    void Update () {
        if (isErrorPanel)
        {
            // GetMouseButton is true on every frame the button is held, so several Delay calls can
            // be queued; each one only closes the panel again.
            if (Input.GetMouseButton(0) || Input.GetKeyDown("escape"))
            {
                Invoke("Delay", 0.1f);
            }
        }
    }

    void Delay()
    {
        // When closing, the type argument is ignored, because every active child is turned off.
        ErrorPanelSetActive(4, false);
    }

    public void ErrorPanelSetActive(int type, bool isActive)
    {
        //패널들중 하나를 키고 끄고 할때
        if (isActive)
        {
            isErrorPanel = true;
            errorPanel.SetActive(true);
            // The type is a child index under errorPanel; ChapterManager passes 0 and 2.
            errorPanel.transform.GetChild(type).gameObject.SetActive(true);
        }
        else
        {
            errorPanel.SetActive(false);
            for(int i = 0; i<errorPanel.transform.childCount; i++)
            {
                if (errorPanel.transform.GetChild(i).gameObject.activeSelf)
                {
                    errorPanel.transform.GetChild(i).gameObject.SetActive(false);
                }
            }
            isErrorPanel = false;
        }
    }
}
