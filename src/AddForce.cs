/*
 * Pushes any object tagged Monster that collides with this one along world X by force.
 */
using UnityEngine;

public class AddForce : MonoBehaviour {

	public float force = 200.0f;
	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.CompareTag("Monster")) {
			Debug.Log("dqwdqweqe");
			other.gameObject.GetComponent<Rigidbody>().AddForce(force, 0, 0);
		}
	}
}
