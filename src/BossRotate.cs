using UnityEngine;
using System.Collections;

/// <summary>
/// 보스 공격 이펙트의 Y 방향을 yRot 으로 유지
/// </summary>
public class BossRotate : MonoBehaviour {
	public float yRot;

	void Update () {
		Vector3 rot = transform.localEulerAngles;
		transform.localEulerAngles = new Vector3(rot.x, yRot, rot.z);
	}
}
