/*
 * When a LightBoom object enters this trigger, tweens it to this object's position at speed Power
 * while shrinking its ellipsoid particle sizes. It then spawns the strong light effect here and
 * destroys the arrow. SizeDown runs on every tween update but subtracts SizeDownPower only once
 * fTime has passed 0.1 s.
 */
using UnityEngine;
using System.Collections;

public class SpiderReplector : MonoBehaviour {
    // 초기 번개가 이동손실되는 비율. (값이 클 수록 더욱 빨라진다)
    public float Power = 0.1f;
    // 번개가 사라지는 속도. (값이 클 수록 일찍 사라진다)
    public float SizeDownPower = 0.03f;
    //번개가 맞았을때 생성되는 이펙트
    public GameObject pfStrongLightArrow;

    //밝기줄이는 시간
    private float fTime;
    private EllipsoidParticleEmitter lightArrowParticle;
    private GameObject lamp;
    private Transform lampTran;

    void Start() {
        lamp = GameObject.Find("Lamp");
        lampTran = lamp.GetComponent<Transform>();
        fTime = 0;
    }

    void OnTriggerEnter(Collider other) {
        if(other.tag == "LightBoom") {
            // The emitter is read here so it can go into the tween as the argument for each
            // SizeDown update.
            lightArrowParticle = other.gameObject.GetComponent<EllipsoidParticleEmitter>();
            DisapearLightArrow(other.gameObject);
        }
    }

    void DisapearLightArrow(GameObject MoveObject) {

        Hashtable Move = new Hashtable();

        Move.Add("position",transform.position);
        Move.Add("islocal",true);
        Move.Add("easetype",iTween.EaseType.linear);
        Move.Add("speed",Power);
        // The callbacks target this object rather than the moving arrow, so SizeDown and
        // EndDisapear run here with the emitter and the arrow as arguments.
        Move.Add("oncompletetarget",gameObject);
        Move.Add("onupdatetarget",gameObject);
        Move.Add("oncomplete","EndDisapear");
        Move.Add("oncompleteparams",MoveObject);
        Move.Add("onupdate","SizeDown");
        Move.Add("onupdateparams",lightArrowParticle);


        iTween.MoveTo(MoveObject,Move);
    }
    void SizeDown(EllipsoidParticleEmitter emitter) {

        // The time gate limits shrinking to one step per roughly 0.1 s whatever the frame rate,
        // about 0.3 per second at the default 0.03.
        if(fTime > 0.1f) //이펙트 줄어드는 속도 조절
        {
            if(emitter.maxSize > 0) {
                emitter.maxSize -= SizeDownPower;
            }

            if(emitter.minSize > 0) {
                emitter.minSize -= SizeDownPower;
            }

            fTime = 0;
        }

        fTime += Time.deltaTime;
    }
    void EndDisapear(GameObject lightArrow) {
        GameObject EndExplosion = (GameObject)Instantiate(pfStrongLightArrow,gameObject.transform.position,Quaternion.identity);
        DestroyObject(lightArrow);
    }
}
