/*
 * One-shot trigger that starts the boss: the first Player contact locks lamp control, shakes the
 * camera for ColorChageTime, starts the TotemManager with 1.5 s less (5.5 with the default 7), and
 * after ColorChageTime gives control back and starts the color object. Check blocks later
 * contacts.
 */
using UnityEngine; // 유니티엔진을 사용합니다.
using System.Collections;   // 코루틴을 사용하려면 꼭 넣어줘야합니다.

public class StartEventObject : MonoBehaviour
{

    bool Check;
    public GameObject StartObject;
    public GameObject BossManager;
    public float ColorChageTime = 7.0f;

    void Start()
    {
        Check = false;
    }
    void OnTriggerEnter(Collider coll)
    {
        if (Check)
        {
            return;
        }
        if (coll.CompareTag("Player"))
        {
            GameObject.Find("Lamp").GetComponent<LampInfo>().setControl(false);
            GameObject.Find("Lamp").GetComponent<LampInfo>().setJumpState(true);
            CameraController.SetShake(ColorChageTime, 0.1f);
            BossManager.GetComponent<TotemManager>().StartManager(ColorChageTime - 1.5f);
            Invoke("StartColor", ColorChageTime);
            Check = true;
        }
    }

    void StartColor()
    {
        GameObject.Find("Lamp").GetComponent<LampInfo>().setControl(true);
        GameObject.Find("Lamp").GetComponent<LampInfo>().setJumpState(false);
        StartObject.GetComponent<ChageColorObject>().StartColor();
    }
}
