/*
 * Runs the spider boss fight: an opening sequence or an immediate start, then a loop in which the
 * Move coroutine heads for a target and, on arrival, lamp contact or timeout, chooses what happens
 * next. ChaseLamp runs at the lamp and ends in BaseAttack, which schedules animation, effect,
 * shake and a BossAttack damage window, then walks back to a random move point. ThrowWebs taunts,
 * launches webs and chases a second later. Hited applies damage, knockback and a delayed chase,
 * and at zero hp BossDieDirect plays the slow-motion death and enables Goal.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 거미 보스의 체력은 점차 감소됨
/// </summary>
[System.Serializable]
public class ArachneData {
    //체력
    public int maxHp = 11;
    //소울들의 마지막 폭발 소울개수 = 10% 씩 상승함
    public int soulExplosionCount = 3;
    //기본 공격 이동 속도
    public float baseAttackMoveSpeed = 75.0f;
    //웹 생성 개수
    public int throwWebCount = 3;
}

public class SpiderBoss : MonoBehaviour {

    //애니메이션
    public Animation anim;
    //보스의 공격
    public BossAttack bossAttack;
    //보스가 움직이는 포지션
    public Transform[] MovePoints;
    //보스의 공격몸짓의 이펙트
    public GameObject pfAttackEff;
    //보스의 거미줄 이펙트
    public GameObject pfWeb;
    //보스가 죽었을 때 이펙트
    public GameObject pfDieExplosion;
    /// <summary>
    /// Activated only at the end of BossDieDirect.
    /// </summary>
    public GameObject Goal;
    //거미줄이 날아갈 범위
    public RandomPosition webRange;
    //램프 오브젝트
    private GameObject lamp;
    //램프 데이터
    private LampInfo lampInfo;
    //램프의 위치 데이터
    private Transform lampTran;
    //rigidbody
    private Rigidbody rig;
    //보스가 움직이는 코루틴
    private Coroutine coMoveSpider;
    //보스가 동시에 2개의 애니매이션을 진행시키지 못하게 막기위해 사용
    private Coroutine coChangeAnimation;
    //충돌했는지 확인
    private bool isCollisionLamp;
    /// <summary>
    /// Seconds since the current Move began; Move resets it and abandons its target after five
    /// seconds.
    /// </summary>
    private float timer;
    /// <summary>
    /// Target of the latest attack, where CreateAttackEff places the ground effect.
    /// </summary>
    private Vector3 lastAttackPos;
    /// <summary>
    /// Set from arachneData.maxHp in Start; once it reaches zero, GetOrder ignores every order.
    /// </summary>
    private int hp;
    public ArachneData arachneData;
    private UIController BossUI;

    //사운드
    public AudioClip[] SpiderBossSoundList;

    //스토리텔링 체크용!
    private bool isBossStart;


    void Start() {
        //처음 보스팅에서 체력바의 상태를 초기화 시키는 작업
        BossUI = GameObject.Find("UIController").GetComponent<UIController>();
        BossUI.BossHpReSetting();

        lamp = GameObject.Find("Lamp");
        lampInfo = lamp.GetComponent<LampInfo>();
        lampTran = lamp.GetComponent<Transform>();
        rig = GetComponent<Rigidbody>();

        // With OpenCheck2 set, the opening sequence runs first. Otherwise the fight begins at
        // once: the small light generator's delay is set to 3, the Switch sibling is hidden, and
        // the spider heads for the lamp with attacks enabled.
        if(GameObject.Find("GameManager").GetComponent<TextOpenCheck>().OpenCheck2) {
            StartCoroutine(BossOpenning());
        }
        else { 
            GameObject.Find("SmallLightGenerator").GetComponent<PrefabGenerator>().startDelay = 3;
            transform.parent.FindChild("Switch").gameObject.SetActive(false);
            BossUI.BossHpStart();
            MoveSpider(lampTran.position,60.0f,false,true);
            isBossStart = true;
        }

        // The opening coroutine returns at its first wait, so hp is assigned in this same frame on
        // either branch.
        hp = arachneData.maxHp;
    }

    void Update() {
        timer += Time.deltaTime;
    }

    private void OnCollisionEnter(Collision coll) {
        if(coll.gameObject.CompareTag("Player")) {
            isCollisionLamp = true;
        }
    }
    private void OnCollisionExit(Collision coll) {
        if(coll.gameObject.CompareTag("Player")) {
            isCollisionLamp = false;
        }
    }

    //오프닝
    IEnumerator BossOpenning() {
        yield return new WaitForSeconds(1);
        //보스 사운드 출력
        NewSoundMgr.instance.PlayBossSound(SpiderBossSoundList[0]);

        yield return new WaitForSeconds(2);


        ChangeAnimation("walk");
        for(int i = 0;i < 30;i++) {
            // Thirty pushes of 55 toward negative z, 0.1 s apart, walk the spider in over about
            // three seconds, with a small shake every fifth step.
            rig.AddForce(new Vector3(0,0,-55));
            if(i % 5 == 0) {
                CameraController.SetShake(0.05f,0.02f);
            }
            yield return new WaitForSeconds(0.1f);
        }
        ChangeAnimation("taunt");
        CameraController.SetShake(0.8f,0.04f);
        yield return new WaitForSeconds(0.5f);
        // WaitForSeconds counts scaled time, so 1.2 * 0.25 = 0.3 scaled seconds lasts 1.2 real
        // seconds; the 1.6 wait works the same way.
        Time.timeScale = 0.25f;
        yield return new WaitForSeconds(1.2f * Time.timeScale);
        CameraController.SetShake(0.2f * Time.timeScale, 0.2f);
        ChangeAnimation("idle");
        yield return new WaitForSeconds(1.6f * Time.timeScale);
        Time.timeScale = 1.0f;
        yield return new WaitForSeconds(0.5f);
        BossUI.BossHpStart();
        MoveSpider(lampTran.position, 60.0f, false, true);
        isBossStart = true;

        GameObject.Find("GameManager").GetComponent<TextOpenCheck>().NowCount++;
    }

    public void ChangeAnimation(string animName) {
        // Stopping by name works because the coroutine is started by name, so a new switch cancels
        // one still waiting.
        StopCoroutine("TranslateAnimation");
        StartCoroutine("TranslateAnimation",animName);
    }
    private IEnumerator TranslateAnimation(string animName) {
        anim.Play("refpose");
        yield return new WaitForSeconds(0.02f);
        anim.Play(animName);
        if(anim.IsPlaying("attack1")) {
            //보스 공격 사운드 출력
            NewSoundMgr.instance.PlayBossSound(SpiderBossSoundList[1]);
        }
        // The taunt sound needs isBossStart, so the taunt in the opening plays silently.
        if(isBossStart && anim.IsPlaying("taunt")) {
            //보스 등장 사운드 출력
            NewSoundMgr.instance.PlayBossSound(SpiderBossSoundList[2]);
        }
    }

    /// <summary>
    /// 보스의 다음의 패턴을 결정하는 함수!
    /// </summary>
    /// <param name="pattern"></param>
    public void GetOrder(SpiderPattern pattern) {
        // After death no new pattern starts, and the StopSpider call is skipped too.
        if(hp <= 0) return;
        StopSpider();

        switch(pattern) {
            case SpiderPattern.ChaseLamp:
                ChaseLamp();
                break;
            case SpiderPattern.ThrowWeb:
                ThrowWebs();
                break;
            case SpiderPattern.Random:
                // Integer Random.Range excludes its upper bound, so only enum values 0 and 1 are
                // chosen, never 2.
                GetOrder((SpiderPattern)Random.Range(0,2));
                break;
        }
    }

    /// <summary>
    /// 코루틴으로 보스의 좌표를 구하는 Move()를 사용할 수 있게 도와주는 함수
    /// 애니매이션도 관리함
    /// </summary>
    public void MoveSpider(Vector3 dest,float speed,bool isRun=false,bool enableAttack=true) {
        // Only one movement coroutine runs at a time; a new move replaces the current one.
        if(coMoveSpider != null)
            StopCoroutine(coMoveSpider);
        coMoveSpider = StartCoroutine(Move(dest,speed,isRun,enableAttack));
    }
    public void StopSpider() {
        if(coMoveSpider != null)
            StopCoroutine(coMoveSpider);
        // Clearing the contact flag keeps an old lamp contact from starting an attack right away
        // in the next move.
        this.isCollisionLamp = false;
    }


    /// <summary>
    /// 타겟 지점에 도착 했을 때 일반공격!
    /// </summary>
    public void BaseAttack() {
        // The integer range gives 1 or 2, so the clip is attack1 or attack2.
        int AttackAnimType = Random.Range(1,3);
        System.Text.StringBuilder AttackAnim = new System.Text.StringBuilder();
        AttackAnim.AppendFormat("attack{0}",AttackAnimType);
        ChangeAnimation(AttackAnim.ToString());
        // Timings from now: effect at 0.3 s, shake at 0.4 s, BossAttack damage window from 0.4 to
        // 0.7 s, idle at 1.0 s, and a walk to a random move point at 1.5 s.
        Invoke("SetAttackShake",0.4f);
        Invoke("BackIdle",1.0f);
        Invoke("BackToMovePoints",1.5f);
        Invoke("CreateAttackEff",0.3f);
        StartCoroutine(bossAttack.AttackSync(0.4f,0.7f));
    }
    /// <summary>
    /// 보스가 랜덤으로 이동
    /// </summary>
    public void BackToMovePoints() {
        // Moving with attacks disabled means arrival or the five-second limit picks a random
        // pattern instead of attacking.
        MoveSpider(MovePoints[Random.Range(0,MovePoints.Length)].position,50.0f,false,false);
    }
    public void BackToMovePoints(int index) {
        MoveSpider(MovePoints[index].position,50.0f,false,false);
    }

    //플레이어가 보스를 공격한다면
    public void Hited(float damage) {
        //보스 화남 사운드 출력
        NewSoundMgr.instance.PlayBossSound(SpiderBossSoundList[3]);
        StopSpider();
        ChangeAnimation("death2");
        // Cancelling first keeps repeated hits from stacking taunts and chases; each hit restarts
        // the 1.2 s taunt and 2.2 s chase.
        CancelInvoke("AngryAction");
        CancelInvoke("ChaseLamp");
        Invoke("AngryAction",1.2f);
        Invoke("ChaseLamp",2.2f);
        LootAtLamp();
        rig.velocity = Vector3.zero;

        // Velocity is zeroed first, so every hit gives the same push of 4 along positive z.
        rig.AddForceAtPosition(new Vector3(0,0,4),transform.position,ForceMode.VelocityChange);

        // Damage counts in tenths of hp: 0.1 becomes 1 lost hp, and the cast truncates, so damage
        // below 0.1 costs nothing.
        int lostHp = (int)(damage * 10);
        Debug.Log(hp);
        Debug.Log(lostHp);
        hp = hp - lostHp;

        for(int i=0;i<lostHp;i++) {
            // Each lost point lowers the bar by 100 / maxHp, about 9.09 for the default 11, so the
            // bar empties as hp reaches zero.
            BossUI.BossHpDownSet(100f / arachneData.maxHp);
        }
        if(hp <= 0) {
            //보스 체력 0일때 사운드 출력
            NewSoundMgr.instance.PlayBossSound(SpiderBossSoundList[4]);
            // Cancelling the pending taunt and chase keeps the spider from moving again during the
            // death sequence.
            CancelInvoke("AngryAction");
            CancelInvoke("ChaseLamp");
            StartCoroutine(BossDieDirect());
        }
    }




    //보스 처치 연출!
    IEnumerator BossDieDirect() {
        StopSpider();
        float scaledTime = 0.2f;
        yield return new WaitForSeconds(0.2f);
        // At time scale 0.2, the later 1 * 0.2 scaled-second wait lasts one real second.
        Time.timeScale = scaledTime;
        ChangeAnimation("death2");
        rig.velocity = Vector3.zero;
        rig.AddForce(new Vector3(0,3,0),ForceMode.VelocityChange);
        yield return new WaitForSeconds(1 * scaledTime);
        Time.timeScale = 1.0f;
        yield return new WaitForSeconds(0.1f);
        ChangeAnimation("death1");
        // Integer ranges give offsets x in -4..3, y in -2..1 and z in -2..0, so the death push
        // varies.
        Time.timeScale = 0.25f;
        Vector3 explosionOffset = new Vector3(Random.Range(-4,4),Random.Range(-2,2)
                ,Random.Range(-2,1));
        rig.AddExplosionForce(7.0f,transform.position + explosionOffset
                ,6.5f,1.5f,ForceMode.VelocityChange);

        GameObject dieEff = (GameObject)Instantiate(pfDieExplosion,transform.position,Quaternion.identity);
        // 1.5 * 0.25 = 0.375 scaled seconds, about 1.5 real seconds, pass before normal speed
        // returns and the goal appears.
        yield return new WaitForSeconds(1.5f * Time.timeScale);
        Time.timeScale = 1.0f;
        Goal.SetActive(true);
    }
    //램프를 향해 바로 이동! 맞은 후의 일정 시간 동안만 램프 추적
    public void ChaseLamp() {
        // Targets the lamp's position at this moment; the target is not updated during the run.
        MoveSpider(lamp.transform.position,arachneData.baseAttackMoveSpeed,true,true);
    }
    public void ThrowWebs() {
        AngryAction();
        StartCoroutine(CreateWeb(arachneData.throwWebCount));
        Invoke("ChaseLamp",1.0f);
    }
    IEnumerator CreateWeb(int count) {
        yield return new WaitForSeconds(0.25f);

        for(int i = 0;i < count;i++) {
            LootAtLamp();
            GameObject web = (GameObject)Instantiate(pfWeb,transform.position,Quaternion.identity);
            web.transform.parent = transform.parent;
            web.transform.GetChild(0).GetComponent<Web>().MoveTo(webRange.GetRandomPos());
            // Spacing is 0.6 / count seconds, so all webs leave within about 0.6 s; with the
            // default 3, one leaves every 0.2 s.
            yield return new WaitForSeconds(0.6f / count);
        }
    }
    //램프 쳐다봄
    private void LootAtLamp() {
        Vector3 dir = (lampTran.position - transform.position).normalized;
        dir.y = 0;
        // Acos(dir.x) gives 0 to 180 degrees and the z sign picks the side. For example, a lamp
        // straight along -z gives dir (0,0,-1), Acos(0) = 90, sign +1, so yaw = 90 - 90 = 0.
        int dirSign = dir.z <= 0 ? 1 : -1;
        transform.eulerAngles = new Vector3(0,dirSign * Mathf.Rad2Deg * Mathf.Acos(dir.x) - 90.0f,0);
    }



    //목표 지점을 향해 이동
    IEnumerator Move(Vector3 dest,float speed,bool isRun=false,bool enableAttack=true) {
        // Resetting timer here starts this move's five-second limit.
        timer = 0;

        Vector3 dir = dest - transform.position;
        dir = dir.normalized;
        dir.y = 0;
        int dirSign = dir.z <= 0 ? 1 : -1;
        transform.eulerAngles
            = new Vector3(0,dirSign * Mathf.Rad2Deg * Mathf.Acos(dir.x) - 90.0f,0);

        if(isRun)
            ChangeAnimation("run");
        else
            ChangeAnimation("walk");

        for(int i = 0;;i++) {
            // Force is added once per 0.1 s step, not every physics step.
            rig.AddForce(dir * speed);
            if((i + 1) % 5 == 0) {
                CameraController.SetShake(0.05f,0.02f);
            }
            yield return new WaitForSeconds(0.1f);
            // With attacks enabled, coming within 1.25 of the target or touching the lamp starts
            // BaseAttack; without them, arrival starts a random pattern.
            if(enableAttack) {
                if(Vector3.Distance(dest,transform.position) <= 1.25f ||
                    isCollisionLamp == true) {
                    lastAttackPos = dest;
                    BaseAttack();
                    StopSpider();
                }
            }
            else {
                if(Vector3.Distance(dest,transform.position) <= 1.25f) {
                    StopSpider();
                    GetOrder(SpiderPattern.Random);
                }
            }
            // After five seconds without arriving, the move is abandoned and a random pattern
            // starts.
            if(timer >= 5) {
                StopSpider();
                GetOrder(SpiderPattern.Random);
            }
        }
    }

    private void SetAttackShake() {
        CameraController.SetShake(0.2f,0.07f);
    }
    private void BackIdle() {
        ChangeAnimation("idle");
    }
    private void CreateAttackEff() {
        // The effect sits at the attack target's x and z but at a fixed height of -9.9.
        lastAttackPos.y = -9.9f;
        GameObject attackEff = (GameObject)Instantiate(pfAttackEff,lastAttackPos,Quaternion.identity);
        attackEff.transform.parent = gameObject.transform.parent;
    }
    private void AngryAction() {
        LootAtLamp();
        ChangeAnimation("taunt");
    }
}
