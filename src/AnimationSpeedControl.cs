using UnityEngine;

public class AnimationSpeedControl : MonoBehaviour {
	//입력 모드.
	public enum UserMode {
		NONE, PLAYER, LIGHTBOOM
	};
	//타겟사용.
	public UserMode mode;
	//애니메이션 불러올 타겟.
	public Animator Target;
	public float _speed;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// NONE reacts to both Player and LightBoom, while PLAYER and LIGHTBOOM each react only to
	/// their own tag.
	/// </summary>
	void OnTriggerEnter(Collider other) {
		if (mode == UserMode.NONE) {
			if(other.gameObject.CompareTag("Player") || other.gameObject.CompareTag("LightBoom")) {
			AnimationSpeedControlStart();
			}
		}else if (mode == UserMode.PLAYER) {
			if(other.gameObject.CompareTag("Player")) {
			AnimationSpeedControlStart();
			}
		}else if (mode == UserMode.LIGHTBOOM) {
			if(other.gameObject.CompareTag("LightBoom")) {
			AnimationSpeedControlStart();
			}
		}
	}
	void AnimationSpeedControlStart() {
	}
}
