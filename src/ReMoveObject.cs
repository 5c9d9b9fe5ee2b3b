/*
 * On contact with a "LightBoom" collider, flips the linked SetActive object. An inactive one is
 * activated, an active one tagged "Blackhole" gets BlacKDestry, and any other active one is
 * deactivated. This object then destroys itself, so it acts once.
 */
using UnityEngine;

public class ReMoveObject : MonoBehaviour {


    public GameObject SetActive;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	    
	}

    void OnTriggerEnter(Collider other) {
        if (other.tag == "LightBoom")
        {
            if (!SetActive.activeSelf)
            {
                SetActive.SetActive(true);
            }
            else if (SetActive.tag == "Blackhole")
            {
                SetActive.GetComponent<BlackholeObject>().BlacKDestry();
            }
            else
            {
                SetActive.SetActive(false);
            }
            DestroyObject(gameObject);
        }
    }
}
