/*
 * Start caches the lamp object, its LampInfo and Rigidbody, and the UIController object. A static
 * flag, set through activeJumpTrg, is shared by every instance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

// ユーザーインターフェイスを担当するスクリプト
public class InputController : MonoBehaviour {
	// ランパスのオブジェクト
	GameObject lamp;

	// ランパスの様々な情報
	private LampInfo lampInfo;
	// ユーザーインターフェイス管理オブジェクト
	GameObject uiController;
	// ランパスのレジットボディー
	Rigidbody lampRig;
	// ジャンプ死が発生したかどうか
	static bool jumpTrg =  false;

	void Start () {
		// If no active object named Lamp exists, Find returns null and the next line throws.
		lamp = GameObject.Find("Lamp");
		lampInfo =  lamp.GetComponent<LampInfo>();
		uiController = GameObject.Find("UIController");
		lampRig = lamp.GetComponent<Rigidbody>();
	}

	// Update is called once per frame
	void Update () {
	}
	public static void activeJumpTrg(){
		jumpTrg = true;
	}
}
