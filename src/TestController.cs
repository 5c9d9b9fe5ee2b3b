/*
 * Drives LampMoveManager from the keyboard with the on-screen buttons' calls: each frame, a held
 * right arrow or D (winning over left) or left arrow or A calls MoveButton, and Space jumps.
 */
using UnityEngine;

//테스트용 키보드 조작 (에디터/PC) : 좌우 화살표 이동, 스페이스 점프
public class TestController : MonoBehaviour
{
	private LampMoveManager move;

	void Start()
	{
		move = GetComponent<LampMoveManager>();
	}

	void Update()
	{
		if (move == null)
		{
			return;
		}
		if (Input.GetKey(KeyCode.RightArrow) || Input.GetKey(KeyCode.D))
		{
			move.MoveButton(true);
		}
		else if (Input.GetKey(KeyCode.LeftArrow) || Input.GetKey(KeyCode.A))
		{
			move.MoveButton(false);
		}
		if (Input.GetKeyDown(KeyCode.Space))
		{
			move.OnJumpButton();
		}
	}
}
