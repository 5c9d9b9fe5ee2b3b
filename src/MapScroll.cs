/*
 * Scrolls a map left each frame at a speed set by the lamp's joystick weight, and publishes that
 * speed as nowSpeed for BatBoss. Unless onlyScrolling is set, it also moves its parent stage right
 * and spins the lamp to match. Go must be called first; StopGo and Restart pause and resume
 * scrolling.
 */
using UnityEngine;

public class MapScroll : MonoBehaviour {
    private Transform tran;
    private Vector3 startPos;
    private GameObject lamp;
    private Rigidbody rig;
    private LampMoveManager moveManager;

    public float maxSpeed = 0.05f;
    public bool onlyScrolling;

    private Transform stageTran;
    private Vector3 stageStartPos;

    float distanceBetweenFloor = 3.635f;

    bool isStart;

    public float nowSpeed
    {
        set;
        get;
    }
	
    void Start() {
    }

    public void StopGo()
    {
        isStart = false;
    }

    public void Go()
    {
        tran = transform;
        startPos = tran.position;
        lamp = GameObject.Find("Lamp");
        moveManager = lamp.GetComponent<LampMoveManager>();
        if (!onlyScrolling)
        {
            rig = lamp.GetComponent<Rigidbody>();
            stageTran = tran.parent;
            stageStartPos = stageTran.position;
        }
        isStart = true;
    }
    public void Restart()
    {
        isStart = true;
    }
	// Update is called once per frame
	void Update () {
        if (isStart)
        {
            float move = maxSpeed * moveManager.GetJoystickWeight();
            // Speed stays within 20–100% of maxSpeed. With maxSpeed 0.05 and no input, move is
            // 0.01 and the lamp spins at −6 about Z.
            move = Mathf.Clamp(move,maxSpeed*0.2f,maxSpeed);
            tran.position = new Vector3(tran.position.x-move, startPos.y, startPos.z);
            nowSpeed = move;
            if(!onlyScrolling)
            {

                stageTran.position = new Vector3(stageTran.position.x + move, stageStartPos.y, stageStartPos.z);
                rig.angularVelocity = new Vector3(0, 0, -move * 600);
            }
        }
	}
}
