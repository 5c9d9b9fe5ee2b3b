using UnityEngine;

public class PushUpObjectState : MonoBehaviour {

	public PushUpPuzzleObject[] PushUpPuzzle;
	/// <summary>
	/// Position of one push-up block; Btottom is the name used throughout.
	/// </summary>
	public enum State
	{
		Top, Btottom
	};
	public State _state;

	/// <summary>
	/// Flips between the two states; PushUpPuzzleObject reaches it through SendMessage after moving
	/// the block.
	/// </summary>
	void StateChange()
	{
		Debug.Log ("첫번째");
		if(_state == State.Top)
		{
			_state = State.Btottom;
		}
		else if(_state == State.Btottom)
		{
			_state = State.Top;
		}
	}
}
