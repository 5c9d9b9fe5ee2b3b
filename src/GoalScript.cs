using UnityEngine;

//골 : 램프(Player)가 닿으면 GameManager 가 스테이지를 클리어
public class GoalScript : MonoBehaviour
{
	private GameManager gameManager;

	void Start()
	{
		Setting();
	}

	//골 준비 (NewStageFihshObject 가 붙이고 바로 부름)
	public void Setting()
	{
		if (gameManager == null)
		{
			GameObject gm = GameObject.Find("GameManager");
			if (gm != null) gameManager = gm.GetComponent<GameManager>();
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			Goal();
		}
	}

	void OnCollisionEnter(Collision other)
	{
		if (other.gameObject.CompareTag("Player"))
		{
			Goal();
		}
	}

	void Goal()
	{
		Setting();
		if (gameManager != null)
		{
			gameManager.StageClear();
		}
	}
}
