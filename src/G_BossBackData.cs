/*
 * Runs a boss's "back" phase. BossBackStart lowers the boss to y=10 and starts one attack
 * sequence: either five timed missile volleys or a clone attack in which two clones spin under
 * beams. Each sequence ends by clearing spawned effects and calling BossBackReturn, which raises
 * the boss to y=22. It then hands control to G_BossData and, 3 seconds later, to G_BossManager.
 * Spawned missiles and effects are parented under gBossEffTemp so that BossEffectTempReset can
 * destroy them together.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class G_BossBackData : MonoBehaviour {

    public G_BossData gBossData;
    public G_BossManager gBossMgr;

    /// <summary>
    /// Container for spawned missiles and effects; its AudioSource plays each missile launch, and
    /// its children are cleared by BossEffectTempReset.
    /// </summary>
    public GameObject gBossEffTemp;
    public GameObject G_BossClone;

    /// <summary>
    /// Slot 0 is toggled on and off as the floating charge effect; slot 1 is instantiated under the
    /// "EffPos" child after the clones appear.
    /// </summary>
    public GameObject[] cloneCreateEff;
    /// <summary>
    /// missileData roles as used below: 0 is the missile prefab, 1 supplies the spawn position and
    /// rotation, 2 is the launch effect, and 3 is the falling missile group. temp_BossClon holds
    /// the two live clones; it is null after BossCloneDestroy.
    /// </summary>
    public GameObject[] missileData, temp_BossClon = new GameObject[2];
    public GameObject bossClone_Beam, bossClone_Beam2, bossClone_Beam3;

    public AudioClip cloneSound;

	void Start () {
		
	}
	
    /// <summary>
    /// backNum 2 and 3 both run AttackBack2; any other value only starts the descent.
    /// </summary>
    public IEnumerator BossBackStart(int backNum)
    {
        Hashtable hash = new Hashtable();
        hash.Add("y", 10);
        hash.Add("speed", 10f);
        hash.Add("easetype", iTween.EaseType.linear);
        iTween.MoveTo(gameObject, hash);

        if (backNum == 1)
        {
            StartCoroutine(AttackBack1());
        }
        else if (backNum == 2)
        {
            StartCoroutine(AttackBack2());
        }
        else if (backNum == 3)
        {
            StartCoroutine(AttackBack2());
        }
        yield return 0;
    }

    /// <summary>
    /// Waits 2 seconds so the climb to y=22 at speed 10 can progress before G_BossData takes over.
    /// </summary>
    IEnumerator BossBackReturn()
    {
        Hashtable hash = new Hashtable();
        hash.Add("y", 22);
        hash.Add("speed", 10f);
        hash.Add("easetype", iTween.EaseType.linear);
        iTween.MoveTo(gameObject, hash);

        yield return new WaitForSeconds(2f);
        StartCoroutine(gBossData.BackBossRetrun());
        yield return 0;
    }

    /// <summary>
    /// Volleys start at 1.5, 3, 4.5, 6 and 7.5 seconds and alternate types 1 and 2. The last volley
    /// drops at about 11.7 seconds (7.5 + 0.7 + 3.5), so the reset at 14.5 seconds comes after
    /// every drop.
    /// </summary>
    IEnumerator AttackBack1()
    {
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(BossMissileAttack(1));                   // 미사일 공격 1 
        yield return new WaitForSeconds(1.5f);         
        StartCoroutine(BossMissileAttack(2));                   // 미사일 공격 2 
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(BossMissileAttack(1));                   // 미사일 공격 1 
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(BossMissileAttack(2));                   // 미사일 공격 2 
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(BossMissileAttack(1));                   // 미사일 공격 1 
        yield return new WaitForSeconds(7f);

        BossEffectTempReset();
        StartCoroutine(BossBackReturn());
        yield return new WaitForSeconds(3f);
        StartCoroutine(gBossMgr.BossAttack(1));
        yield return 0;
    }

    /// <summary>
    /// The 20-second wait covers BossCloneAttack's own timeline, which ends its cleanup about 19
    /// seconds after it starts.
    /// </summary>
    IEnumerator AttackBack2()
    {
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(BossCloneAttack());                   // 분신 공격
        yield return new WaitForSeconds(20f);
        StartCoroutine(BossBackReturn());
        yield return new WaitForSeconds(3f);
        StartCoroutine(gBossMgr.BossAttack(1));
        yield return 0;
    }

    IEnumerator AttackBack3()
    {
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(BossCloneAttack());                   // 분신 공격
        yield return new WaitForSeconds(20f);
        StartCoroutine(BossBackReturn());
        yield return new WaitForSeconds(3f);
        StartCoroutine(gBossMgr.BossAttack(1));
        yield return 0;
    }

    /// <summary>
    /// Timeline: Defend pose and charge effect for 2 seconds, then the clones are created; 0.5
    /// seconds later the second creation effect is attached to "EffPos".
    /// </summary>
    IEnumerator BossCloneAttack()
    {
        GetComponent<Animator>().SetBool("Defend", true);
        yield return new WaitForSeconds(0.5f);
        cloneCreateEff[0].SetActive(true);
        yield return new WaitForSeconds(1.5f);
        cloneCreateEff[0].SetActive(false);     // 공중에 떠있는 분신 제거
        GetComponent<Animator>().SetBool("Defend", false);
        BossCloneCreate();
        yield return new WaitForSeconds(0.5f);
        GameObject createEff = Instantiate(cloneCreateEff[1], transform.FindChild("EffPos").position, Quaternion.identity) as GameObject;
        createEff.transform.parent = transform.FindChild("EffPos");
    }

    /// <summary>
    /// Spawns the launch effect at the missile spawn point and two clones at the boss's pose under
    /// the boss's parent. It sends them out to x=-16.8 and x=3.8, then starts the beam attack.
    /// </summary>
    void BossCloneCreate()  // 분신 생성
    {
        GameObject temp = Instantiate(missileData[2], missileData[1].transform.position, missileData[1].transform.rotation) as GameObject;
        
        temp_BossClon[0] = Instantiate(G_BossClone, transform.position, transform.rotation) as GameObject;
        temp_BossClon[1] = Instantiate(G_BossClone, transform.position, transform.rotation) as GameObject;

        temp_BossClon[0].transform.parent = transform.parent;
        temp_BossClon[1].transform.parent = transform.parent;

        StartCoroutine(BossCloneMove(temp_BossClon[0], -16.8f));
        StartCoroutine(BossCloneMove(temp_BossClon[1], 3.8f));

        StartCoroutine(BossCloneAttackStart());
    }

    /// <summary>
    /// With isDestroy set, iTween calls BossCloneDestroy on this object when the move finishes,
    /// which removes both clones at once.
    /// </summary>
    IEnumerator BossCloneMove(GameObject clone, float posX, bool isDestroy = false)
    {
        yield return new WaitForSeconds(0.5f);
        NewSoundMgr.instance.PlayBossSound(cloneSound);

        Hashtable hash = new Hashtable();
        hash.Add("x", posX);
        hash.Add("speed", 4f);
        if (isDestroy)
        {
            hash.Add("oncompletetarget", gameObject);
            hash.Add("oncomplete", "BossCloneDestroy");
        }
        iTween.MoveTo(clone, hash);
        yield return 0;
    }

    void BossCloneDestroy()
    {
        Destroy(temp_BossClon[0]);
        Destroy(temp_BossClon[1]);
        temp_BossClon[0] = null;
        temp_BossClon[1] = null;
    }

    /// <summary>
    /// Relative to clone creation: the first beam and the spin animation start at 2 seconds, the
    /// side beams at 3, the damage at 3.5, the beam shrink at 13.5, and the stop and recall at
    /// 14.5. Effects are cleared at 17 seconds.
    /// </summary>
    IEnumerator BossCloneAttackStart()
    {
        yield return new WaitForSeconds(2f);
        GetComponent<Animator>().SetBool("Summon Snow Storm", true);
        bossClone_Beam.SetActive(true);
        temp_BossClon[0].GetComponent<Animator>().SetBool("Spin Attack", true);
        temp_BossClon[1].GetComponent<Animator>().SetBool("Spin Attack", true);

        yield return new WaitForSeconds(1f);

        bossClone_Beam2.SetActive(true);
        bossClone_Beam3.SetActive(true);
        StartCoroutine(beamScaleUp());

        yield return new WaitForSeconds(0.5f);
        // 실제 공격 시작
        StartCoroutine(temp_BossClon[0].GetComponent<G_CloneSpinAttack>().AttackStart());
        // Only the second clone's soundTime is set, and it must be assigned before its AttackStart
        // begins.
        temp_BossClon[1].GetComponent<G_CloneSpinAttack>().soundTime = 0.25f;
        StartCoroutine(temp_BossClon[1].GetComponent<G_CloneSpinAttack>().AttackStart());

        // 빔 삭제
        yield return new WaitForSeconds(10);
        StartCoroutine(beamScaleDown());
        yield return new WaitForSeconds(1f);
        bossClone_Beam2.SetActive(false);
        bossClone_Beam3.SetActive(false);
        temp_BossClon[0].GetComponent<G_CloneSpinAttack>().isAttack = false;
        temp_BossClon[1].GetComponent<G_CloneSpinAttack>().isAttack = false;
        temp_BossClon[0].GetComponent<Animator>().SetBool("Spin Attack", false);
        temp_BossClon[1].GetComponent<Animator>().SetBool("Spin Attack", false);
        // 보스 포즈 원상복귀
        bossClone_Beam.SetActive(false);
        GetComponent<Animator>().SetBool("Summon Snow Storm", false);
        // Both clones return to x=-6.8; only the first carries the destroy callback, so both are
        // destroyed when its tween completes.
        StartCoroutine(BossCloneMove(temp_BossClon[0], -6.8f, true));
        StartCoroutine(BossCloneMove(temp_BossClon[1], -6.8f));
        yield return new WaitForSeconds(2.5f);
        BossEffectTempReset();
        yield return 0;
    }

    /// <summary>
    /// Grows the inner beam child's Y scale by 0.02 per frame, about 50 frames. The last value
    /// written is about 0.98.
    /// </summary>
    IEnumerator beamScaleUp()
    {
        float i = 0;
        while (i < 1)
        {
            bossClone_Beam2.transform.GetChild(0).GetChild(0).localScale = new Vector3(1f, i, 1f);
            bossClone_Beam3.transform.GetChild(0).GetChild(0).localScale = new Vector3(1f, i, 1f);
            yield return 0;
            i += 0.02f;
        }
    }

    /// <summary>
    /// Mirrors beamScaleUp. The beams are deactivated 1 second after it starts, about when its
    /// roughly 50 frames end.
    /// </summary>
    IEnumerator beamScaleDown()
    {
        float i = 1;
        while (i > 0)
        {
            bossClone_Beam2.transform.GetChild(0).GetChild(0).localScale = new Vector3(1f, i, 1f);
            bossClone_Beam3.transform.GetChild(0).GetChild(0).localScale = new Vector3(1f, i, 1f);
            yield return 0;
            i -= 0.02f;
        }
    }

    /// <summary>
    /// The 0.7-second wait lets the "Cast Spell" animation play before the missiles spawn.
    /// </summary>
    IEnumerator BossMissileAttack(int type)
    {
        GetComponent<Animator>().SetTrigger("Cast Spell");
        yield return new WaitForSeconds(0.7f);
        BossMissileCreate();
        StartCoroutine(MissileMoveDownStart(type));
    }

    void BossMissileCreate()    // 미사일 생성
    {
        GameObject temp = Instantiate(missileData[2], missileData[1].transform.position, missileData[1].transform.rotation) as GameObject;
        temp.transform.parent = gBossEffTemp.transform;
        gBossEffTemp.GetComponent<AudioSource>().Play();
        // Fifteen missiles each follow iTween paths "g_boss1" to "g_boss15" over 3 seconds, so
        // path index i uses the name "g_boss" + (i + 1).
        GameObject[] bossMissile = new GameObject[15];
        for (int i = 0; i < bossMissile.Length; i++)
        {
            bossMissile[i] = Instantiate(missileData[0], missileData[1].transform.position, missileData[1].transform.rotation) as GameObject;
            bossMissile[i].transform.parent = gBossEffTemp.transform;
            iTween.MoveTo(bossMissile[i], iTween.Hash("path", iTweenPath.GetPath("g_boss" + (i + 1)), "time", 3f, "easetype", iTween.EaseType.linear));
        }
    }

    IEnumerator MissileMoveDownStart(int type)
    {
        // The 3.5-second delay outlasts the 3-second path flight. Type 1 drops the group at x=0
        // and type 2 drops it at x=0.35, both at y=8.
        yield return new WaitForSeconds(3.5f);
        if (type == 1)
        {
            GameObject missiles = Instantiate(missileData[3], new Vector3(0, 8, 0), Quaternion.identity) as GameObject;
            missiles.transform.parent = gBossEffTemp.transform;
        }
        else if (type == 2)
        {
            GameObject missiles = Instantiate(missileData[3], new Vector3(0.35f, 8, 0), Quaternion.identity) as GameObject;
            missiles.transform.parent = gBossEffTemp.transform;
        }
    }

    void BossEffectTempReset()
    {
        // Index-based removal works because Destroy is deferred until the end of the frame, so
        // childCount does not shrink inside the loop.
        for (int i = 0; i < gBossEffTemp.transform.childCount; i++)
        {
            Destroy(gBossEffTemp.transform.GetChild(i).gameObject);
        }
    }
}
