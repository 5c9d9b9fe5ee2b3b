/*
 * Starts the boss sequence once, when a Player-tagged collider first enters this trigger.
 */
using UnityEngine;

public class BatBossTrigger : MonoBehaviour
{
	public BatBossManager bossManager;
	public bool isOnTrigger = true;

	void OnTriggerEnter(Collider other)
	{
		if (isOnTrigger &&other.CompareTag("Player")) {
			isOnTrigger = false;
			StartCoroutine (bossManager.BossStartState ());
		}
	}
}
