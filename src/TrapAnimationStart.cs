/*
 * Plays an Animation on start, defaulting to this object's own component, with every state's speed
 * set to speed and looping when Loop is set.
 */
using UnityEngine;

public class TrapAnimationStart : MonoBehaviour {

    public Animation TargetObject;
    public string animtionName;
    public float speed = 1;
    public bool Loop = true;


    void Start () {
		if(TargetObject == null){
			TargetObject =GetComponent<Animation>();
		}
   	    // The clip is looked up by the Animation object's name, replacing any name set in the
   	    // Inspector.
   	    animtionName = TargetObject.name;
		AnimationStart();
    }

    void AnimationStart(){

        TargetObject.Play(animtionName);
        foreach (AnimationState state in TargetObject)
        {
               state.speed = speed;
        }
        if(Loop){
            TargetObject.wrapMode = WrapMode.Loop;
        }
    }
}
