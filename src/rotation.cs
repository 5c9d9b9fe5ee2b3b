using UnityEngine;

/// <summary>
/// Adds speed every frame, so the spin rate depends on the frame rate.
/// </summary>
public class rotation : MonoBehaviour {

    public Vector3 speed;

    // Update is called once per frame
    void Update () {
        transform.eulerAngles += speed;
    }
}
