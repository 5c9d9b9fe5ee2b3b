/*
 * Button handler that finds the Lamp's LampMoveManager on first use, asks it to jump, and, if a
 * UIAnimation is set, plays it and sends it Stop after GetMaxTime seconds.
 */
using UnityEngine;

public class FindJump : MonoBehaviour {

    private LampMoveManager Lamp;
    public UIAnimation UIAnimate;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void LampJump()
    {
        if (Lamp == null)
        {
            Lamp = GameObject.Find("Lamp").GetComponent<LampMoveManager>();
        }
        Lamp.OnJumpButton();
        if (UIAnimate != null)
        {
            UIAnimate.Go();
            Invoke("StopAnimate", UIAnimate.GetMaxTime());
        }
    }

    void StopAnimate()
    {
        UIAnimate.SendMessage("Stop");
    }
}
