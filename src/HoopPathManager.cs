using UnityEngine;

//오브젝트 경로 데이터 (오브젝트에 들어감)
public class HoopPathManager : MonoBehaviour
{
	//이동기간에 대한 정보가 들어있음
	public float[] PathMoveTime;
	
	//iTweenPath형 빈값 생성
	private iTweenPath[] Path;
	//이동경로에 대한 정보가 들어있음
	private string[] PathName;
	
	// Use this for initialization
	void Start () 
	{
		//이동 경로를 최초로 사용하기 전에 실행함
		SettingPath();
	}

	//기본 작업
	private void SettingPath()
	{
		//이 오브젝트에 경로를 등록할 iTweenPath가 하나라도 있을 경우에 실행
		if(GetComponent<iTweenPath>() != null)
		{
			//이 오브젝트에 있는 iTweenPath를 전부 불러옴
			Path = GetComponents<iTweenPath>();
			//이 오브젝트에 있는 iTweenPath의 개수에 맞게 문자열 배열을 만던다
			PathName = new string[Path.Length];
		}
	
		//문자열 배열에 iTweenPath의 pathName를 전부 입력해준다
		for(int i=0;i < Path.Length;i ++)
		{
			//나중에 이걸 사용해서 경로를 추출함
			PathName[i] = Path[i].pathName;
			Debug.Log(PathName[i]);
		}
	}
	
	//경로 이름 받아오기
	public string GetPathName(int _number)
	{
		return PathName[_number];
	}
	
	//경로시간 받아오기
	public float GetPathTime(int _number)
	{
		return PathMoveTime[_number];
	}
}
