/*
 * Links two doors so a light bullet or the player can pass between them. For the BOM type, a
 * LightBoom hit pulls the bullet into the door, shrinks and destroys it, and lights both doors
 * through On and their OnEff objects. A player who then touches a lit door is placed at the
 * partner door, with both doors locked through MoveOk until timed Invoke calls show a teleport
 * effect, give control back and unlock them. For other types a bullet lights the effects only
 * while it touches the door.
 */
using UnityEngine; // 유니티엔진을 사용합니다.
using System.Collections;   // 코루틴을 사용하려면 꼭 넣어줘야합니다.

public class DoorObject : MonoBehaviour
{

    GameObject teleportEffect;

    /// <summary>
    /// Partner door; its DoorObject receives ON and SetMoveOk calls, and its OnEff is indexed with
    /// this door's indices, so it needs at least as many entries.
    /// </summary>
    public GameObject Door;
    public DOORMOTION DoorMotion;
    public BULLETTYPE Type;
    public bool StartOpen = false;
    public GameObject[] OnEff;
    public float Power = 0.8f;
    public float SizeDownPower = 0.3f;
    /// <summary>
    /// Seconds since SizeDown last shrank the emitter; one counter serves every bullet this door
    /// pulls.
    /// </summary>
    float fTime;
    EllipsoidParticleEmitter CollBoom;

    GameObject Lamp;
    DoorObject doorObject;
    CameraController Cont;

    /// <summary>
    /// Lit state: Open does nothing while it is true, and a BOM door only moves the player while it
    /// is true.
    /// </summary>
    bool On;
    /// <summary>
    /// Cleared on both doors during a teleport so the player arriving at the partner door is not
    /// sent straight back.
    /// </summary>
    bool MoveOk;

    // Use this for initialization
    void Start()
    {
        teleportEffect = Resources.Load("MainGame/Prefab/Effect/Teleport") as GameObject;

        Cont = GameObject.Find("Main Camera").GetComponent<CameraController>();
        On = false;
        MoveOk = true;
        doorObject = Door.GetComponent<DoorObject>();
        Lamp = GameObject.Find("Lamp");
        // Start-open BOM doors light both sides without pulling anything, because start is false
        // and MoveBalck is skipped.
        if (StartOpen)
        {
            if (Type == BULLETTYPE.BOM)
            {
                Open(gameObject, true, false);
            }
        }
    }

    public void ON()
    {
        On = true;
    }

    public bool GetOn()
    {
        return On;
    }

    public void SetMoveOk(bool _set) // 이동 체크
    {
        MoveOk = _set;
    }

    void OnTriggerEnter(Collider other)
    {
        if (Type == BULLETTYPE.BOM)
        {
            if (!MoveOk)
            {
                return;
            }

            if (other.tag == "LightBoom")
            {
                // OFFDOOR doors ignore bullets; they get lit only when the partner's Open calls
                // ON.
                if (DoorMotion == DOORMOTION.OFFDOOR)
                {
                    return;
                }
                Open(other.gameObject);
            }
            else if (other.tag == "Player")
            {
                if (!On)
                {
                    return;
                }
                MoveLamp();
                MoveOk = false;
                doorObject.SetMoveOk(false);
            }
        }
        else if (other.transform.tag == "LightBoom")
        {
            Open(other.gameObject, false, true);
        }
    }

    void OnCollisionEnter(Collision other)
    {
        if (Type == BULLETTYPE.BOM)
        {
            if (!MoveOk)
            {
                return;
            }

            if (other.transform.tag == "LightBoom")
            {
                if (DoorMotion == DOORMOTION.OFFDOOR)
                {
                    return;
                }
                Open(other.gameObject);
            }
            else if (other.transform.tag == "Player")
            {
                if (!On)
                {
                    return;
                }
                MoveLamp();
                MoveOk = false;
                doorObject.SetMoveOk(false);
            }
        }
        else if (other.transform.tag == "LightBoom")
        {
            Open(other.gameObject, false, true);
        }
    }

    void OnCollisionExit(Collision other)
    {

        if (Type == BULLETTYPE.BOM)
        {
            return;
        }

        if (other.transform.tag == "LightBoom")
        {
            // Effects stay on for 0.5 seconds after the bullet leaves, then BulletEnd hides only
            // this door's effects.
            Invoke("BulletEnd", 0.5f);
        }
    }

    void OnTriggerExit(Collider other)
    {

        if (Type == BULLETTYPE.BOM)
        {
            return;
        }

        if (other.transform.tag == "LightBoom")
        {
            Invoke("BulletEnd", 0.5f);
        }
    }
    void BulletEnd()
    {
        for (int i = 0; i < OnEff.Length; i++)
        {
            OnEff[i].SetActive(false);
        }
        On = false;
    }

    /// <summary>
    /// type true marks the partner On as well; start true also pulls Coll into this door and needs
    /// an EllipsoidParticleEmitter on Coll.
    /// </summary>
    public void Open(GameObject Coll, bool type = true, bool start = true)
    {
        if (!On)
        {
            if (type)
            {
                if (start)
                {
                    CollBoom = Coll.GetComponent<EllipsoidParticleEmitter>();
                    MoveBalck(Coll);
                }
                doorObject.ON();
            }
            On = true;
            for (int i = 0; i < OnEff.Length; i++)
            {
                OnEff[i].SetActive(true);
                doorObject.OnEff[i].SetActive(true);
            }
        }
    }

    void MoveLamp()
    {
        Cont.DoorMoveC();
        Lamp.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        Lamp.GetComponent<LampInfo>().setControl(false);
        Lamp.GetComponent<Rigidbody>().Sleep();
        // The lamp is stopped, freed from control and put to sleep first; it lands at the partner
        // door's x and y, 0.1 further on z.
        Lamp.transform.localPosition = new Vector3(Door.transform.localPosition.x, Door.transform.localPosition.y, Door.transform.position.z + 0.1f);
        EndMoveLamp();
    }

    void EndMoveLamp()
    {
        for (int i = 0; i < OnEff.Length; i++)
        {
            OnEff[i].SetActive(false);
            doorObject.OnEff[i].SetActive(false);
        }
        // Counted from the teleport: effect at 1.0 s, control back at 1.5 s through Resetting,
        // doors unlocked and effects shown at 1.5 s.
        Invoke("EffShow", 1.0f);
        Invoke("MoveOkSetting", 1.5f);
        Lamp.GetComponent<Rigidbody>().WakeUp();
    }

    void Resetting()
    {
        Lamp.GetComponent<LampInfo>().setControl(true);
    }

    void EffShow()
    {
        GameObject go = Instantiate(teleportEffect, Lamp.transform.position, Quaternion.identity) as GameObject;
        Invoke("Resetting", 0.5f);
    }

    void MoveOkSetting() // 문 이동 체크
    {
        MoveOk = true;
        doorObject.SetMoveOk(true);
        for (int i = 0; i < OnEff.Length; i++)
        {
            OnEff[i].SetActive(true);
            doorObject.OnEff[i].SetActive(true);
        }
    }

    /// <summary>
    /// Moves the bullet at speed Power toward this door's position; each update calls SizeDown with
    /// the bullet's emitter, and arrival calls EndMove, which destroys it.
    /// </summary>
    void MoveBalck(GameObject MoveObject)
    {
        Hashtable iTweenHash = new Hashtable(); // 해쉬를 생성
        iTweenHash.Add("position", transform.position);    // 해쉬에 이동할 위치를 설정해줌
        iTweenHash.Add("islocal", true);    // 로컬 체크
        iTweenHash.Add("easetype", iTween.EaseType.linear); // 해쉬에 이동 타입을 설정
        iTweenHash.Add("speed", Power);   // 해쉬에 이동 속도를 설정
        iTweenHash.Add("oncompletetarget", gameObject);   // 해쉬에 완료 시 호출할 대상을 설정
        iTweenHash.Add("onupdatetarget", gameObject);   // 해쉬에 갱신 시 호출할 대상을 설정
        iTweenHash.Add("oncomplete", "EndMove");   // 해쉬에 완료 시 호출할 함수를 설정
        iTweenHash.Add("oncompleteparams", MoveObject);   // 해쉬에 완료 함수의 인자를 설정
        iTweenHash.Add("onupdate", "SizeDown");
        iTweenHash.Add("onupdateparams", CollBoom);
        iTween.MoveTo(MoveObject, iTweenHash);
    }

    void EndMove(GameObject Move)
    {
        DestroyObject(Move);
    }

    /// <summary>
    /// Shrinks at most every 0.1 s: with SizeDownPower 0.3, a size of 1.0 steps to 0.7, 0.4, 0.1,
    /// then takes one more step before the greater-than-zero check stops it.
    /// </summary>
    void SizeDown(EllipsoidParticleEmitter Move)
    {
        if (fTime > 0.1f)
        {
            if (Move.maxSize > 0)
            {
                Move.maxSize -= SizeDownPower;
            }
            if (Move.minSize > 0)
            {
                Move.minSize -= SizeDownPower;
            }
            fTime = 0;
        }
        fTime += Time.deltaTime;
    }

}
