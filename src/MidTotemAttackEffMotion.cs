/*
 * Moves a mid-totem attack effect to a target and turns it into its attack. StartMotion keeps the
 * target's x but fixes y and z, plays SoundList[0] and moves the object there linearly in MoveTime
 * seconds. On arrival kind 0 fades the particle alpha out and then spawns AttEff[0], while kind 1
 * spawns AttEff[1] at once; both then destroy this object through EndMotion.
 */
using UnityEngine; // 유니티엔진을 사용합니다.
using System.Collections;   // 코루틴을 사용하려면 꼭 넣어줘야합니다.

public class MidTotemAttackEffMotion : MonoBehaviour
{
    public GameObject[] AttEff;
    public AudioClip[] SoundList;
    public float MoveTime = 2.0f;
    public float DelayTime = 3.0f;
    int Motion; // 0 돌바닥 , 1 구슬
    Vector3 MoveVector; // 원하는 지점까지 갈 벡터값
    Coroutine ChageColor1;

    void Start()
    {

    }

    /// <summary>
    /// Stops any running fade before destroying, so a fade cut short here never spawns its plane.
    /// </summary>
    public void EndMotion()
    {
        if (ChageColor1 != null)
        {
            StopCoroutine(ChageColor1);
        }
        DestroyObject(this.gameObject);
    }

    public void StartMotion(int _type, Vector3 _vector)
    {
        Motion = _type;
        MoveVector = _vector;
        MoveVector.y = 1.85f;
        MoveVector.z = 0.6734276f;
        MoveEff();
    }

    void MoveEff()
    {
        NewSoundMgr.instance.PlayBossSound(SoundList[0]);
        Hashtable iTweenHash = new Hashtable();
        iTweenHash.Add("position", MoveVector);
        iTweenHash.Add("easetype", iTween.EaseType.linear);
        iTweenHash.Add("time", MoveTime);
        iTweenHash.Add("oncompletetarget", gameObject);

        // Any other kind gets no completion callback, so the object stays at the target.
        if (Motion == 0) // 좌우로 이동하는 돌바닥이면
        {
            iTweenHash.Add("oncomplete", "EndMove");
        }
        else if (Motion == 1) // 붉은색 공이면
        {
            iTweenHash.Add("oncomplete", "EndMoveBoom");
        }
        iTween.MoveTo(gameObject, iTweenHash);
    }

    void EndMove() // 이펙트가 끝난 후 해줌
    {
        ChageColor1 = StartCoroutine(SizeDownFloatTime(gameObject));
    }

    void CraetePlane()
    {
        Instantiate(AttEff[0], new Vector3(MoveVector.x, 1.85f, MoveVector.z), Quaternion.identity);
        EndMotion();
    }

    void CraeteBoom()
    {
        Instantiate(AttEff[1], MoveVector, Quaternion.identity);
        EndMotion();
    }

    void EndMoveBoom()
    {
        CraeteBoom();
    }

    IEnumerator SizeDownFloatTime(GameObject effect)
    {
        Color newColors = effect.GetComponent<ParticleSystem>().startColor;
        // Alpha falls from 1 by 0.05 every 0.01 s, about 20 steps and at least 0.2 s.
        for (float i = 1; i > 0; i -= 0.05f)
        {
            newColors = new Color(newColors.r, newColors.g, newColors.b, i);
            effect.GetComponent<ParticleSystem>().startColor = newColors;
            yield return new WaitForSeconds(0.01f);
        }
        ChageColor1 = null;
        CraetePlane();
    }

    IEnumerator SizeUpFloatTime(GameObject effect)
    {
        EllipsoidParticleEmitter emitter = effect.GetComponent<EllipsoidParticleEmitter>();
        float startSize = emitter.minSize;
        // Grows min and max size together by 0.01 per step until 0.3 larger; with DelayTime 3 each
        // step waits 0.01 s.
        float stepTime = DelayTime / 300;
        for (float i = startSize; i < startSize + 0.3f; i += 0.01f)
        {
            emitter.minSize = i;
            emitter.maxSize = i;
            yield return new WaitForSeconds(stepTime);
        }
        ChageColor1 = null;
        CraeteBoom();
    }

}
