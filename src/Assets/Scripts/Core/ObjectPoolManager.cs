/*
 * Gives subclasses a helper that builds a pool for a prefab: a new child object named after the
 * prefab plus " Pool" that carries an ObjectPool set to that prefab. A null prefab yields null.
 */
using UnityEngine;

public abstract class ObjectPoolManager : MonoBehaviour
{
    protected ObjectPool CreateObjectPool(GameObject prefab)
    {
        if (prefab == null)
        {
            return null;
        }      
        GameObject poolGo = new GameObject();
        poolGo.name = prefab.name + " Pool";
        poolGo.transform.SetParent(transform);
        ObjectPool pool = poolGo.AddComponent<ObjectPool>();
        pool.SetPrefab(prefab);
        return pool;
    }
}
