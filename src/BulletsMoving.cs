/*
 * Moves a bullet group through iTween moves linked by completion messages. The group goes to
 * Attack4Pos1, the two children then move sideways and down to y 0, and the whole object is then
 * destroyed. The waypoints are found by name at Start, so the scene must contain them.
 * DiffusionStart and Diffusion2Start spread grandchildren toward Attack4Pos2 and Attack4Pos3 and
 * rejoin the chain at BulletsMoveX.
 */
using UnityEngine;
using System.Collections;

public class BulletsMoving : MonoBehaviour
{
	/*
	 * 4개의 웨이포인트 중 
	 * 1. 직진
	 * 2. 중앙으로 합쳐지며 직진
	 * 3. 밖으로 퍼져나가며 직진
	 * */

	private GameObject pos1;
	private GameObject pos2;
	private GameObject pos3;

	private GameObject child1;
	private GameObject child2;

	// Use this for initialization
	void Start ()
	{
		pos1 = GameObject.Find ("Attack4Pos1");
		pos2 = GameObject.Find ("Attack4Pos2");
		pos3 = GameObject.Find ("Attack4Pos3");
		child1 = transform.FindChild ("1").gameObject;
		child2 = transform.FindChild ("2").gameObject;
		StartCoroutine (BulletsMoveStart ());
	}

	IEnumerator BulletsMoveStart()
	{
		yield return new WaitForSeconds (0.01f);
		Hashtable hash = new Hashtable();
		hash.Add("position", pos1.transform.position);
		hash.Add("speed", 2f);
		hash.Add("easetype", iTween.EaseType.linear);
		hash.Add("oncomplete", "BulletsMoveX");
		hash.Add("oncompletetarget", gameObject);
		iTween.MoveTo(gameObject, hash);
		yield return 0;
	}
	/// <summary>
	/// Both groups spread at once, but only child2's third grandchild carries the completion
	/// message, so BulletsMoveX runs once.
	/// </summary>
	void DiffusionStart()
	{
		Diffusion2Start ();

		Hashtable hash = new Hashtable();
		hash.Add("position", pos2.transform.position);
		hash.Add("speed", 1f);
		hash.Add("easetype", iTween.EaseType.linear);
		iTween.MoveTo(child1.transform.GetChild(0).gameObject, hash);

		Hashtable hash2 = new Hashtable();
		hash2.Add("position", pos3.transform.position);
		hash2.Add("speed", 1f);
		hash2.Add("easetype", iTween.EaseType.linear);
		iTween.MoveTo(child1.transform.GetChild(2).gameObject, hash2);
	}

	void Diffusion2Start()
	{
		Hashtable hash = new Hashtable();
		hash.Add("position", pos2.transform.position);
		hash.Add("speed", 1f);
		hash.Add("easetype", iTween.EaseType.linear);
		iTween.MoveTo(child2.transform.GetChild(0).gameObject, hash);

		Hashtable hash2 = new Hashtable();
		hash2.Add("position", pos3.transform.position);
		hash2.Add("speed", 1f);
		hash2.Add("easetype", iTween.EaseType.linear);
		hash2.Add("oncomplete", "BulletsMoveX");
		hash2.Add("oncompletetarget", gameObject);
		iTween.MoveTo(child2.transform.GetChild(2).gameObject, hash2);
	}

	/// <summary>
	/// child1 goes to x -9.5 and child2 to x -4.3 at the same speed; only child2's arrival starts
	/// the drop.
	/// </summary>
	void BulletsMoveX()
	{
		Hashtable hash = new Hashtable();
		hash.Add("x", -9.5f);
		hash.Add("speed", 1f);
		hash.Add("easetype", iTween.EaseType.linear);
		iTween.MoveTo(child1.gameObject, hash);

		Hashtable hash2 = new Hashtable();
		hash2.Add("x", -4.3f);
		hash2.Add("speed", 1f);
		hash2.Add("easetype", iTween.EaseType.linear);
		hash2.Add("oncomplete", "BulletsMoveY");
		hash2.Add("oncompletetarget", gameObject);
		iTween.MoveTo(child2.gameObject, hash2);
	}

	/// <summary>
	/// Destroying the object when child2 reaches y 0 also removes child1, wherever its own move has
	/// got to.
	/// </summary>
	void BulletsMoveY()
	{
		Hashtable hash = new Hashtable();
		hash.Add("y", 0f);
		hash.Add("speed", 1f);
		hash.Add("easetype", iTween.EaseType.linear);
		iTween.MoveTo(child1.gameObject, hash);

		Hashtable hash2 = new Hashtable();
		hash2.Add("y", 0f);
		hash2.Add("speed", 1f);
		hash2.Add("easetype", iTween.EaseType.linear);
		hash2.Add("oncomplete", "BulletDestory");
		hash2.Add("oncompletetarget", gameObject);
		iTween.MoveTo(child2.gameObject, hash2);
	}

	void BulletDestory()
	{
		Destroy (gameObject);
	}
}
