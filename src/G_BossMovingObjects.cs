/*
 * Moves its object once with iTween after startTime seconds, at moveSpeed with easeTypeOption. The
 * target is targetObject's position read at that moment, or targetPos when targetObject is null.
 * With isPlayOnAwake false, nothing in this class starts the move.
 */
using UnityEngine;
using System.Collections;

public class G_BossMovingObjects : MonoBehaviour
{


    public float startTime;
    public float moveSpeed;
    public iTween.EaseType easeTypeOption;
    public Transform targetObject;
    public Vector3 targetPos;
    // Use this for initialization
    public bool isPlayOnAwake = true;
    void Start()
    {
        if (isPlayOnAwake)
        {
            StartCoroutine(MoveStart());
        }
    }

    IEnumerator MoveStart()
    {
        yield return new WaitForSeconds(startTime);
        Hashtable hash = new Hashtable();
        if (targetObject != null)
        {
            hash.Add("position", targetObject.position);
        }
        else
        {
            hash.Add("position", targetPos);
        }
        hash.Add("speed", moveSpeed);
        hash.Add("easetype", easeTypeOption);
        iTween.MoveTo(gameObject, hash);
    }
}
