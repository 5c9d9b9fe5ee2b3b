/*
 * On Awake, walks this transform and every descendant depth-first, calling Verify on each
 * pb_Object found.
 */
using UnityEngine;

public class RebuildMeshOnWake : MonoBehaviour {

	// Use this for initialization

	void Awake()
	{
		ReconstructMeshRecursive(transform);
	}

	void ReconstructMeshRecursive(Transform parent)
	{
		if (parent.GetComponent<pb_Object>())
			parent.GetComponent<pb_Object>().Verify();

		foreach (Transform trans in parent) {
			ReconstructMeshRecursive(trans);
		}
	}
}
