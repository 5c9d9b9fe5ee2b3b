/*
 * Shows a "+N" star reward panel and closes it 0.2 seconds after a click or Escape press.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetStarPanelManager : MonoBehaviour
{

    public GameObject getStarPanel;
    public Text starCount;
    bool isGetStarPanel = false;

    // Use this for initialization
    void Start()
    {
        // Expects errorPanel-style nesting: a Panel child containing a StarCount Text.
        starCount = getStarPanel.transform.FindChild("Panel").FindChild("StarCount").GetComponent<Text>();
    }

    // Update is called once per frame
    void Update()
    {
        if (isGetStarPanel)
        {
            // Holding the button queues a close on every frame; repeated closes only hide the
            // panel again.
            if (Input.GetMouseButton(0) || Input.GetKeyDown("escape"))
            {
                Invoke("GetStarPanelActiveOff", 0.2f);
            }
        }
    }

    void GetStarPanelActiveOff()
    {
        isGetStarPanel = false;
        GetStarPanelSetActive(false, 0);
    }

    public void GetStarPanelSetActive(bool isActive, int star)
    {
        if (isActive)
        {
            getStarPanel.SetActive(true);
            // For example, 300 stars is shown as "+300".
            starCount.text = "+" + star.ToString();
            isGetStarPanel = true;
        }
        else
        {
            getStarPanel.SetActive(false);
            starCount.text = null;
        }
    }
}
