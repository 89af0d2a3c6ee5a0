using System.Collections.Generic;
using UnityEngine;

// One shared object pool per prefab, for objects that live in the world (explosions and the like).
public class WorldPool : ObjectPoolManager
{
    private static WorldPool instance;
    private Dictionary<GameObject, ObjectPool> pool = new Dictionary<GameObject, ObjectPool>();

    private void Awake()
    {
        instance = this;
    }

    public static ObjectPool Instantiate(GameObject prefab)
    {
        if (!instance.pool.ContainsKey(prefab))
        {
            instance.pool.Add(prefab, instance.CreateObjectPool(prefab));
        }
        return instance.pool[prefab];
    }
}
