/*
 * Removes this object, returning it through its PooledObject when present, else destroying it.
 */
using UnityEngine;

public class AnimAutoDestroy : MonoBehaviour
{
    PooledObject pool;
    void Start()
    {
        pool = GetComponent<PooledObject>();
    }

    public void Destroy()
    {
        if (pool) pool.Destroy();
        else Destroy(gameObject);
    }
}
