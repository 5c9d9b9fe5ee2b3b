/*
 * After each frame's updates, turns the object to the main camera's angles offset by its own
 * starting rotation.
 */
using UnityEngine;

public class Billboard1 : MonoBehaviour {
    Vector3 startRot;
    void Start()
    {
        startRot = transform.localEulerAngles;
    }
    void LateUpdate()
    {
        transform.localEulerAngles = Camera.main.transform.eulerAngles + startRot;
    }
}
