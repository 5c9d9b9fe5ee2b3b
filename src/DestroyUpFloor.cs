/*
 * Receives the destroyUpFloor broadcast from BatBoss. The piece becomes a spinning physics body
 * that collides solidly, then it is handed to Utility's DisapearObject coroutine.
 */
using UnityEngine;

public class DestroyUpFloor : MonoBehaviour {

    void destroyUpFloor()
    {
        Rigidbody rig = GetComponent<Rigidbody>();
        rig.useGravity = true;
        rig.isKinematic = false;
        rig.angularVelocity = new Vector3(Random.Range(-10.0f, 10.0f), 0f, Random.Range(-5.0f, 5.1f));
        triggerOff();
				StartCoroutine(Utility.Instance.DisapearObject(this.gameObject, 1.5f, 1.0f));
    }

    void triggerOff()
    {
        GetComponent<Collider>().isTrigger = false;
    }
}
