using UnityEngine;

public class OnBossHp : MonoBehaviour
{
    UIController bossUI;
    public GameObject boss;
    bool isOn;

    // Use this for initialization
    void Start()
    {
        bossUI = GameObject.Find("UIController").GetComponent<UIController>();
    }


    void OnTriggerEnter(Collider Coll)
    {
        if(Coll.CompareTag("Player") && !isOn)
        {
            // The first player entry starts the boss 7 s later.
            isOn = true;
            Invoke("OnLifeInterface", 7.0f);
        }
    }
    void OnLifeInterface()
    {
        bossUI.BossHpReSetting();
        bossUI.BossHpStart();
        boss.SendMessage("activateBoss", SendMessageOptions.DontRequireReceiver);
    }
   
}
