/*
 * Switches a goal marker on while an object tagged "TestLight" touches it and off when that object
 * leaves. It also switches the marker on for 1.7 seconds when a "LightObject" touches it. Trigger
 * and collision callbacks share the same branches. Go enables the linked audio source, object,
 * light and mesh and attaches a GoalScript, and Exit undoes all of it.
 */
using UnityEngine;

public class NewStageFihshObject : MonoBehaviour {

    public Light LIGHT;
    public GameObject Object;
    public MeshRenderer Mesh;
    public AudioSource Source;


    void OnTriggerEnter(Collider collider)
    {
        if (collider.gameObject.CompareTag("TestLight"))
        {
            Go();
        }
        else if (collider.gameObject.CompareTag("LightObject"))
        {
            Go();
            // No exit handler checks "LightObject", so this timed call is what switches the marker
            // off.
            Invoke("Exit", 1.7f);
        }
    }
    void OnCollisionEnter(Collision collider)
    {
        if (collider.gameObject.CompareTag("TestLight"))
        {
            Go();
        }
        else if (collider.gameObject.CompareTag("LightObject"))
        {
            Go();
            
            Invoke("Exit", 1.7f);
        }
    }

    void OnTriggerExit(Collider collider)
    {
        if (collider.gameObject.CompareTag("TestLight"))
        {
            Exit();
        }
    }

    void OnCollisionExit(Collision collider)
    {
        if (collider.gameObject.CompareTag("TestLight"))
        {
            Exit();
        }
    }

    void Go()
    {
        Source.enabled = true;
        Object.SetActive(true);
        LIGHT.enabled = true;
        Mesh.enabled = true;
        // The GoalScript is added only when absent, so repeated contacts reuse one copy; Setting
        // still runs on every Go.
        if (gameObject.GetComponent<GoalScript>() == null)
        {
            gameObject.AddComponent<GoalScript>();
        }
        gameObject.GetComponent<GoalScript>().Setting();
    }

    void Exit()
    {

        Source.enabled = false;
        Object.SetActive(false);
        LIGHT.enabled = false;
        Mesh.enabled = false;
        if (gameObject.GetComponent<GoalScript>() != null)
        {
            DestroyObject(gameObject.GetComponent<GoalScript>());
        }
    }

}
