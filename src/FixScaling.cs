/*
 * Sizes the orthographic camera from screen height over width, scaled by bestWidthSize /
 * bestHeightSize.
 */
using UnityEngine;

public class FixScaling : MonoBehaviour {
	public float bestWidthSize = 560;
	public float bestHeightSize = 840;
	// Use this for initialization
	
	void Awake () {
		gameObject.GetComponent<Camera>().orthographicSize = Screen.height * bestWidthSize / bestHeightSize / Screen.width;
	}
}
