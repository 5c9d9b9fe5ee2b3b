/*
 * A pickup that flies to the bat when the player touches it, deals light energy damage there, then
 * returns to its original parent inactive. isThrowed blocks a second pickup during the flight and
 * the short reset delay.
 */
using UnityEngine;
using System.Collections;

public class BatLightEnergy : MonoBehaviour {
    
    public Animator batAnimation;

    public float ReSetTime = 0.4f;
    private Transform parent;

    private bool isThrowed;
    private Vector3 destPos;

    private BatBoss batBoss;

    // Use this for initialization
    void Start () {
        parent = transform.parent;
        // StageData slot 0 is expected to hold the bat.
        batBoss = StageData.Instance.data[0].GetComponent<BatBoss>();
    }
	
    void OnTriggerEnter(Collider coll)
    {
        if (coll.CompareTag("Player") && !isThrowed)
        {
            transform.parent = StageData.Instance.data[1].transform; // Stage3을 조작해야하기 때문.
            MoveToBat();
        }
    }

    void MoveToBat()
    {
        // The bat's position is sampled once, at throw time, so the tween does not follow later
        // bat movement.
        updateBatPos();

        Hashtable hash = new Hashtable();
        hash.Add("islocal",true);
        hash.Add("position", destPos);
        hash.Add("easetype", iTween.EaseType.easeInOutCirc);
        hash.Add("time", 1.5f);
        hash.Add("oncompletetarget", gameObject);
        hash.Add("oncomplete", "EndMove");
        iTween.MoveTo(gameObject, hash);
        isThrowed = true;
    }
    void updateBatPos()
    {
        destPos = StageData.Instance.data[0].transform.localPosition;
    }
    void EndMove()
    {
        CameraController.SetShake(0.3f, 0.1f);
        batBoss.HitedLightEnergy();
        Invoke("Reset",ReSetTime);
    }

    void Reset()
    {
        transform.parent = parent;
        gameObject.SetActive(false);
        isThrowed = false;
    }
}
