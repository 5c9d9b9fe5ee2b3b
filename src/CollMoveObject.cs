using UnityEngine; // 유니티엔진을 사용합니다.
using System.Collections;   // 코루틴을 사용하려면 꼭 넣어줘야합니다.

public class CollMoveObject : MonoBehaviour
{
    public GameObject MoveObject;
    public Vector3 MoveVector3;
    public Animator ani_Lever = null;

    void Start()
    {

    }

    void Update()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "LightBoom" || other.tag == "Player")
        {
            if (ani_Lever != null)
            {
                ani_Lever.enabled = true;
                GetComponent<BoxCollider>().enabled = false;
            }
            Hashtable iTweenHash = new Hashtable(); // 해쉬를 생성
            iTweenHash.Add("position", MoveVector3);    // 해쉬에 위치 값을 설정해줌
            iTweenHash.Add("easetype", iTween.EaseType.linear); // 해쉬에 이동 타입을 설정
            iTweenHash.Add("time", 1.0f);   // 해쉬에 이동 시간을 설정
            iTweenHash.Add("oncompletetarget", gameObject);   // 해쉬에 완료 시 호출할 대상을 설정
            iTweenHash.Add("oncomplete", "EndMove");   // 해쉬에 완료 시 호출할 함수를 설정
            iTween.MoveTo(MoveObject, iTweenHash);  // 해쉬에 설정된 이동타입과 시간을 이용해 오브젝트 이동
        }
    }

    void EndMove()
    {
        DestroyObject(gameObject);
    }
}
