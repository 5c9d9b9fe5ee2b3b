/*
 * A web that slows the player while they are inside it. MoveTo tweens it to a world position; on
 * arrival it stops rotating and sets its x rotation to -90. It then fades over one second after a
 * five-second delay, and its parent is destroyed after six seconds. Entering adds a Slow with this
 * slowRate unless one exists, and leaving or destroying this web removes it.
 */
using UnityEngine;
using System.Collections;

public class Web : MonoBehaviour {
    public float slowRate = 0.5f;

    private Collider lampColl;
    private NcRotation rot;

    void Start() {
        rot = gameObject.transform.parent.GetComponent<NcRotation>();
        lampColl = null;
    }

    private void OnTriggerEnter(Collider coll) {
        if(coll.CompareTag("Player")) {
            // An existing Slow, such as one from an overlapping web, is left alone and the player
            // is not recorded, so this web's destruction won't remove it.
            if(coll.GetComponent<Slow>()) return;
            Slow script = coll.gameObject.AddComponent<Slow>();
            script.slowRate = slowRate;
            lampColl = coll;
        }
    }
    private void OnTriggerExit(Collider coll) {
        if(coll.CompareTag("Player"))
            RestoreSlow(coll);
    }

    public void MoveTo(Vector3 dest) {
        Hashtable Move = new Hashtable();
        Move.Add("position",dest);
        Move.Add("islocal",false);
        Move.Add("easetype",iTween.EaseType.linear);
        Move.Add("speed",3f);
        Move.Add("oncomplete","endMove");
        iTween.MoveTo(gameObject,Move);
    }

    void endMove() {
        Destroy(rot);
        transform.eulerAngles = new Vector3(-90,transform.eulerAngles.y,0);
        StartCoroutine(Utility.Instance.DisapearObject(gameObject,1.0f,5.0f));
        Destroy(transform.parent.gameObject,6.0f);
    }

    void OnDestroy() {
        if(lampColl)
            RestoreSlow(lampColl);
    }

    private void RestoreSlow(Collider coll) {
        Slow script = coll.GetComponent<Slow>();
        if(script) {
            Destroy(script);
            // Forgetting the collider keeps OnDestroy from trying to remove the slow again.
            lampColl = null;
        }
    }
}
