/*
 * A crystal that the boss can hit once. Awake stores its pose and shows it with a one-in-four
 * chance. A trigger hit damages the boss and lets the crystal fall spinning, and ResetCristal
 * restores the stored pose so floorSlice can reuse it.
 */
using UnityEngine;

public class TopCristal : MonoBehaviour {

    private bool hit;

    private Vector3 startLocalPos;
    private Vector3 startLocalRot;
    public Animator batAnimation;
    public bool initAwake = true;

    void Awake()
    {
        hit = false;
        startLocalPos = transform.localPosition;
        startLocalRot = transform.eulerAngles;

        Rigidbody rig = GetComponent<Rigidbody>();
        rig.isKinematic = true;
        rig.useGravity = false;

        // Random.Range(0, 4) yields 0–3, so a result of 0 is a 25% chance. Setting initAwake to
        // false keeps the crystal hidden.
        if (Random.Range(0, 4) == 0&&initAwake)
        {
            gameObject.SetActive(true);
        }else
        {
            gameObject.SetActive(false);
        }
    }

    void OnTriggerEnter(Collider coll)
    {
        if(!hit&&coll.gameObject.CompareTag("boss"))
        {
            BatBoss batBoss = coll.gameObject.GetComponent<BatBoss>();
            batBoss.HitedCristal();
            // hit makes each crystal count only once until ResetCristal clears it.
            hit = true;
            Rigidbody rig = GetComponent<Rigidbody>();
            rig.isKinematic = false;
            rig.useGravity = true;
            rig.angularVelocity = new Vector3(Random.Range(-20.0f, 20.0f), Random.Range(-10.0f, 10.1f), Random.Range(-10.0f, 10.1f));
            CameraController.SetShake(0.05f, 0.05f);
        }
    }

    public void ResetCristal()
    {
        Rigidbody rig = GetComponent<Rigidbody>();
        rig.isKinematic = true;
        rig.useGravity = false;
        transform.localPosition = startLocalPos;
        transform.eulerAngles = startLocalRot;
        hit = false;
    }
}
