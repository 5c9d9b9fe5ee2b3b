using UnityEngine; // 유니티엔진을 사용합니다.
using System.Collections;   // 코루틴을 사용하려면 꼭 넣어줘야합니다.

public class TopTotem : MonoBehaviour
{
    public GameObject[] HideCheck;  // 움직일 물체
    public float MoveY; // Y위치
    public float CreateTime = 7.0f; // 생성 간격
    public float HideTime = 5.0f;   // 숨어있는 시간
    public int MaxCount = 2;
    int Count; // 몇개를 생성할 건지
    Animator AnimatorAttack;
    Coroutine Coro;
    float NowPoint;
    float RetrunY; // 원래자리로 집어넣어줄 Y 위치

    void Start()
    {
        AnimatorAttack = GetComponent<Animator>();
        RetrunY = HideCheck[0].transform.position.y;
        Count = 1;
    }

    public void StartMotion()
    {
        Coro = StartCoroutine(OnStartMotion());
    }

    public void MotionCheck()
    {
        AnimatorAttack.SetBool("A", true);
    }

    public void EndMotion()
    {
        if (Coro != null)
        {
            StopCoroutine(Coro);
            Coro = null;
        }
    }

    IEnumerator OnStartMotion()
    {
        int[] Data = new int[Count]; // 지금 생성할 정보 저장
        int NowCount = 0; // 체크 해줄 수
        while (true)
        {
            Data[NowCount] = Random.Range(0, HideCheck.Length); // 랜덤으로 숨겨 있는 구슬을 받아옴
            if (NowCount != 0) // 중복을 막아주기 위한 체크
            {
                if (Data[NowCount] == Data[NowCount - 1])
                {
                    continue;
                }
            }

            NowCount++;
            if (NowCount == Count)
            {
                break;
            }
        }

        yield return new WaitForSeconds(3); // 3 초 대기
        MotionCheck(); // 모션을 시작해주는 함수 실행
        for (int i = 0; i < Data.Length; i++)
        {
            Move(Data[i], MoveY); // 랜덤으로 받아온 번호의 오브젝트를 움직여줌
        }

        yield return new WaitForSeconds(CreateTime - 3); // CraeteTime - 3 초 대기
        if (Count < MaxCount)
        {
            Count += 1; // 만드는 구슬의 수를 늘려줌
        }
        Coro = StartCoroutine(OnStartMotion());
    }

    void Move(int _number, float _moveY) // 오브젝트를 움직여주는 함수
    {
        Hashtable iTweenHash = new Hashtable(); // 해쉬를 생성
        iTweenHash.Add("y", _moveY);    // 해쉬에 y 값을 설정해줌
        iTweenHash.Add("easetype", iTween.EaseType.linear); // 해쉬에 이동 타입을 설정
        iTweenHash.Add("time", 1.0f);   // 해쉬에 이동 시간을 설정
        StartCoroutine(EndMove(_number));
        iTween.MoveTo(HideCheck[_number], iTweenHash);  // 해쉬에 설정된 이동타입과 시간을 이용해 오브젝트 이동
    }

    IEnumerator EndMove(int _number) // 오브젝트가 끝난후 호출
    {
        yield return new WaitForSeconds(HideTime); // HideTime 초 대기
        Move(_number, RetrunY); // 원래 자리로 찾아감
    }
}
