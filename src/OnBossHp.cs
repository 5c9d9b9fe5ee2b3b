using UnityEngine;

public class OnBossHp : MonoBehaviour
{
    UIController bossUI;
    public GameObject boss;

    // Use this for initialization
    void Start()
    {
        bossUI = GameObject.Find("UIController").GetComponent<UIController>();
    }


    void OnTriggerEnter(Collider Coll)
    {
        if(Coll.CompareTag("Player"))
        {
            // Every player entry schedules another call 7 s later.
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
