/*
 * Shows a tutorial marker the first time the player enters this trigger and hides it once a
 * condition is met. With mode 1, Point_01 is shown and later hidden when
 * BrightenMgr.IsbrightenButton is false. With mode 2, _LightPoint is shown and later hidden once
 * _Light becomes active.
 */
using UnityEngine;

public class PointMgr : MonoBehaviour {
	public GameObject Point_01;
	public GameObject _Light;
	public GameObject _LightPoint;
	public GameObject player;
	public GameObject Mgr;

	public int mode;

	/// <summary>
	/// isOne limits showing to the first player entry; isUpdate limits hiding to once.
	/// </summary>
	bool isOne = true;
	bool isUpdate = true;

	void Start () {
		// Looks the object up by name, replacing any value assigned in the Inspector.
		Point_01 = GameObject.Find("Tutorial").transform.FindChild("Point_01").gameObject;
		player = GameObject.Find ("Lamp");
		Mgr = GameObject.Find ("GameManager");
	}
	
	// Update is called once per frame
	void Update () {
		if(mode == 1)
		{
			if(isUpdate && Point_01.activeSelf && !Mgr.GetComponent<BrightenMgr>().IsbrightenButton){
				PlayerSettingOff();
				isUpdate = false;
				Point_01.SetActive(false);
			}
		} else if (mode == 2)
		{
			if(isUpdate && _Light.activeSelf)
			{
				_LightPoint.SetActive(false);
				PlayerSettingOff();
				isUpdate = false;
			}
		}
	}
	
	void OnTriggerEnter(Collider other)
	{
		if(isOne)
		{
			if(other.gameObject.CompareTag("Player"))
			{
				isOne = false;
				if(mode == 1)
				{
					Point_01.SetActive(true);
					PlayerSettingOn();
				}
				else if (mode == 2)
				{
					_LightPoint.SetActive(true);
					PlayerSettingOn();
				}
			}
		}
	}

	void PlayerSettingOn()
	{
	}

	void PlayerSettingOff()
	{
	}
}
