/*
 * Runs the bat boss fight. StartBat calls Go, which starts phase 1, and Update then keeps the bat
 * near the scrolling map by comparing MapScroll.nowSpeed with its own move speed. Crystal hits
 * lower HP, and at 70 or less they play a phase 2 sequence that breaks the upper floor, multiplies
 * speeds by phase2SpeedRate and enables falling attack waves. Light energy hits bring HP to zero
 * and end the fight. isPhaseDirect pauses movement and gates hits while a scripted sequence runs.
 */
using UnityEngine;
using System.Collections;

public class BatBoss : MonoBehaviour
{

    /// <summary>
    /// Set back to 100 in ReSetting. Damage values are subtracted directly, so it can drop below
    /// zero.
    /// </summary>
    public int nowHp = 100;
    public int phaseNum = 1;

    public BatBalanceData balanceData;
    public MapScroll mapScroll;
    public MapScroll upStairScroll;
    public GameObject Goal;
    public GameObject Attack;
    private bool isStart;
    private GameObject lamp;
    private LampInfo lampInfo;
    private UIController uiCtrl;
    private Vector3 startLocalPos;

    /// <summary>
    /// True while a scripted sequence runs. Update skips movement while it is set, and HitedCristal
    /// will not start phase 2 again.
    /// </summary>
    private bool isPhaseDirect = false;

    private Transform tran;

    public floorSlice[] Floor;

    public GameObject AttackManager;

    /// <summary>
    /// ElapsedTime and CreateTime time the phase 2 attack waves. The first wave comes 3 s into
    /// phase 2, and later waves come every 6–10 s.
    /// </summary>
    float ElapsedTime = 0f;
    float CreateTime = 3f;

    bool AttackCheck = false;
    /// <summary>
    /// Number of attacks in the next wave. It grows by one per wave, up to 5.
    /// </summary>
    int Count = 1;

    public Animator batAnimation;

    // Use this for initialization
    void Start()
    {
        lamp = GameObject.Find("Lamp");
        lampInfo = lamp.GetComponent<LampInfo>();

        // Spawned attacks and their markers are parented under one shared AttackObject root, which
        // is created here only if none exists yet.
        if (GameObject.Find("AttackObject") == null)
        {
            var attackRoot = (GameObject)(Instantiate(AttackManager));
            attackRoot.transform.name = "AttackObject";
        }

        ReSetting();
    }

    private void ReSetting()
    {
        // Frees the lamp's X and Y movement and its Z rotation, so it can roll along the floor.
        lamp.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
        nowHp = 100;
        uiCtrl = GameObject.Find("UIController").GetComponent<UIController>();
        uiCtrl.BossHpReSetting();
    }

    public void Go()
    {
        // Update reads tran and startLocalPos only once isStart is set here, so Go must run before
        // the bat can move.
        tran = transform;
        startLocalPos = tran.localPosition;

        StartCoroutine(SetupPhase1());
        isStart = true;
    }

    IEnumerator SetupPhase1()
    {
        isPhaseDirect = true;

        // The lamp is reparented beside the bat and locked on X and Z, which leaves vertical
        // movement and rotation free.
        lamp.transform.parent = transform.parent;
        lamp.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;

        yield return new WaitForSeconds(0.5f);

        uiCtrl.BossHpStart();

        isPhaseDirect = false;
    }
    

    IEnumerator SetupPhase2()
    {
        isPhaseDirect = true;
        mapScroll.enabled = false;
        upStairScroll.enabled = false;

        // Timeline: wait 1 s, ease back to the start position in 0.5 s, fly to (2.2, 2.9) in 1.5
        // s, break the upper floor 1.25 s later, then hold 3.5 s before phase 2 resumes.
        yield return new WaitForSeconds(1.0f);

        iTween.MoveTo(gameObject, iTween.Hash(
            "position", startLocalPos,
            "easetype", iTween.EaseType.easeOutQuad,
            "time", 0.5f,
            "isLocal",true));
        yield return new WaitForSeconds(0.6f);

        // FloorBreaker is detached so it stays in place while the bat tweens away. It is
        // reattached once the floor has broken.
        var floorBreaker = tran.FindChild("FloorBreaker");
        floorBreaker.parent = tran.parent;
        iTween.MoveTo(gameObject, iTween.Hash(
            "position", new Vector3(2.2f, 2.9f, tran.position.z),
            "easetype", iTween.EaseType.easeInCubic,
            "time", 1.5f,
            "isLocal", true));
        transform.eulerAngles = new Vector3(0, 60, 0);

        yield return new WaitForSeconds(1.25f);

        // upStairScroll가 가지고 있는 TobCristal는 mapScroll의 자식 개체이기때문에 적용을 받지 않음. 따라서 BroadcastMessage를 전송해줌.
        upStairScroll.gameObject.BroadcastMessage("destroyUpFloor", SendMessageOptions.DontRequireReceiver);
        CameraController.SetShake(0.5f, 0.2f);
        mapScroll.gameObject.BroadcastMessage("DestroyedUpStair", SendMessageOptions.DontRequireReceiver);
        yield return new WaitForSeconds(3.5f);

        floorBreaker.parent = tran;

        mapScroll.enabled = true;
        // Speeds are multiplied on the shared data. With the default values, maxSpeed 0.05 becomes
        // 0.1 and moveSpeed 0.015 becomes 0.03.
        mapScroll.maxSpeed = mapScroll.maxSpeed * balanceData.phase2SpeedRate;
        balanceData.moveSpeed = balanceData.moveSpeed * balanceData.phase2SpeedRate;
        // phaseNum changes only at the end, so during the whole sequence it is the isPhaseDirect
        // check that stops further crystal hits from restarting it.
        phaseNum = 2;

        isPhaseDirect = false;
    }

    // 상단 크리스탈 조각 맞았을 때,
    public void HitedCristal()
    {
        nowHp -= balanceData.hitedCristalDam;
        uiCtrl.BossHpDownSet(balanceData.hitedCristalDam);
        // Example with the default damage of 8: HP goes 92, 84, 76, 68, so the fourth crystal hit
        // starts phase 2.
        if (nowHp <= 70 && phaseNum == 1 && !isPhaseDirect)
        {
            StartCoroutine(SetupPhase2());
        }
    }
    // 라이트 에너지 맞았을 때,
    public void HitedLightEnergy()
    {
        // After death (isStart off, isPhaseDirect on) a hit does nothing.
        if (!isStart && isPhaseDirect)
            return;
        // At 15 per hit, starting from 68 HP it takes five hits (53, 38, 23, 8, −7) to reach zero.
        nowHp -= balanceData.hitedLightEnergyDam;
        uiCtrl.BossHpDownSet(balanceData.hitedLightEnergyDam);

        if (nowHp <= 0)
        {
            // On death every floor slice hides its bottom crystal, both scrolls stop, the bat's
            // tweens stop and the lamp keeps only X rotation frozen. EndBoss follows 2.5 s later.
            for (int i = 0; i < Floor.Length; i++)
            {
                Floor[i].BossEnd();
            }

            isStart = false;
            isPhaseDirect = true;
            lamp.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX;
            mapScroll.StopGo();
            upStairScroll.StopGo();
            iTween.Stop(gameObject);
            CameraController.SetShake(3.0f, 0.2f);
            Invoke("EndBoss", 2.5f);
        }
    }

    void EndBoss()
    {
        batAnimation.SetTrigger("Death");
        Goal.SetActive(true);
    }


    // Update is called once per frame
    void Update()
    {
        if (isStart&&!isPhaseDirect)
            switch (phaseNum)
            {
                case 1:
                    moveBat(startLocalPos.x, startLocalPos.y);
                    break;
                case 2:
                    moveBat(2.2f,2.9f);

                    // Wave example: with Count 3 and random start r, the x offsets are r, r+1 and
                    // r+3, because xPos accumulates i on each pass.
                    if (ElapsedTime >= CreateTime)
                    {
                        float xPos = UnityEngine.Random.Range(1.0f, 2.2f);
                        for (int i = 0; i < Count;i++)
                        {
                            xPos += i;
                            GameObject attack = (GameObject)Instantiate(Attack);
                            attack.transform.parent = GameObject.Find("AttackObject").transform;
                            
                            attack.transform.position = new Vector3(transform.position.x + xPos, transform.position.y + 0.5f, transform.position.z);
                            attack.transform.rotation = Quaternion.identity;
                        }
                        if(Count<5)
                        {
                            Count++;
                        }
                        ElapsedTime = 0f;
                        
                        CreateTime = UnityEngine.Random.Range(6.0f, 10.0f);
                    }
                    else
                    {
                        // The frame that spawns a wave adds no time, so the next wave counts from
                        // zero.
                        ElapsedTime += Time.deltaTime;
                    }
                    break;
            }
    }

    void ReSet()
    {
        // Resumes bat movement and both scrolls without resetting HP or phase.
        isStart = true;
        mapScroll.Restart();
        upStairScroll.Restart();
    }

    void moveBat(float initXPos, float initYPos)
    {
        lamp.transform.parent = transform.parent;

        // Per-frame step: if the map scrolls slower than moveSpeed, the bat advances right by
        // moveSpeed. If it scrolls faster, the bat drifts back at half that until it passes
        // initXPos, then snaps to (initXPos, initYPos). Equal speeds leave it still.
        if (mapScroll.nowSpeed < balanceData.moveSpeed)
        {
            tran.localPosition += Vector3.right * balanceData.moveSpeed;
        }else if(mapScroll.nowSpeed > balanceData.moveSpeed)
        {
            if (tran.localPosition.x > initXPos)
            {
                tran.localPosition += -Vector3.right * balanceData.moveSpeed*0.5f;
            }
            else
            {
                tran.localPosition = new Vector3(initXPos, initYPos, startLocalPos.z);
            }
        }
    }
}
