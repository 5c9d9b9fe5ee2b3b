/*
 * A light pickup that vanishes after DesotryTime seconds unless the player touches it. On player
 * contact it plays the hit sound and tweens to just in front of the spider boss. There End spawns
 * an explosion, shakes the camera, deals 0.1 damage and destroys the light. The activate flag both
 * stops the lifetime countdown and keeps a second contact from launching it again.
 */
using System.Collections;
using UnityEngine;

public class SmallLight : MonoBehaviour {
    public GameObject pfExplosion;
    //작은빛이 거미 보스에게 부딪혔을때 나는 소리
    public AudioClip AttackSound;
	
	public float DesotryTime = 3.5f;

    private Vector3 lightSoulPos;
    private Rigidbody rig;
    private bool activate;
    private float aliveTime = 0.0f;

    public void Start() {
        rig = GetComponent<Rigidbody>();
    }

    private void Update() {
        if(activate == false) {
            aliveTime += Time.deltaTime;
            if(aliveTime >= DesotryTime) {
                //이거 3.5초 지나면 사라짐
                DestroyObject(this.gameObject);
            }
        }
    }

    private void OnCollisionEnter(Collision coll) {
        if(coll.gameObject.CompareTag("Player") && activate == false) {
            // Kinematic and trigger together let the tween move it without physics forces or
            // collisions acting on it.
            rig.isKinematic = true;
            rig.GetComponent<Collider>().isTrigger = true;
            Move();
            activate = true;
            NewSoundMgr.instance.PlayBossSound(AttackSound);
        }
        if(coll.gameObject.CompareTag("boss") && activate == false) {
            // Touching the boss before activation only freezes the light; its lifetime keeps
            // running, so it still vanishes.
            rig.isKinematic = true;
        }
    }
    private void Move() {
        lightSoulPos = StageData.Instance.GetObject("SpiderBoss").transform.position;
        Hashtable Move = new Hashtable();
        Move.Add("position",new Vector3(lightSoulPos.x,lightSoulPos.y,lightSoulPos.z + 0.2f));
        Move.Add("islocal",true);
        Move.Add("easetype",iTween.EaseType.linear);
        Move.Add("speed",4.5f);
        Move.Add("oncomplete","End");
        Move.Add("oncompleteparams",gameObject);
        iTween.MoveTo(gameObject,Move);
    }
    private void End() {
        GameObject explosion = (GameObject)Instantiate(pfExplosion,transform.position,Quaternion.identity);
        CameraController.SetShake(0.35f,0.2f);
        // In Hited, 0.1 times ten gives one hp lost.
        StageData.Instance.GetObject("SpiderBoss").GetComponent<SpiderBoss>().Hited(0.1f);
        Destroy(gameObject);
    }
}
