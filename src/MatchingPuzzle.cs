/*
 * Runs a pick-two colour matching puzzle. Each MatchingColor target reports a pick through
 * NowCountCheck, which stores the picked target's index in the order the picks arrive. Each frame,
 * Update compares the colortype of the first two picks once there are two, and of the last two
 * once there are four. A mismatch hides every target's marker and starts the picks over. Four
 * picks without a mismatch activate _switch.
 */
using UnityEngine;


public class MatchingPuzzle : MonoBehaviour {
	public MatchingColor[] Target;
	public GameObject _switch;
	/// <summary>
	/// Picked target indices in pick order, indexed by count; four slots, for two pairs.
	/// </summary>
	int[] ListCheckNumber;

	public int count = 0;
	// Use this for initialization
	void Start () {
		ListCheckNumber = new int[4];
		Debug.Log ("ZZZ");
		count = 0;
		for(int i = 0; i < Target.Length; i++){
			ListCheckNumber[i] = 0;
			// Hands each target its own index in Target.
			Target[i].SettingNumber(i);
			Target[i].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			Target[i].SetCheck(false);
		}
	}

	public void NowCountCheck(int _count, int number){
		// Writes into the slot for the current pick count, so picks overwrite old entries after a
		// reset rather than appending.
		ListCheckNumber[count] = number;
		count++;
		Debug.Log (ListCheckNumber[count - 1]);
		Debug.Log ("c " + count);
	}

	/// <summary>
	/// Only rewinds count; ListCheckNumber keeps stale indices, which the next picks overwrite.
	/// </summary>
	void ReSet(){
		Debug.Log ("zz");
		count = 0;
		for(int i = 0; i < Target.Length; i++){
			Target[i].gameObject.transform.GetChild(0).gameObject.SetActive(false);
			Target[i].SetCheck(false);
		}
	}

	// Update is called once per frame
	void Update () {
		if (count == 2) {
			if(Target[ListCheckNumber[0]].colortype != Target[ListCheckNumber[1]].colortype){
				ReSet();
			}
		}

		// This check runs before the success check below, so a mismatched second pair sets count
		// back to 0 and _switch stays inactive.
		if (count == 4 && Target[ListCheckNumber[2]].colortype != Target[ListCheckNumber[3]].colortype) {
			ReSet();
		}

		if (count == 4) {
			_switch.SetActive(true);
			Debug.Log ("성공");
			count = 0;		
		}
	}
}
