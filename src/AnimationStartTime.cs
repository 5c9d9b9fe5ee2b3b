/*
 * Enables the Animator StartTime seconds after Start, using this object's own Animator when none
 * is assigned.
 */
using UnityEngine;

public class AnimationStartTime : MonoBehaviour {
	public Animator Target;
	public float StartTime;

	void Start() {
		if (Target == null) {
			Target = GetComponent<Animator>();
		}
		Invoke("AnimationStart", StartTime);
	}

	void AnimationStart() {
		Target.enabled = true;
	}
}
