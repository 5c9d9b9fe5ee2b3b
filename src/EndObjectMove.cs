/*
 * When StartMove is called, moves the object linearly toward x = 7 with iTween and destroys it
 * when the tween completes.
 */
using UnityEngine;
using System.Collections;

public class EndObjectMove : MonoBehaviour {
	public float Speed = 5;

	public void StartMove(){
	Hashtable args = new Hashtable();
		args.Add("x", 7f);
		args.Add("easetype", iTween.EaseType.linear);
		args.Add("Speed", Speed);
		args.Add("oncompletetarget",gameObject);
		args.Add("oncomplete", "EndMove");
		
		iTween.MoveTo(gameObject, args);
	
	}
	void EndMove()
	{
		DestroyObject(gameObject);
	}
}
