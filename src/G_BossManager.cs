/*
 * Drives the boss encounter. G_BossTrigger starts it, and the story path defers the fight until
 * StoryTeller raises OffStory; BossGameStart then enables the boss and asks for the first front
 * attack. BossAttack picks front patterns for state 1 or alternates back patterns for state 2, and
 * G_BossData calls it back as each attack ends. After the boss dies, BossDie and the ending
 * coroutines turn off player control, silence sound and play a timed ending that closes with the
 * ending story text. Check and Ending mark which phase an OffStory event belongs to.
 */
using UnityEngine;
using System.Collections;

public class G_BossManager : MonoBehaviour
{

    /// <summary>
    /// Start replaces this with a new three-element array filled by object name, so Inspector
    /// values are discarded.
    /// </summary>
    public GameObject[] PlayerData;//0 : Lamp,1 : BrightenOnButton, 2 : RightTo
    #region 랜덤
    public GameObject dieBoss;
    public G_BossTrigger gBossTrigger;
    public GameObject endBossPos;
    public GameObject electricEff;
    public AudioClip endBgm;
    public GameObject endBlack;
    private TestButtonMove _uiController;
    public GameObject exEff;
    public GameObject endLightEff;
    public G_BossData gBossData;
    private UIController bossHpUI;
    /// <summary>
    /// Starts at 1 so that the first alternating front attack is Attack1.
    /// </summary>
    private int randomAttackNum = 1;
    private int randomBackAttackNum = 1;
    #endregion
    public bool Check = false;
    public bool Ending = false;
    // Use this for initialization
    void Start()
    {
        _uiController = GameObject.Find("UIController").GetComponent<TestButtonMove>();
        bossHpUI = GameObject.Find("UIController").GetComponent<UIController>();
        bossHpUI.BossHpReSetting();

        PlayerData = new GameObject[3];

        PlayerData[0] = GameObject.Find("Lamp");
        PlayerData[1] = GameObject.Find("BrightenOnButton");
        PlayerData[2] = GameObject.Find("RightTo");

        if (!StoryTeller.Instanace.isStory)
            Destroy(gBossTrigger.GetComponent<ConnectStory>());
    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        StoryTeller.OffStory += OffStory;
    }

    void OnDisable()
    {
        StoryTeller.OffStory -= OffStory;
    }

    void OffStory()
    {
        // gBossData != null uses Unity's destroyed-object check. After BossDie destroys the boss,
        // a later OffStory, such as the one closing the ending text, does not restart the fight.
        if(Check && gBossData != null)
        {
            BossStoryEnd();
            StoryTeller.Instanace.isStory = false;
        }

        if (Ending)
            StartCoroutine(TextOff());
    }

    public IEnumerator BossTriggerStart(bool isStory)
    {
        PlayerControllOff();
        // In story mode nothing starts here; the fight begins only when OffStory calls
        // BossStoryEnd.
        if (isStory)
        {
            StartCoroutine(BossStoryStart());
        }
        else if (!isStory)
        {
            StartCoroutine(BossGameStart());
        }
        yield return 0;
    }

    IEnumerator BossStoryStart()
    {
        yield return 0;
    }

    public void BossStoryEnd()
    {
        StartCoroutine(BossGameStart());
    }


    /// <summary>
    /// The boss appears at 0 s, controls and the HP bar return at 2 s, and the first front attack
    /// starts at 3 s.
    /// </summary>
    IEnumerator BossGameStart()
    {
        gBossData.gameObject.SetActive(true);
        yield return new WaitForSeconds(2f);
        PlayerControllOn();
        bossHpUI.BossHpStart();
        yield return new WaitForSeconds(1f);
        StartCoroutine(BossAttack(1));
        yield return 0;
    }

    public IEnumerator BossAttack(int StateNum)
    {
        if (StateNum == 1)
        {
            // This is the trigger's own isStory, which defaults to true and is separate from
            // StoryTeller's flag. By default, front attacks therefore alternate Attack1, Attack2,
            // Attack1 and so on.
            if (gBossTrigger.isStory)
            {
                if (randomAttackNum == 1)
                {
                    StartCoroutine(gBossData.Attack1());
                    randomAttackNum = 2;
                }
                else if (randomAttackNum == 2)
                {
                    StartCoroutine(gBossData.Attack2());
                    randomAttackNum = 1;
                }
                else if (randomAttackNum == 3)
                {
                    gBossTrigger.isStory = false;
                    StartCoroutine(gBossData.Attack2());
                }
            }
            else if (!gBossTrigger.isStory)
            {
                // Integer Random.Range excludes its upper bound, giving 1, 2 or 3 with equal
                // chance.
                randomAttackNum = UnityEngine.Random.Range(1, 4);
                Debug.Log("앞쪽 랜덤 패턴 : " + randomAttackNum);
                if (randomAttackNum == 1)
                {
                    StartCoroutine(gBossData.Attack1());
                }
                else if (randomAttackNum == 2)
                {
                    StartCoroutine(gBossData.Attack2());
                }
                else if (randomAttackNum == 3)
                {
                    StartCoroutine(gBossData.Attack3());
                }

            }

        }
        else if(StateNum == 2)
        {
            Debug.Log("뒤쪽 랜덤 패턴 : " + randomBackAttackNum);
            // Back attacks alternate 1, 2, 1 and so on across calls, whatever the mode.
            if (randomBackAttackNum == 1)
            {
                StartCoroutine(gBossData.BackBoss(randomBackAttackNum));
                randomBackAttackNum = 2;
            }
            else if (randomBackAttackNum == 2)
            {
                StartCoroutine(gBossData.BackBoss(randomBackAttackNum));
                randomBackAttackNum = 1;
            }
        }
        yield return 0;

    }

    /// <summary>
    /// Hides the two control objects. For controller type 0 or 1 from UserData, it also hides that
    /// control scheme and zeroes the lamp's velocity so it does not drift while input is off; type
    /// 0 also recentres the joystick pad.
    /// </summary>
    void PlayerControllOff() {
        PlayerData[1].SetActive(false);
        PlayerData[2].SetActive(false);
        if (UserData.GetUserController() == 0)
        {
            _uiController.ControllerSetActive(0, false);
            PlayerData[0].GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
            PlayerData[2].transform.GetChild(0).FindChild("JoyStick").FindChild("Pade").gameObject.transform.localPosition = new Vector3(0, 0, 0);
        }
        else if (UserData.GetUserController() == 1)
        {
            _uiController.ControllerSetActive(1, false);
            _uiController.isButton = false;
            PlayerData[0].GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        }
    }

    void PlayerControllOn()
    {
        if (UserData.GetUserController() == 0)
        {
            _uiController.ControllerSetActive(0, true);
        }
        else if (UserData.GetUserController() == 1)
        {
            _uiController.ControllerSetActive(1, true);
        }
        PlayerData[1].SetActive(true);
        PlayerData[2].SetActive(true);
    }

    public IEnumerator BossDie()
    {
        Destroy(gBossData.gameObject);
        // Stops only this manager's coroutines; EndingStart is started afterwards, so it keeps
        // running.
        StopAllCoroutines();
        CameraController.SetShake(2f, 0.05f);
        PlayerControllOff();
        GameObject.Find("PauseButton").GetComponent<RestartButtonScript>().isPauseDelay.isPause = true;
        GameObject.Find("PauseButton").SetActive(false);
        NewSoundMgr.instance.PlayEfxLoop(null);
        NewSoundMgr.instance.PlayBgm(null);
        NewSoundMgr.instance.PlayBossSound(null);
        bossHpUI.BossHpEnd();
        StartCoroutine(EndingStart());
        yield return 0;
    }

    public IEnumerator EndingStart()
    {
        // Requires the dead-boss copy spawned by BossHPCheck to be a direct child of this object.
        dieBoss = transform.FindChild("DieBoss(Clone)").gameObject;
        // Timeline: the drift starts at 4 s, the death effect appears at 9 s, and the electric
        // sequence begins at 12 s.
        yield return new WaitForSeconds(4f);
        iTween.MoveTo(dieBoss, iTween.Hash("position", endBossPos.transform.position, "speed", 0.4f, "easetype", iTween.EaseType.linear));
        yield return new WaitForSeconds(5f);
        dieBoss.transform.FindChild("DieEffect").gameObject.SetActive(true);
        yield return new WaitForSeconds(3f);
        StartCoroutine(ElectricEffCreate(3));
        yield return 0;
    }

    #region 스토리 텔러 호출
    IEnumerator EndStoryText()
    {
        Ending = true;
        GetComponent<ConnectStory>().StartStoryTelling();
        yield return 0;
    }
    #endregion

    /// <summary>
    /// With maxCount 3, each pulse lasts 2 s. The third pulse first waits 0.4 s, then explodes at
    /// the lamp and hides it along with Brighten and ETC. The loop therefore lasts 6.4 s, the black
    /// fade starts at 7.4 s, and the ending music and text start at 8.9 s.
    /// </summary>
    IEnumerator ElectricEffCreate(int maxCount)
    {
        // Placed once at the lamp's position and does not follow later movement.
        electricEff.transform.position = PlayerData[0].transform.position;
        for (int i = 0; i < maxCount; i++)
        {
            electricEff.SetActive(true);
            if (i == 2)
            {
                yield return new WaitForSeconds(0.4f);
                exEff.transform.position = PlayerData[0].transform.position;
                endLightEff.transform.position = PlayerData[0].transform.position;
                exEff.SetActive(true);
                endLightEff.SetActive(true);
                PlayerData[0].transform.GetChild(0).gameObject.SetActive(false);
                PlayerData[0].GetComponent<MeshRenderer>().enabled = false;
                // GameObject.Find returns only active objects, so Brighten and ETC must still be
                // active at this point.
                GameObject.Find("Brighten").SetActive(false);//광원 비활성화
                GameObject.Find("ETC").SetActive(false);
                transform.FindChild("DieBoss(Clone)").FindChild("DieEffect").GetComponent<AudioSource>().enabled = false;
            }
            yield return new WaitForSeconds(2f);
            electricEff.SetActive(false);
        }

        yield return new WaitForSeconds(1f);
        StartCoroutine(BlackScaleUp());
        yield return new WaitForSeconds(1.5f);
        NewSoundMgr.instance.PlayBgm(endBgm);
        StartCoroutine(EndStoryText());
        yield return 0;
    }

    IEnumerator BlackScaleUp()
    {
        // Grows endBlack uniformly from 0 by 0.02 per frame until the scale reaches 6, which takes
        // about 300 frames, so the duration depends on frame rate.
        float i = 0;
        while (i < 6)
        {
            endBlack.transform.localScale = new Vector3(i, i, i);
            yield return 0;
            i += 0.02f;
        }
    }

    IEnumerator TextOff()
    {
        GameObject.Find("StoryTellerCanvas").transform.FindChild("Ending").gameObject.SetActive(true);
        yield return 0;
    }
}
