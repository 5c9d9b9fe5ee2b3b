/*
 * On its first collision, spawns an explosion effect that is removed after one second, sends Hited
 * to a boss-tagged object with a stronger camera shake, and destroys itself half a second later.
 */
using UnityEngine;

public class ExplosionLight : MonoBehaviour {
    public GameObject pfLightExplosion;

    private bool checkExplosion;

    private void OnCollisionEnter(Collision coll) {
        if(!checkExplosion) {
            Destroy(Instantiate(pfLightExplosion,gameObject.transform.position,Quaternion.identity),1.0f);
            if(coll.gameObject.CompareTag("boss")) {
                coll.gameObject.SendMessage("Hited",SendMessageOptions.DontRequireReceiver);
                CameraController.SetShake(0.1f,0.15f);
            }
            else
                CameraController.SetShake(0.1f,0.05f);
            // The flag stops further contacts during that half second from spawning more
            // explosions.
            checkExplosion = true;
            Destroy(gameObject,0.5f);
        }
    }
}
