/*
 * Destroys its own GameObject removeTime seconds after Start, using Invoke by method name.
 */
using UnityEngine;

public class ef_autoRemover : MonoBehaviour {

    public float removeTime = 3f;

    void Start() {
        Invoke("remove", removeTime);
    }

    void remove() {
        Destroy(gameObject);
    }
}
