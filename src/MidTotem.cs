/*
 * Runs the middle totem's repeating attack from StartMotion until EndMotion stops its coroutines.
 * Each cycle waits 1 second, picks an attack kind, sets the animator bool A, spawns AttackEff at
 * MidAttackPoint under CreateBossAttack and fades its particles in over DelayTime, then hands the
 * effect the kind and the lamp position. The next cycle starts CraeteTime seconds after the
 * previous one began.
 */
using UnityEngine; // 유니티엔진을 사용합니다.
using System.Collections;   // 코루틴을 사용하려면 꼭 넣어줘야합니다.

public class MidTotem : MonoBehaviour
{
    public GameObject GorundPas;
    public GameObject AttackEff;
    public TotemManager Manager;
    public GameObject MidAttackPoint;
    public float CraeteTime = 5.0f;
    public float DelayTime = 2.0f;

    Coroutine Coro;
    Coroutine ChageColor;
    Animator AnimatorAttack;
    Transform Lamp;
    int Motion;

    void Start()
    {
        AnimatorAttack = GetComponent<Animator>();
        Lamp = GameObject.Find("Lamp").transform;
    }

    public void StartMotion()
    {
        Coro = StartCoroutine(OnStartMotion());
    }

    public void EndMotion()
    {
        if (Coro != null)
        {
            StopCoroutine(Coro);
        }
        if(ChageColor != null)
        {
            StopCoroutine(ChageColor);
        }
    }

    public void MotionCheck()
    {
        AnimatorAttack.SetBool("A", true);
    }

    IEnumerator OnStartMotion()
    {
        yield return new WaitForSeconds(1); // 1초 대기
        // Random.Range on ints gives 0 to 9, so 0 to 6 (7 chances in 10) picks the floor and 7 to
        // 9 picks the ball.
        Motion = Random.Range(0, 10); // 랜덤으로 숫자를 받아옴
        if (Motion <= 6)
        {
            Motion = 0; // 0 이면 좌우로 흔들리는 바닥 장판
        }
        else
        {
            Motion = 1; // 1 이면 붉어진 공이 나옴
        }
        MotionCheck();
        GameObject effect = Instantiate(AttackEff, new Vector3(MidAttackPoint.transform.position.x, MidAttackPoint.transform.position.y, MidAttackPoint.transform.position.z), Quaternion.identity) as GameObject;
        effect.transform.parent = GameObject.Find("CreateBossAttack").transform;
        ChageColor = StartCoroutine(SizeUpFloatTime(effect, DelayTime));

        yield return new WaitForSeconds(CraeteTime - 1);  // CraeteTime - 1 초 대기
        Coro = StartCoroutine(OnStartMotion());
    }

    IEnumerator SizeUpFloatTime(GameObject effect, float Time)
    {
        // Alpha rises in 100 steps of 0.01; with DelayTime 2 each step waits 0.02 s. The lamp
        // position is read after the fade, not at spawn.
        float stepTime = Time / 100;
        Color newColors = effect.GetComponent<ParticleSystem>().startColor;
        for (float i = 0; i < 1; i += 0.01f)
        {
            newColors = new Color(newColors.r, newColors.g, newColors.b, i);
            effect.GetComponent<ParticleSystem>().startColor = newColors;
            yield return new WaitForSeconds(stepTime);
        }
        effect.GetComponent<MidTotemAttackEffMotion>().StartMotion(Motion, Lamp.position);
        ChageColor = null;
    }
}
