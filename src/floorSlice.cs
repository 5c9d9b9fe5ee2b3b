/*
 * One breakable floor slice holding a top crystal (child 0) and a bottom crystal (child 1). When
 * FloorBreaker enters it, it falls as a physics body and reports to its parent floorSet 2.5 s
 * later. The set then calls ResetFloor, which restores the slice and re-rolls which crystal shows.
 * The DestroyedUpStair broadcast from BatBoss in phase 2 stops top crystals from appearing.
 */
using UnityEngine;
using System.Collections;

public class floorSlice : MonoBehaviour {
    
    private Vector3 startLocalPos;
    private Rigidbody rig;
    private bool isDestroying;
    private bool isExistUpStair = true; //페이즈1 때는 filpSlice가 위치
    private GameObject topCristal;
    private GameObject bottomCristal;
    private Vector3 topCristalStartPos;
    private Vector3 bottomCristalStartPos;
    
	// Use this for initialization
	void Start () {
        startLocalPos = transform.localPosition;
        rig = GetComponent<Rigidbody>();
        rig.useGravity = false;
        rig.isKinematic = true;
        topCristal = transform.GetChild(0).gameObject;
        bottomCristal = transform.GetChild(1).gameObject;
        topCristalStartPos = topCristal.transform.localPosition;
        bottomCristalStartPos = bottomCristal.transform.localPosition;
	}

    /// <summary>
    /// Handler for the DestroyedUpStair broadcast.
    /// </summary>
    void DestroyedUpStair()
    {
        isExistUpStair = false;
        topCristal.SetActive(false);
    }

    void OnTriggerEnter(Collider coll)
    {
        // isDestroying blocks a second break while the current one plays out.
        if(!isDestroying && coll.name == "FloorBreaker")
        {
            isDestroying = true;
            StartCoroutine(DestroyFloor());
        }
    }

    IEnumerator DestroyFloor()
    {
        // The top crystal is moved up to the set's parent so it no longer moves with the falling
        // slice.
        topCristal.transform.parent = transform.parent.parent;
        rig.useGravity = true;
        rig.isKinematic = false;
        rig.angularVelocity = new Vector3(Random.Range(-20.0f, 20.0f), 0f, Random.Range(-10.0f, 10.1f));
        CameraController.SetShake(0.05f, 0.05f);

        yield return new WaitForSeconds(2.5f);

        // The parent must carry floorSet, which resets the group after its second report.
        transform.parent.GetComponent<floorSet>().AddDestroyedNum();
        isDestroying = false;
    }

    public void BossEnd()
    {
        // bottomCristal stays null until Start runs.
        if(bottomCristal!=null)
        bottomCristal.SetActive(false);
    }

    public void ResetFloor()
    {
        rig.useGravity = false;
        rig.isKinematic = true;
        transform.localPosition = startLocalPos;
        // Rotation is set in world space to a fixed −90° about X, not restored from a stored
        // value.
        transform.eulerAngles = new Vector3(-90f, 0f, 0f);
        topCristal.transform.parent = transform;
        if (topCristal.GetComponent<TopCristal>()!=null)
        {
            topCristal.GetComponent<TopCristal>().ResetCristal();
        }

        int rand = Random.Range(0, 3);

        topCristal.SetActive(false);
        bottomCristal.SetActive(false);

        topCristal.transform.localPosition =
            new Vector3(topCristalStartPos.x + Random.Range(-0.4f, 0.41f), topCristalStartPos.y, topCristalStartPos.z);
        bottomCristal.transform.localPosition = 
            new Vector3(bottomCristalStartPos.x + Random.Range(-0.4f, 0.41f), bottomCristalStartPos.y, bottomCristalStartPos.z);

        // While the upper floor exists, rand 1 shows the top crystal, 2 the bottom one and 0
        // neither, one third each. Once it is gone, 0 or 1 shows the bottom crystal (two thirds)
        // and 2 shows none.
        if (isExistUpStair)
        {
            if (rand == 1)
                topCristal.SetActive(true);
            else if (rand == 2)
                bottomCristal.SetActive(true);
        }
        else if (rand != 2)
            bottomCristal.SetActive(true);
    }
}
