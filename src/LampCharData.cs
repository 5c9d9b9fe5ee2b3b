using UnityEngine;
using System.IO;

//캐릭터 구매 정보 저장
public class LampCharData : MonoBehaviour 
{
	//현재 캐릭터
	private static int NowCharData = 0;
	//캐릭터 정보
	private static int[] CharData;
	//캐릭터 최대치
	private static int MaxCharCount = 0;

	//값반환
	public static int GetChar(int _Number)
	{
		//캐릭터 가져오기
		return CharData[_Number];
	}

	//현재 캐릭터
	public static int GetNowCharData()
	{
		return NowCharData;
	}
	//값 지정
	public static void SetNowCharData(int _set)
	{
		NowCharData = _set;
	}
	//값 지정
	public static void SetChar(int _Number, int _set)
	{
		CharData[_Number] = _set;
	}
	//캐릭터 몇개인지 확인
	public static int GetCount()
	{
		return MaxCharCount;
	}
	//값 지정
	public static void SetCount(int _count)
	{
		MaxCharCount = _count;
	}

	//세팅 (사용하는 캐릭터 수, 처음 세팅 초기화)
	public static void Setting(int _MaxChar, bool _test)
	{
		//전체 캐릭터 수 확인
		MaxCharCount = _MaxChar;
		//캐릭터 수 만큼 배열 생성
		CharData = new int[_MaxChar];
		//파일 받아오기
		FileInfo Test = new FileInfo(UnityEngine.Application.persistentDataPath+"/"+GoolePlayManager.FolderName+"/CharData.txt");
		//테스트가 아닌경우
		if(!_test)
		{
			//파일이 없을시
			if(!Test.Exists)
			{
				//파일 생성
				Test.Create().Close();
				//초기화
				ReSetting();
			}
		}
		//테스트 하는경우(파일 초기화)
		else
		{
			//파일 생성
			Test.Create().Close();
			//초기화
			ReSetting();
		}
	}

	//초기화 후 현재 데이터를 세이브
	public static void ReSetting()
	{
		//0으로 초기화
		for(int i=0;i<CharData.Length; i++)
		{
			CharData[i] = 0;
		}
		//0번 램프 기본 램프
		CharData[0] = 1;
		//현재 램프를 0번으로
		NowCharData = 0;
		//정보 저장
		SaveData();
	}

	//기록된 파일 저장
	public static void SaveData()
    {
		//파일 경로
		string _Path = UnityEngine.Application.persistentDataPath+"/"+GoolePlayManager.FolderName+"/CharData.txt";
		//파일 오픈
		StreamWriter sw = File.CreateText(_Path);
		//현재 캐릭터 문장저장
		string _Temp = NowCharData.ToString();
		//글 넣어주기
		sw.WriteLine (_Temp);

		//캐릭터수 만큼 반복문 실행
		for(int i=0;i<CharData.Length; i++)
		{
			//각 구매 캐릭터 넣어주기
			_Temp = CharData[i].ToString();
			sw.WriteLine (_Temp);
		}
		sw.Flush ();
		//파일 닫아주기
		sw.Close ();
	}
}
