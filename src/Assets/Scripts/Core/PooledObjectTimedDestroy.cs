/*
 * Returns this pooled object to its pool after a delay. The delay starts on each enable when
 * onEnable is set, or on demand through TimedDestroy. Each call stops the running timer first, so
 * only the latest delay counts.
 */
using System.Collections;
using UnityEngine;

public class PooledObjectTimedDestroy : MonoBehaviour
{
    [SerializeField]
    private bool onEnable = true;

    [SerializeField]
    private float timeBeforeDespawn = 1.0f;

    private PooledObject pool;

    private void Start()
    {
        pool = GetComponent<PooledObject>();
    }

    public void TimedDestroy(float timeBeforeDespawn)
    {
        StopAllCoroutines();
        StartCoroutine(TimedDespawn(timeBeforeDespawn));
    }

    private void OnEnable()
    {
        if (onEnable)
        {
            TimedDestroy(timeBeforeDespawn);
        }
    }

    private IEnumerator TimedDespawn(float timeBeforeDespawn)
    {
        yield return new WaitForSeconds(timeBeforeDespawn);
        pool.Destroy();
    }
}
