/*
 * Spawns the ball prefab as a child of this object in an endless loop, adding the optional effect
 * at each spawn.
 */
using UnityEngine;

public class BallGenerator : MonoBehaviour {
	
	/// <summary>
	/// Captured once in Start, so moving the spawner later does not move where balls appear.
	/// </summary>
	private Vector3 pos;
	private GameObject _ball;
	public GameObject ball, generator_Effect;
	public float min_time = 3, max_time = 3;
	
	private bool IsStrat = true; 

	void Start () {
		pos = transform.position;
		
	}
	
	void Update () {
		if(IsStrat) {
		// Stays false until GeneratorStart sets it again, so only one spawn is pending at a time,
		// each after Random.Range(min_time, max_time) seconds.
		IsStrat = false;
			Invoke("GeneratorStart", Random.Range(min_time, max_time));
		}
	}
	
	void  GeneratorStart () {
		if (generator_Effect != null) {
			Instantiate(generator_Effect, pos, Quaternion.identity);
		}
		_ball = Instantiate(ball, pos, Quaternion.identity) as GameObject;
		_ball.transform.parent = transform;
		IsStrat = true;
	}
}
