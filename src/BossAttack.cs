using UnityEngine;
using System.Collections;

/// <summary>
/// 보스에 갖다 붙여 매계변수로 공격력을 설정합니다.
/// damage는 램프의 빛 에너지가 줄어드는 정도
/// </summary>
public class BossAttack : MonoBehaviour {
    //램프의 빛을 감소시키는 정도
    public float damage;
    //공격할 수 있는 주기
    public float attackDelay;

    private float timer = float.PositiveInfinity;
    private GameObject gameManager;
    private GameObject lampDieEffect;
    //현재 공격 가능한 시간인가?
    public bool isAttackTime;

    void Start() {
        gameManager = GameObject.Find("GameManager");
        lampDieEffect = Resources.Load("MainGame/Prefab/Effect/DestroyLamp") as GameObject;
    }

    // Update is called once per frame
    void Update() {
        //공격할 수 있는 주기를 계산하기 위함
        timer = timer + Time.deltaTime;
    }

    public IEnumerator AttackSync(float startAttackTime,float endAttackTime) {
        yield return new WaitForSeconds(startAttackTime);
        isAttackTime = true;
        yield return new WaitForSeconds(endAttackTime - startAttackTime);
        isAttackTime = false;
    }

    void OnTriggerStay(Collider collider) {
        if(collider.gameObject.CompareTag("Player") && this.isAttackTime) {
            Attack(collider.gameObject);
        }
    }
    void OnCollisionStay(Collision coll) {
        if(coll.gameObject.CompareTag("Player") && this.isAttackTime) {
            Attack(coll.gameObject);
        }
    }

    void Attack(GameObject lamp) {
        if(timer >= attackDelay) {
            LampInfo player = lamp.GetComponent<LampInfo>();
            if(player.getLight() <= damage) {
                //램프의 불이 꺼졌을 때
                gameManager.SendMessage("lampDie", SendMessageOptions.DontRequireReceiver);
            }
            else {
                //램프의 불이 꺼지지 않을 때
                player.addLight(-damage);
                GameObject.Find("UIController").
                    GetComponent<UIController>().
                    UpdateHpBar(damage);
                lamp.GetComponent<Rigidbody>().velocity = new Vector3(0,0,0);
                if(lampDieEffect != null) {
                    GameObject dieEffect = (GameObject)Instantiate(lampDieEffect,lamp.transform.position,Quaternion.identity);
                    dieEffect.transform.parent = lamp.transform;
                }
                Vector3 explosionOffset = new Vector3(Random.Range(-2,3),Random.Range(-2,3),0);
                lamp.GetComponent<Rigidbody>().AddExplosionForce(2.5f,lamp.transform.position + explosionOffset,5.5f,1.5f,ForceMode.Impulse);
            }
            timer = 0;
        }
    }
}
