/*
 * On the first trigger entry, shows questPoint and plays three text objects in turn. Each stays
 * next_Time seconds before its Off trigger, and the next appears 2 s later.
 */
using UnityEngine;

public class Tutorial_Test : MonoBehaviour {
	public GameObject text_01;
	public GameObject text_02;
	public GameObject text_03;

	public GameObject questPoint;
	public float next_Time = 2.0f;
	// Use this for initialization
	void Start () {
	}

	void OnTriggerEnter(Collider other)
	{
		Invoke("Text_01", 0.3f);
		// Disabling the collider makes the sequence run once. With next_Time 2, text_01 shows at
		// 0.3 s, text_02 at 4.3 s and text_03 at 8.3 s.
		GetComponent<Collider>().enabled = false;
		questPoint.SetActive(true);
	}

	void Text_01 ()
	{
		text_01.SetActive(true);
		Invoke("Text_01_Off", next_Time);
	}

	void Text_01_Off()
	{
		text_01.GetComponent<Animator>().SetTrigger("Off");
		Invoke("Text_02", 2.0f);
	}

	void Text_02 ()
	{
		text_02.SetActive(true);
		Invoke("Text_02_Off", next_Time);
	}

	void Text_02_Off()
	{
		text_02.GetComponent<Animator>().SetTrigger("Off");
		Invoke("Text_03", 2.0f);
	}

	void Text_03 ()
	{
		text_03.SetActive(true);
		Invoke("Text_03_Off", next_Time);
	}
	void Text_03_Off()
	{
		text_03.GetComponent<Animator>().SetTrigger("Off");
	}
}
