/*
 * Runs one boss's combat. Each attack coroutine spawns timed effects, sets isDamage while it
 * plays, and when it ends hands control back to G_BossManager.BossAttack(2) for a back attack.
 * Update shows the shield whenever isDamage is false. Light-arrow hits during an attack therefore
 * cost HP, and hits between attacks only play the shield sound. Damage flows from OnCollisionEnter
 * through BossDamaged to BossHPCheck. At zero HP, BossHPCheck stops this object's coroutines,
 * leaves a dead-boss copy beside it and starts the manager's death sequence. Start must run before
 * any attack or hit, because it fills the UI, animator and bullet generator references.
 */
using UnityEngine;
using System.Collections;

public class G_BossData : MonoBehaviour {

    private UIController bossHpUI;//보스 체력 UI가져옴
    public GameObject playerEffTemp;//플레이어 이펙트
    public G_BossManager gBossMgr;
    public G_BossBackData gBackBoss;
    public GameObject lamp;
    public GameObject dieBoss;

    //체력
    public int gBossHp;//보스 체력
    /// <summary>
    /// Subtracted whole on every successful hit. For example, gBossHp 100 with gBossDamageHP 10
    /// ends the fight on the tenth hit.
    /// </summary>
    public int gBossDamageHP;//보스가 한 번에 받을 수 있는 데미지
    public GameObject bossDamageEff;
    public GameObject bossDamagefailEff;
    /// <summary>
    /// True only while an attack coroutine runs. Update reads it every frame for the shield, and
    /// OnCollisionEnter reads it to choose between a hit and a block.
    /// </summary>
    public bool isDamage = false;
    public GameObject shildObject;

    //공격
    public GameObject[] gBossEff;
    public Transform[] gBossEffPos;
    private Animator gBossAnimation;


    //랜덤 데이터
    public GameObject floorsPos;
    public GameObject[] attackData1;//atack1에 필요한 여러 이펙트들(0:땅에 not표시,1:땅에 나타나는 이펙트,2:초록색 광선,3:붉은색 광선)
    public GameObject[] attackData2;//atack2에 필요한 여러 이펙트들
    public GameObject attack2CreatePos;
    public Transform attack2EndPos1;
    public Transform attack2EndPos2;
    public GameObject attack2StartEff;
    public GameObject bulletGenerator;
    private B_BulletGenerator buuletGeneratorScript;
    public GameObject bulletEff;
    public static event bulletClearHandler OnBulletClear;
    public delegate void bulletClearHandler();

    //각종 사운드
    public AudioClip spellSound;
    public AudioClip jumpSound;
    public AudioClip bulletSound;
    public AudioClip attack2Sound;


    // Use this for initialization
    void Start()
    {
        // Requires a scene object named UIController that carries a UIController component.
        bossHpUI = GameObject.Find("UIController").GetComponent<UIController>();
        gBossAnimation = GetComponent<Animator>();
        // Replaces any Lamp set in the Inspector with the scene object named Lamp, whose LampInfo
        // is read by BossHPCheck.
        lamp = GameObject.Find("Lamp");
        buuletGeneratorScript = bulletGenerator.GetComponent<B_BulletGenerator>();

    }

    void Update()
    {
        // Set every frame, so any change to isDamage shows on the shield by the next frame.
        if (isDamage)
        {
            shildObject.SetActive(false);
        }
        else
        {
            shildObject.SetActive(true);
        }
    }

    //램프의 빛 화살에 맞음 : 공격 중(방패가 꺼짐)이면 피해, 아니면 방패가 막음
    void OnCollisionEnter(Collision coll)
    {
        if (coll.gameObject.CompareTag("LightBoom"))
        {
            // The hit effect is placed at playerEffTemp, not at the contact point.
            StartCoroutine(isDamage ? BossDamaged(playerEffTemp) : BossDamageFail(playerEffTemp));
        }
    }

    public IEnumerator BossHpUIStart()
    {
        bossHpUI.BossHpStart();
        yield return 0;
    }

    public IEnumerator BossHpUIEnd()
    {
        bossHpUI.BossHpEnd();
        yield return 0;
    }

    public IEnumerator BossDamageFail(GameObject effPos)
    {
        shildObject.GetComponent<AudioSource>().Play();
        yield return 0;
    }

    /// <summary>
    /// Applies one fixed hit. The effect is parented to effPos so it follows it, HP and the UI bar
    /// drop by the same gBossDamageHP, and then BossHPCheck decides whether the boss dies.
    /// </summary>
    public IEnumerator BossDamaged(GameObject effPos)
    {
        GameObject damageEff = Instantiate(bossDamageEff, effPos.transform.position, Quaternion.identity) as GameObject;
        damageEff.transform.parent = effPos.transform;
        gBossHp -= gBossDamageHP;
        bossHpUI.BossHpDownSet(gBossDamageHP);
        StartCoroutine(BossHPCheck());
        CameraController.SetShake(0.15f, 0.01f);
        yield return 0;
    }

    IEnumerator BossHPCheck()
    {
        Debug.Log("BossHP : " + gBossHp);
        // Uses <= so that a final hit taking HP below zero still counts as death.
        if (gBossHp <= 0)
        {
            // When GetDieCheck returns true, the death sequence is skipped for this hit. HP stays
            // at or below zero, so the next successful hit checks again.
            if (lamp.GetComponent<LampInfo>().GetDieCheck())
            {
                yield break;
            }
            // Stops this object's running attack coroutines so that no further effects or
            // BossAttack calls follow the death.
            StopAllCoroutines();
            bulletGenerator.SetActive(false);
            GameObject deadBoss = Instantiate(dieBoss, gameObject.transform.position, gameObject.transform.rotation) as GameObject;
            // Parented to the boss's parent because G_BossManager.EndingStart looks for
            // DieBoss(Clone) among its own children. This works only when the boss sits directly
            // under the manager.
            deadBoss.transform.parent = transform.parent;
            // BossDie runs its body up to its first yield at once, so EndingStart is started on
            // the manager before the destruction of this object ends coroutines hosted here.
            StartCoroutine(gBossMgr.BossDie());
        }
        yield return 0;
    }

    /// <summary>
    /// Shared wind-up for front attacks: the casting animation starts, the charge effect Eff0 turns
    /// on at 1 s, and the spell sound plays at 1.5 s. At 2 s one copy of gBossEff[EffNum-1] spawns
    /// at each of the first two gBossEffPos. An EffNum other than 1 or 2 plays the wind-up without
    /// spawning anything.
    /// </summary>
    IEnumerator AttackEffectChoice(int EffNum)
    {
        gBossAnimation.SetBool("Summon Snow Storm", true);
        yield return new WaitForSeconds(1f);
        // Eff0 must be a child of gBossEffPos[0].
        gBossEffPos[0].FindChild("Eff0").gameObject.SetActive(true);

        yield return new WaitForSeconds(0.5f);
        NewSoundMgr.instance.PlayBossSound(spellSound);

        yield return new WaitForSeconds(0.5f);
        if (EffNum == 1)
        {
            GameObject TempEff = Instantiate(gBossEff[0], gBossEffPos[0].position, gBossEffPos[0].rotation) as GameObject;
            GameObject TempEff2 = Instantiate(gBossEff[0], gBossEffPos[1].position, gBossEffPos[1].rotation) as GameObject;
            TempEff.transform.parent = gBossEffPos[0];
            TempEff2.transform.parent = gBossEffPos[1];
        }
        else if (EffNum == 2)
        {
            GameObject TempEff = Instantiate(gBossEff[1], gBossEffPos[0].position, gBossEffPos[0].rotation) as GameObject;
            GameObject TempEff2 = Instantiate(gBossEff[1], gBossEffPos[1].position, gBossEffPos[1].rotation) as GameObject;
            TempEff.transform.parent = gBossEffPos[0];
            TempEff2.transform.parent = gBossEffPos[1];
        }
        gBossEffPos[0].FindChild("Eff0").gameObject.SetActive(false);
        gBossAnimation.SetBool("Summon Snow Storm", false);
        yield return 0;
    }
    #region Attack1
    //보스1 공격 시작
    public IEnumerator Attack1()
    {
        // Timeline: Jump triggers at 3 s and 5.2 s, and ground strikes start at 4.2 s and 6.2 s.
        // The boss is open to hits until 7.2 s, and the back attack begins at 8.2 s.
        isDamage = true;
        StartCoroutine(AttackEffectChoice(1));

        yield return new WaitForSeconds(3f);
        gBossAnimation.SetTrigger("Jump");

        yield return new WaitForSeconds(1f);
        // Child named 2 is shown during the landing windows, from 4 s to 5.2 s and from 6.2 s to
        // 8.2 s.
        transform.FindChild("2").gameObject.SetActive(true);
        NewSoundMgr.instance.PlayBossSound(jumpSound);

        yield return new WaitForSeconds(0.2f);
        StartCoroutine(Attack1EffCreate(1));

        yield return new WaitForSeconds(1f);
        transform.FindChild("2").gameObject.SetActive(false);

        gBossAnimation.SetTrigger("Jump");
        yield return new WaitForSeconds(1f);
        transform.FindChild("2").gameObject.SetActive(true);
        NewSoundMgr.instance.PlayBossSound(jumpSound);

        StartCoroutine(Attack1EffCreate(2));

        yield return new WaitForSeconds(1f);
        isDamage = false;

        yield return new WaitForSeconds(1f);
        transform.FindChild("2").gameObject.SetActive(false);
        // Each front attack ends by requesting a back attack rather than another front attack.
        StartCoroutine(gBossMgr.BossAttack(2));
        yield return 0;
    }

    /// <summary>
    /// Strike on one floor marker: jumpNum 1 uses floorsPos child 0, and jumpNum 2 uses child 6. A
    /// marker appears 4 units above the spot. After 0.3 s the ground effect and a camera shake
    /// follow. After another 0.3 s both are replaced by the beam, which is destroyed 5 s later. Any
    /// other jumpNum does nothing.
    /// </summary>
    IEnumerator Attack1EffCreate(int jumpNum)
    {
        if (jumpNum == 1)
        {
            GameObject TempEff1 = Instantiate(attackData1[0], new Vector3(floorsPos.transform.GetChild(0).position.x, floorsPos.transform.GetChild(0).position.y + 4, floorsPos.transform.GetChild(0).position.z), floorsPos.transform.GetChild(0).rotation) as GameObject;
            TempEff1.transform.parent = transform.GetChild(0);
            yield return new WaitForSeconds(0.3f);
            GameObject TempEff2 = Instantiate(attackData1[1], floorsPos.transform.GetChild(0).position, floorsPos.transform.GetChild(0).rotation) as GameObject;
            TempEff2.transform.parent = transform.GetChild(0);
            CameraController.SetShake(0.4f, 0.1f);
            yield return new WaitForSeconds(0.3f);
            Destroy(TempEff1);
            Destroy(TempEff2);
            GameObject TempEff3 = Instantiate(attackData1[2], floorsPos.transform.GetChild(0).position, floorsPos.transform.GetChild(0).rotation) as GameObject;
            TempEff3.transform.parent = transform.GetChild(0);
            yield return new WaitForSeconds(5f);
            Destroy(TempEff3);
        }
        else if (jumpNum == 2)
        {
            // Both floorsPos and the boss itself need at least seven children, since index 6 is
            // used for the position and for the parent.
            GameObject TempEff1 = Instantiate(attackData1[4], new Vector3(floorsPos.transform.GetChild(6).position.x, floorsPos.transform.GetChild(6).position.y + 4, floorsPos.transform.GetChild(6).position.z), floorsPos.transform.GetChild(6).rotation) as GameObject;
            TempEff1.transform.parent = transform.GetChild(6);
            yield return new WaitForSeconds(0.3f);
            GameObject TempEff2 = Instantiate(attackData1[1], floorsPos.transform.GetChild(6).position, floorsPos.transform.GetChild(6).rotation) as GameObject;
            TempEff2.transform.parent = transform.GetChild(6);
            CameraController.SetShake(0.4f, 0.1f);
            yield return new WaitForSeconds(0.3f);
            Destroy(TempEff1);
            Destroy(TempEff2);
            GameObject TempEff3 = Instantiate(attackData1[3], floorsPos.transform.GetChild(6).position, floorsPos.transform.GetChild(6).rotation) as GameObject;
            TempEff3.transform.parent = transform.GetChild(6);
            yield return new WaitForSeconds(5f);
            Destroy(TempEff3);
        }
        yield return 0;
    }

    #endregion

    #region 보스1 광원이 커지고 작아지는 공격
    //보스1 공격 시작
    public IEnumerator Attack2()
    {
        // The boss stays open to hits until Attack2Start finishes, about 21 s later: 1.1 s in
        // Attack2Create, 3.9 s of movement, 14 s of bullets and a 2 s descent.
        isDamage = true;
        StartCoroutine(Attack2Create());
        yield return 0;
    }

    /// <summary>
    /// Spawns two copies of attackData2[0] as children of the boss at attack2CreatePos. After 0.1 s
    /// it tweens them at speed 4 toward attack2EndPos1 and attack2EndPos2. After 1 s more it
    /// removes the start effect and passes both copies on.
    /// </summary>
    IEnumerator Attack2Create()
    {
        GameObject startEff = Instantiate(attack2StartEff, attack2CreatePos.transform.position, Quaternion.identity) as GameObject;
        GameObject attackObject1 = Instantiate(attackData2[0], attack2CreatePos.transform.position, Quaternion.identity) as GameObject;
        GameObject attackObject2 = Instantiate(attackData2[0], attack2CreatePos.transform.position, Quaternion.identity) as GameObject;
        attackObject1.transform.parent = transform;
        attackObject2.transform.parent = transform;
        yield return new WaitForSeconds(0.1f);
        iTween.MoveTo(attackObject1, iTween.Hash("position", attack2EndPos1.position, "speed", 4f, "easetype", iTween.EaseType.easeOutQuad));
        iTween.MoveTo(attackObject2, iTween.Hash("position", attack2EndPos2.position, "speed", 4f, "easetype", iTween.EaseType.easeOutQuad));
        yield return new WaitForSeconds(1f);
        Destroy(startEff);
        StartCoroutine(Attack2Start(attackObject1, attackObject2));
    }

    /// <summary>
    /// Fans children 1 to 3 of each copy out sideways: copy 1 to -1, -2 and -3 on x, and copy 2
    /// mirrored to +1, +2 and +3. It then lifts the boss 1.61 units while raising children 3, 2, 1
    /// and 0 of both copies by 3 units, 0.3 s apart, and finally replaces the copies with the
    /// bullet barrage.
    /// </summary>
    IEnumerator Attack2Start(GameObject attackObject1, GameObject attackObject2)
    {
        yield return new WaitForSeconds(1f);
        attackObject1.GetComponent<AudioSource>().Play();
        AttackObject2MoveStart(attackObject1, 1, "x", -1, 4f, 0.15f, 0);
        AttackObject2MoveStart(attackObject1, 2, "x", -2, 4, 0.15f, 0);
        AttackObject2MoveStart(attackObject1, 3, "x", -3, 4, 0.15f, 0);
        AttackObject2MoveStart(attackObject2, 1, "x", 1, 4, 0.15f, 0);
        AttackObject2MoveStart(attackObject2, 2, "x", 2, 4, 0.15f, 0);
        AttackObject2MoveStart(attackObject2, 3, "x", 3, 4, 0.15f, 0);
        yield return new WaitForSeconds(1f);
        iTween.MoveBy(gameObject, iTween.Hash("y", 1.61f, "speed", 2f, "easetype", iTween.EaseType.easeOutQuad));
        AttackObject2MoveStart(attackObject1, 3, "y", 3, 2, 0.15f, 0);
        AttackObject2MoveStart(attackObject2, 3, "y", 3, 2, 0.15f, 0);
        yield return new WaitForSeconds(0.3f);
        AttackObject2MoveStart(attackObject1, 2, "y", 3, 2, 0.15f, 0);
        AttackObject2MoveStart(attackObject2, 2, "y", 3, 2, 0.15f, 0);
        yield return new WaitForSeconds(0.3f);
        AttackObject2MoveStart(attackObject1, 1, "y", 3, 2, 0.15f, 0);
        AttackObject2MoveStart(attackObject2, 1, "y", 3, 2, 0.15f, 0);
        yield return new WaitForSeconds(0.3f);
        AttackObject2MoveStart(attackObject1, 0, "y", 3, 2, 0.15f, 0);
        AttackObject2MoveStart(attackObject2, 0, "y", 3, 2, 0.15f, 0);
        yield return new WaitForSeconds(1f);
        Destroy(attackObject1.gameObject);
        Destroy(attackObject2.gameObject);
        GameObject tempEff = Instantiate(bulletEff, bulletGenerator.transform.position, Quaternion.identity) as GameObject;
        tempEff.transform.parent = bulletGenerator.transform;
        NewSoundMgr.instance.PlayEfxLoop(bulletSound);
        // Fourteen settings 1 s apart: the seven-step sequence from 10/3 to 16/3 is played twice.
        buuletGeneratorScript.BulletSetting(10, 3, 0.4f, 70f);
        yield return new WaitForSeconds(1f);
        buuletGeneratorScript.BulletSetting(12, 2, 0.4f, 70f);
        yield return new WaitForSeconds(1f);
        buuletGeneratorScript.BulletSetting(8, 3, 0.4f, 70f);
        yield return new WaitForSeconds(1f);
        buuletGeneratorScript.BulletSetting(20, 3, 0.4f, 70f);
        yield return new WaitForSeconds(1f);
        buuletGeneratorScript.BulletSetting(12, 3, 0.4f, 70f);
        yield return new WaitForSeconds(1f);
        buuletGeneratorScript.BulletSetting(10, 3, 0.4f, 70f);
        yield return new WaitForSeconds(1f);
        buuletGeneratorScript.BulletSetting(16, 3, 0.4f, 70f);
        yield return new WaitForSeconds(1f);
        buuletGeneratorScript.BulletSetting(10, 3, 0.4f, 70f);
        yield return new WaitForSeconds(1f);
        buuletGeneratorScript.BulletSetting(12, 2, 0.4f, 70f);
        yield return new WaitForSeconds(1f);
        buuletGeneratorScript.BulletSetting(8, 3, 0.4f, 70f);
        yield return new WaitForSeconds(1f);
        buuletGeneratorScript.BulletSetting(20, 3, 0.4f, 70f);
        yield return new WaitForSeconds(1f);
        buuletGeneratorScript.BulletSetting(12, 3, 0.4f, 70f);
        yield return new WaitForSeconds(1f);
        buuletGeneratorScript.BulletSetting(10, 3, 0.4f, 70f);
        yield return new WaitForSeconds(1f);
        buuletGeneratorScript.BulletSetting(16, 3, 0.4f, 70f);
        yield return new WaitForSeconds(1f);
        // Lowering by the same 1.61 units returns the boss to its height from before the lift,
        // provided the rise tween completed.
        iTween.MoveBy(gameObject, iTween.Hash("y", -1.61f, "speed", 2f, "easetype", iTween.EaseType.easeOutQuad));
        Destroy(tempEff.gameObject);
        yield return new WaitForSeconds(2f);
        isDamage = false;
        NewSoundMgr.instance.PlayEfxLoop(null);
        StartCoroutine(gBossMgr.BossAttack(2));
        yield return 0;
    }

    /// <summary>
    /// Sets the particle size of child objectNum to particleSize and moves that child, relative to
    /// its current position, by moveAmount on the chosen axis at moveSpeed. easetype 0 gives
    /// easeOutQuad; easetype 1 gives easeInCirc and also schedules AttackObject2End. A moveType
    /// other than x or y adds no axis, so the tween has no offset.
    /// </summary>
    void AttackObject2MoveStart(GameObject attackOb, int objectNum, string moveType, float moveAmount, float moveSpeed, float particleSize, int easetype)
    {
        attackOb.transform.GetChild(objectNum).GetComponent<ParticleRenderer>().maxParticleSize = particleSize;
        Hashtable hash = new Hashtable();
        if (moveType == "x")
        {
            hash.Add("x", moveAmount);
        }
        else if (moveType == "y")
        {
            hash.Add("y", moveAmount);
        }
        hash.Add("speed", moveSpeed);
        if (easetype == 0)
        {
            hash.Add("easetype", iTween.EaseType.easeOutQuad);
        }
        else if (easetype == 1)
        {
            hash.Add("easetype", iTween.EaseType.easeInCirc);
            StartCoroutine(AttackObject2End(objectNum));
        }
        iTween.MoveBy(attackOb.transform.GetChild(objectNum).gameObject, hash);
    }

    /// <summary>
    /// After 1.4 s it shows grandchild 0 of child objectNum on attackData2[0] for 1 s, then hides
    /// that grandchild and the child.
    /// </summary>
    IEnumerator AttackObject2End(int objectNum)
    {
        yield return new WaitForSeconds(1.4f);
        attackData2[0].transform.GetChild(objectNum).GetChild(0).gameObject.SetActive(true);
        yield return new WaitForSeconds(1f);
        attackData2[0].transform.GetChild(objectNum).GetChild(0).gameObject.SetActive(false);
        attackData2[0].transform.GetChild(objectNum).gameObject.SetActive(false);
    }
    public IEnumerator Attack3()
    {
        // Plays no front effects: it waits 5 s and then goes straight to the back attack.
        yield return new WaitForSeconds(5f);
        StartCoroutine(gBossMgr.BossAttack(2));
        yield return 0;
    }
    #endregion

    #region 보스 후방 출현
    /// <summary>
    /// iTween MoveTo with only y keeps x and z. At speed 10 the rise from 4.46 to 10 takes about
    /// 0.55 s, so the boss is up before BossBackStart runs 1.5 s later. BackBossRetrun brings it
    /// back down to y 4.46.
    /// </summary>
    public IEnumerator BackBoss(int backNum)
    {
        Hashtable hash = new Hashtable();
        hash.Add("y", 10f);
        hash.Add("speed", 10f);
        hash.Add("easetype", iTween.EaseType.linear);
        iTween.MoveTo(gameObject, hash);
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(gBackBoss.BossBackStart(backNum));
    }
    #endregion

    public IEnumerator BackBossRetrun()
    {
        Hashtable hash = new Hashtable();
        hash.Add("y", 4.46f);
        hash.Add("speed", 10f);
        hash.Add("easetype", iTween.EaseType.linear);
        iTween.MoveTo(gameObject, hash);
        yield return 0;
    }
}
