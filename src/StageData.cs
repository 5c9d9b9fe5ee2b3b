/*
 * Scene-wide registry of stage objects, reached through the static Instance that the last Awake
 * sets. Other scripts index data directly, with slot 0 holding the bat and slot 1 the parent for
 * thrown light energy.
 */
using UnityEngine;

public class StageData : MonoBehaviour
{
    public GameObject[] data;

    #region //실제 스크립트 구현
    static StageData _instance = null;

	public static StageData Instance
	{
		get
		{
			if (_instance == null)
			{
				Debug.LogError ("스테이지 데이터 스크립트가 없습니다.");
			}
			return _instance;
		}
	}

	void Awake()
	{
		_instance = this;
	}
    #endregion

    /// <summary>
    /// Linear search by name in which the first match wins. An empty array or a missing name logs
    /// an error and returns null.
    /// </summary>
    public GameObject GetObject(string name)
    {
        if (data.Length == 0)
        {
            Debug.LogError("스테이지 데이터 Size가 0입니다.");
            return null;
        }
        for (int i = 0; i < data.Length;i++ )
        {
            if (data[i].name == name)
                return data[i];
        }
        Debug.LogError("해당 name을 가진 스테이지 데이터가 없습니다.");
        return null;
    }

    /// <summary>
    /// Same search, but returns the index, or −1 when no match is found.
    /// </summary>
    public int GetIndex(string name)
    {
        if (data.Length == 0)
        {
            Debug.LogError("스테이지 데이터 Size가 0입니다.");
            return -1;
        }
        for (int i = 0; i < data.Length; i++)
        {
            if (data[i].name == name)
                return i;
        }
        Debug.LogError("해당 name을 가진 스테이지 데이터가 없습니다.");
        return -1;
    }
}
