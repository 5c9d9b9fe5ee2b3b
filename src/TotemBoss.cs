/*
 * Runs a boss that, once sent activateBoss, waits 2.5 s, enables its generator and then repeatedly
 * slides to the lamp's x and attacks with a thorn. Light hits arrive through hitedLight. Each hit
 * interrupts the cycle, lowers hp and the UI bar, and restarts the cycle 2 s later, until hp runs
 * out and physics throws the body.
 */
using UnityEngine;
using System.Collections;

public class TotemBoss : MonoBehaviour
{
    UIController bossUI;
    public Animator anim;
    public PrefabGenerator generator;
    public GameObject thone;
    GameObject lamp;
    int hp = 100;
    public int lightDam = 20;
    bool isHited;


    Coroutine coMoveBoss;
    Vector3 dest;
    void Start()
    {
        bossUI = GameObject.Find("UIController").GetComponent<UIController>();
        lamp = GameObject.Find("Lamp");
    
    }
   

    void activateBoss()
    {
        if (coMoveBoss != null)
        {
            StopCoroutine(coMoveBoss);
            coMoveBoss = null;
        }
        coMoveBoss = StartCoroutine(moveBoss());
        isHited = false;
    }
    IEnumerator moveBoss()
    {
        yield return new WaitForSeconds(2.5f);
        generator.enabled = true;
        while (true)
        {
            chaseLamp();
            // Each cycle waits 4.5 s plus 3.5 to 6.1 s, so there are 8 to 10.6 s between moves.
            yield return new WaitForSeconds(4.5f + Random.Range(3.5f, 6.1f));
        }

    }

    void chaseLamp()
    {
        Vector3 myPos = transform.position;
        Vector3 lampPos = lamp.transform.position;

        if ((lampPos - myPos).normalized.x > 0)
        {
            anim.SetTrigger("moveRight");
        }
        else
        {
            anim.SetTrigger("moveLeft");
        }

        dest = new Vector3(lampPos.x, myPos.y, myPos.z);
        iTween.MoveTo(gameObject, iTween.Hash("position", dest, "easetype", iTween.EaseType.easeInOutQuad,
            "delay", 1.0f, "time", 1.5f, "oncomplete", "endMove"));
        
       
    }
    void hitedLight()
    {
        // StopCoroutine does not stop an iTween move that is already running, so isHited keeps
        // that move's endMove from attacking until activateBoss clears the flag.
        StopCoroutine(coMoveBoss);
        CancelInvoke("createThone");
        Invoke("activateBoss", 2.0f);
        anim.SetTrigger("hited");
        bossUI.BossHpDownSet(lightDam);
        // With hp 100 and lightDam 20, the fifth hit reaches 0 and replaces the pending
        // reactivation with die.
        hp -= lightDam;
        isHited = true;
        if (hp <= 0)
        {
            CancelInvoke("activateBoss");
            Invoke("die", 1.0f);
            
        }

    }
    void endMove()
    {
        if (isHited == false)
        {
            anim.SetTrigger("attack");
            Invoke("createThone", 0.3f);
        }
    }

    void createThone()
    {
        GameObject newThone = (GameObject)Instantiate(thone, transform.position, Quaternion.identity);
        Transform newTransform = newThone.transform;
        // Parenting the thorn to the boss with a zero local position puts it at the boss's origin.
        // Moving it back to the boss's parent keeps it from following the boss, and its z is then
        // matched to the lamp's.
        newTransform.parent = transform;
        newTransform.localPosition = Vector3.zero;
        newTransform.parent = transform.parent;
        newTransform.position = new Vector3(newTransform.position.x,newTransform.position.y, lamp.transform.position.z);

    }

    void die()
    {
        Rigidbody myRig = GetComponent<Rigidbody>();
        myRig.isKinematic = false;
        anim.SetTrigger("die");
        // Integer Random.Range excludes its maximum, so the offset spans x -4 to 3, y -2 to 1 and
        // z -2 to 0.
        Vector3 randomVec = new Vector3(Random.Range(-4, 4), Random.Range(-2, 2), Random.Range(-2, 1));
        myRig.AddExplosionForce(7.0f, transform.position + randomVec, 6.5f, 1.5f, ForceMode.VelocityChange);

    }
    
}
