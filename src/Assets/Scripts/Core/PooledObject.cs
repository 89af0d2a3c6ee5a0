/*
 * Stores the pool that created this object so the object can hand itself back through Destroy.
 */
using UnityEngine;

public class PooledObject : MonoBehaviour
{
    private ObjectPool pool;

    public void SetObjectPool(ObjectPool pool)
    {
        this.pool = pool;
    }

    public void Destroy()
    {
        pool.Destroy(gameObject);
    }
}
