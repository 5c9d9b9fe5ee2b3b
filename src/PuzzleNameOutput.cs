/*
 * Fades a puzzle title in and out the first time the player enters this trigger. Start finds the
 * Text under the PuzzleName object by the child name in TestObjectName.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class PuzzleNameOutput : MonoBehaviour {
	public GameObject puzzleName;

	public string TestObjectName;
	public float LifeTime;

	Text _text;

	bool isOne = true;
	
	void Start () {
		puzzleName = GameObject.Find("PuzzleName");
		_text = puzzleName.transform.FindChild(TestObjectName).gameObject.GetComponent<Text>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	protected void OnTriggerEnter(Collider other)
	{
		if(other.gameObject.CompareTag("Player") && isOne)
		{
			// isOne keeps the title from replaying on later entries.
			StartCoroutine(TextOn());
			isOne = false;
		}
	}

	protected IEnumerator TextOn()
	{
		// The fade-in is started, not awaited, so LifeTime counts from the start of the fade-in.
		// At 0.02 alpha per frame, the fade-in takes about 50 frames.
		StartCoroutine(TextFadeIn());

		yield return new WaitForSeconds(LifeTime);

		StartCoroutine(TextFadeOut());
	}

	protected IEnumerator TextFadeIn()
	{
		for (float i = 0f; i <= 1; i += 0.02f) {
			// White text; only alpha changes.
			_text.color = new Vector4(1,1,1,i);
			yield return 0;
		}
	}

	protected IEnumerator TextFadeOut()
	{
		for (float i = 1f; i >= 0; i -= 0.02f) {
			_text.color = new Vector4(1,1,1,i);
			yield return 0;
		}
	}
}
