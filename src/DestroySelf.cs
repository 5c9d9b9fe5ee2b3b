/*
 * Destroys its own GameObject destroyTime seconds after Awake, using a coroutine started by name.
 */
using UnityEngine;
using System.Collections;

public class DestroySelf : MonoBehaviour
{

    /// <summary>
    /// Read when Awake starts the coroutine, so later changes have no effect.
    /// </summary>
    public float destroyTime;

    void Awake()
    {
        StartCoroutine("DeferredDestroy");
    }

    IEnumerator DeferredDestroy()
    {
        yield return new WaitForSeconds(destroyTime);
        Destroy(this.gameObject);
    }

}
