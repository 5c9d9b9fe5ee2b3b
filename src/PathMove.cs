using UnityEngine;

//iTweenPath 경로를 따라 움직임 (Target 이 비어 있으면 자기 자신)
public class PathMove : MonoBehaviour {
	public GameObject Target;
	public string PathName;
	public float MoveTime = 5f;

	public void StartMove() {
		if (Target == null) {
			Target = gameObject;
		}
		iTween.MoveTo(Target, iTween.Hash("path", iTweenPath.GetPath(PathName), "time", MoveTime, "easetype", iTween.EaseType.linear));
	}
}
