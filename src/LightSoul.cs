/*
 * A soul orb that brightens and then flies at the spider boss to damage it. Each SpiderLight
 * contact raises its tint alpha by 0.1. A LightBoom contact explodes that arrow and, if brightness
 * has built up, tweens the orb to the spider. On arrival, Explosion deals damage equal to the
 * alpha, resets the brightness, and returns the orb to its start one second later.
 */
using System.Collections;
using UnityEngine;

public class LightSoul : MonoBehaviour {
    public Transform spider;
    public GameObject pfExplosion;

    private Renderer renderer;
    private float alpha = 0.1f;
    private Vector3 initPos;
    private float explosionCount;

	void Start () {
        renderer = transform.GetChild(0).GetChild(0).GetComponent<Renderer>();
        renderer.material.SetColor("_TintColor",new Color(1,1,1,alpha));
        initPos = transform.position;
        explosionCount = spider.GetComponent<SpiderBoss>().arachneData.soulExplosionCount * 0.1f + 0.1f;
    }

    private void OnTriggerEnter(Collider coll) {
        if(coll.CompareTag("LightBoom")) {
            coll.GetComponent<LightMoveBoom>().ExplosionLightArrow();

            // Alpha starts at 0.1, so at least one SpiderLight contact is needed before an arrow
            // launches the orb.
            if(alpha > 0.1f)
                MoveTween();
        }
        else if(coll.CompareTag("SpiderLight")) {
            alpha += 0.1f;
            renderer.material.SetColor("_TintColor",new Color(1,1,1,alpha));
        }
    }
    private void Explosion() {
        Instantiate(pfExplosion,transform.position,Quaternion.identity);
        CameraController.SetShake(0.35f,0.2f);
        // Hited multiplies this by ten and truncates, so greater brightness costs the boss more
        // hp.
        spider.GetComponent<SpiderBoss>().Hited(alpha);
        alpha = 0.1f;
        renderer.material.SetColor("_TintColor",new Color(1,1,1,alpha));
        Invoke("ResetPos",1);
    }
    private void ResetPos() {
        transform.position = initPos;
    }
    private void MoveTween() {
        Hashtable Move = new Hashtable();
        Move.Add("position",spider.position);
        Move.Add("islocal",true);
        Move.Add("easetype",iTween.EaseType.linear);
        Move.Add("speed",3f);
        Move.Add("oncomplete","Explosion");
        iTween.MoveTo(gameObject,Move);
    }
}
