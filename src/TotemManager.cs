using UnityEngine;
using System.Collections;

public class TotemManager : MonoBehaviour
{
    public GameObject EndObject;
    public GameObject Boss1;
    public GameObject Boss2;
    public GameObject Boss3;
    public ChageColorObject ColorObject;
    public BossData Data;
    public CreateAttackObjectData AttackData;
    public GameObject CreateParent;
    public GameObject TempPos1;
    public GameObject TempPos2;
    public GameObject bossEndingEff1;
    public GameObject bossEndingEff2;
    public GameObject Door;
    public AudioClip[] TotemSounds;
    int NowCreateNumber; // 몇번을 물어서 생성해야할 건지 판단해주는 번호
    UIController uiCtrl; // UI 변수
    public bool TestLamp = true;
    Transform Lamp; // 램프 위치 변수
    Coroutine CraeteCorotine; // 오브젝트 생성하는 코루틴
    int NowState; // 페이지 파악용 변수

    void Start()
    {
        Lamp = GameObject.Find("Lamp").transform;
        uiCtrl = GameObject.Find("UIController").GetComponent<UIController>();
        uiCtrl.BossHpReSetting();
        NowState = 0;
    }

    IEnumerator CreateAttackObject() // 공격하는 오브젝트를 생성해줌
    {
        float CraeteTime = Random.Range(AttackData.MinCreateTime, AttackData.MaxCreateTime); // 다음 생성하는 시간을 랜덤으로 가져옴
        int typeIndex = Random.Range(0, NowCreateNumber + 1); // 랜덤으로 생성하는 종류를 정해줌
        GameObject ball = Instantiate<GameObject>(AttackData.CreateObject[typeIndex]); // 가져올 생성하는 종류를 생성
        ball.transform.position = new Vector3(Random.Range(AttackData.MinCreateX, AttackData.MaxCreateX), Lamp.transform.position.y + 1.0f, Lamp.transform.position.z); // 랜덤으로 X위치를 받아와 생성해줌
        ball.transform.rotation = Quaternion.identity; // 공의 회전 값을 초기화
        ball.transform.parent = CreateParent.transform; // parent 폴더에 넣어줌
        yield return new WaitForSeconds(CraeteTime);
        CraeteCorotine = StartCoroutine(CreateAttackObject());
    }

    IEnumerator RotionBoss(float TotelTime, GameObject _object)
    {
        float stepTime = TotelTime / 120;
        for (float i = 180.0f; i <= 180.0f + 360.0f; i += 3)
        {
            _object.transform.rotation = Quaternion.Euler(_object.transform.rotation.eulerAngles.x, i, _object.transform.rotation.eulerAngles.z);
            yield return new WaitForSeconds(stepTime);
        }
    }

    public void RotionBossStart(float TotelTime, GameObject _object) // 첫번째 보스 초기화
    {
        StartCoroutine(RotionBoss(TotelTime, _object));
    }

    public void BossAttack(int _Power, int _type)
    {
        CameraController.SetShake(0.5f, 0.03f); // 흔들림 연출
        if (_type == ColorObject.GetNowColor()) // 받아온 구슬의 종류와 현재 색깔의 종류를 비교
        {
            if (Data.Hp > 0) // 만약 보스의 체력이 0 보다 높다면
            {
                Data.Hp -= _Power;
                uiCtrl.BossHpDownSet(_Power);
                if (NowState == 0) // 지금 보스가 첫페이지이면
                {
                    if (Data.OneStateHp >= Data.Hp) // 두번째 페이지 이동 조건 판단
                    {
                        NextP(); // 두번째 페이지 이동
                        Boss2.SetActive(true);
                        Boss2.GetComponent<Rigidbody>().isKinematic = false;
                        NowState = 1;
                        Invoke("TotemBossSound", 1.5f);
                    }
                }
                else if (NowState == 1) // 지금 보스가 두번째 페이지이면
                {
                    if (Data.TowStateHp >= Data.Hp) // 세번째 페이지 이동 조건 판단
                    {
                        NextP(); // 세번째 페이지 이동
                        Boss3.SetActive(true);
                        Boss3.GetComponent<Rigidbody>().isKinematic = false;
                        NowState = 2;
                        Invoke("TotemBossSound", 1.5f);
                    }
                }
                else if (NowState == 2) // 지금 보스가 세번째 페이지이면
                {
                    if (Data.Hp <= 0) // 보스의 체력이 0 보다 낮으면 
                    {
                        EndSceen(); // 끝나는 부분을 실행
                        NowState = 3; // 체크해줌
                    }
                }
            }
        }
        else // 만약 구슬의 종류와 다르다면
        {
            if (Data.Hp < 100) // 보스의 체력이 100보다 낮다면
            {
                Data.Hp = Mathf.Min(Data.Hp + _Power / 2, 100);
                uiCtrl.BossHpDownSet(-_Power / 2);
            }
        }
    }

    void TotemBossSound()
    {
        NewSoundMgr.instance.PlayBossSound(TotemSounds[0]);
    }

    void EndSceen() // 보스 파훼시 흘러가는 부분
    {

        ColorObject.Stop(); // 색깔이 변하는 부분 멈춤
        Boss1.GetComponent<BottomTotem>().MotionCheck();
        Boss2.GetComponent<MidTotem>().MotionCheck();
        Boss3.GetComponent<TopTotem>().MotionCheck();
        EndIng(); // 오브젝트 생성 및 아이템들을 삭제해줌
        Boss1.GetComponent<Rigidbody>().isKinematic = false;
        Boss2.GetComponent<Rigidbody>().isKinematic = false;
        Boss3.GetComponent<Rigidbody>().isKinematic = false;
        Lamp.transform.gameObject.GetComponent<LampInfo>().setControl(false); // 램프를 조작할 수 없게 만듦
        Lamp.transform.gameObject.GetComponent<LampInfo>().setJumpState(true); // 흔들릴 시 굴러가지 않게 해줌
        Invoke("EndShake", 1.7f);
        Invoke("BossEndingDirection", 2.0f);
    }

    void EndShake()
    {
        Boss1.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationZ;
        Boss2.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationZ;
        Boss3.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationZ;
        EndObject.SetActive(true);
        EndObject.GetComponent<EndObjectMove>().StartMove(); // 끝나고 움직이는 부분 실행
        CameraController.SetShake(2.5f, 0.08f);
        NewSoundMgr.instance.PlayBossSound(TotemSounds[1]);
        Invoke("ReSettingLamp", 2.5f);
    }

    void EndIng() // 공을 만들어주던 부분을 정지
    {
        GameObject CreateObject = GameObject.Find("CreateBossAttack"); // 생성된 것들을 모을 폴더
        Boss1.GetComponent<BottomTotem>().EndMotion();
        Boss2.GetComponent<MidTotem>().EndMotion();
        Boss3.GetComponent<TopTotem>().EndMotion();
        for (int i = 0; i < CreateParent.transform.childCount; i++) // 자식 개수만큼 반복
        {
            CreateParent.transform.GetChild(i).gameObject.GetComponent<AttackObject>().DestryEnd();
        }
        for (int i = 0; i < CreateObject.transform.childCount; i++) // 자식 개수만큼 반복
        {
            if (CreateObject.transform.GetChild(i).gameObject.GetComponent<BottomTotemAttackEffMotion>())
            {
                CreateObject.transform.GetChild(i).gameObject.GetComponent<BottomTotemAttackEffMotion>().EndMove();
            }
            else if (CreateObject.transform.GetChild(i).gameObject.GetComponent<MidTotemAttackEffMotion>())
            {
                CreateObject.transform.GetChild(i).gameObject.GetComponent<MidTotemAttackEffMotion>().EndMotion();
            }
        }
        if (CraeteCorotine != null) // 코루틴이 비어있지 않다면
        {
            StopCoroutine(CraeteCorotine);
            CraeteCorotine = null;
        }
    }

    void NextP() // 다음 페이지로 넘어가기 위해 발동되는 부분
    {
        EndIng(); // 공을 만들어주던 부분을 정지
        Invoke("SetShake", 1.2f); // B 페이지로 가기 위한 흔들림 연출
        Invoke("ReSettingLamp", 3.5f);
        Invoke("InvatAttackObject", 5.5f); // 다음 페이지에서 공을 생성해주는 코루틴 실행
        Invoke("ReSettingRig", 2.8f);
        Lamp.transform.gameObject.GetComponent<LampInfo>().setControl(false);
        Lamp.transform.gameObject.GetComponent<LampInfo>().setJumpState(true);
        NowCreateNumber++; // 다음 페이지로 넘어가므로 생성해주는 공의 개수를 늘려줌
    }

    void ReSettingLamp()
    {
        Lamp.transform.gameObject.GetComponent<LampInfo>().setControl(true);
        Lamp.transform.gameObject.GetComponent<LampInfo>().setJumpState(false);
    }

    void ReSettingRig()
    {
        Boss1.GetComponent<Rigidbody>().isKinematic = true;
        Boss2.GetComponent<Rigidbody>().isKinematic = true;
        Boss3.GetComponent<Rigidbody>().isKinematic = true;
    }

    public void StartManager(float StartTime)
    {
        StartCoroutine(RotionBoss(StartTime - 1, Boss1));
        Invoke("InvatBossHpBar", StartTime + 1.5f); // 보스 HP 바를 키고
        Invoke("InvatAttackObject", StartTime + 5.5f); // 공을 생성함
    }

    void SetShake()
    {
        CameraController.SetShake(3.0f, 0.08f);
    }

    void InvatBossHpBar()
    {
        uiCtrl.BossHpStart();
    }

    void InvatAttackObject()
    {
        Boss1.GetComponent<BottomTotem>().StartMotion();
        if (Boss2.activeSelf)
        {
            Boss2.GetComponent<MidTotem>().StartMotion();
        }
        if (Boss3.activeSelf)
        {
            Boss3.GetComponent<TopTotem>().StartMotion();
        }
        CraeteCorotine = StartCoroutine(CreateAttackObject());
    }

    void BossEndingDirection()
    {
        iTween.MoveTo(
                bossEndingEff1,
                iTween.Hash(
                    "position", TempPos1.transform.position,
                    "speed", 0.5f,
                    "easetype", iTween.EaseType.linear
                    )
                );
        iTween.MoveTo(
        bossEndingEff2,
        iTween.Hash(
            "position", TempPos1.transform.position,
            "speed", 0.5f,
            "easetype", iTween.EaseType.linear,
            "oncompletetarget", gameObject,
            "oncomplete", "BossEndingLightMoveStart"
            )
        );
    }

    void BossEndingLightMoveStart() // 보스 파괴 시 나오는 빛이 움직이기 시작
    {
        TempPos1.transform.GetChild(0).gameObject.SetActive(true);
        iTween.MoveTo(
                TempPos1.transform.GetChild(0).gameObject,
                iTween.Hash(
                    "position", TempPos2.transform.position,
                    "speed", 1.2f,
                    "easetype", iTween.EaseType.linear,
                    "oncompletetarget", gameObject,
                    "oncomplete", "BossEndingLightEnd"
                    )
                );
    }

    void BossEndingLightEnd() // 움직일 범위에 도달함
    {
        TempPos1.transform.GetChild(0).FindChild("Explosion").gameObject.SetActive(true);
        Destroy(TempPos1.transform.GetChild(0).gameObject, 1.5f);
        Invoke("BossEndingDoorOpen", 1.5f);
    }

    void BossEndingDoorOpen()
    {
        Hashtable iTweenHash = new Hashtable(); // 해쉬를 생성
        iTweenHash.Add("y", 2.646f);    // 해쉬에 y 값을 설정해줌
        iTweenHash.Add("speed", 0.2f); // 해쉬에 이동 속도를 설정
        iTween.MoveTo(Door.gameObject, iTweenHash);
    }
}
