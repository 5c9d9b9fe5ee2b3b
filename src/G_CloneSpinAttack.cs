using UnityEngine;
using System.Collections;

/// <summary>
/// 보스 분신의 회전 공격 - isAttack 동안 회전 사운드를 반복 (soundTime 만큼 늦게 시작)
/// </summary>
public class G_CloneSpinAttack : MonoBehaviour {
    public bool isAttack;
    public float soundTime;
    public AudioClip spinSound;

    public IEnumerator AttackStart()
    {
        isAttack = true;
        yield return new WaitForSeconds(soundTime);
        while (isAttack)
        {
            NewSoundMgr.instance.PlayBossSound(spinSound);
            yield return new WaitForSeconds(0.5f);
        }
    }
}
