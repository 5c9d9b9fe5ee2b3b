/*
 * Runs a tutorial step the first time a "Player" reaches this object through a trigger or a
 * collision while the joystick check is off. It waits 3.2 seconds, shows the jump button and
 * label, enables jumping on the lamp through TJump(true) and pulses the label. The check flag
 * makes it fire only once.
 */
using UnityEngine;
using System.Collections;

public class Stage1JumpT : MonoBehaviour {

    public Stage1StartAction Action;
    private LampMoveManager MoveManager;
    private GameObject lamp;
    private GameObject Jump;

    private bool check;

	// Use this for initialization
	void Start () {
        lamp = GameObject.Find("Lamp");
        MoveManager  = lamp.GetComponent<LampMoveManager>();
        Jump = GameObject.Find("Tutorial").transform.FindChild("JumpLable").gameObject;
        
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (check)
        {
            return;
        }
        if (other.tag != "Player")
        {
            return;
        }
        // Returns before check is set, so a later contact can still start the step.
        if (Action.GetJoyStickCheck())
        {
            return;
        }
        check = true;
        // Invoke calls Setting by name, so renaming that method silently breaks the delay.
        Invoke("Setting", 3.2f);
    }

    void OnCollisionEnter(Collision other)
    {
        if (check)
        {
            return;
        }
        if (other.transform.tag != "Player")
        {
            return;
        }
        if (Action.GetJoyStickCheck())
        {
            return;
        }
        check = true;
        Invoke("Setting", 3.2f);
    }

    void Setting()
    {
        Action.jumpButton.SetActive(true);
        Jump.SetActive(true);
        StartCoroutine(JumpOn(Jump.GetComponent<UILabel>()));
        MoveManager.TJump(true);
    }

    IEnumerator JumpOn(UILabel label)
    {
        // JumpOn and JumpOff restart each other, pulsing alpha between 0.5 and 1 over about 50
        // frames each way. The loop ends only when Jump is inactive at the start of a pass.
        if (Jump.activeSelf)
        {
            for (float i = 0.5f; i <= 1; i += 0.01f)
            {
                Color color = new Vector4(1, 1, 1, i);
                label.color = color;
                yield return null;
            }
            StartCoroutine(JumpOff(label));
        }

    }
    IEnumerator JumpOff(UILabel label)
    {
        if (Jump.activeSelf)
        {
            for (float i = 1; i >= 0.5f; i -= 0.01f)
            {
                Color color = new Vector4(1, 1, 1, i);
                label.color = color;
                yield return null;
            }
            StartCoroutine(JumpOn(label));
        }

    }
}
