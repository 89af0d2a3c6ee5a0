/*
 * Keeps reusable copies of one prefab as inactive children of this object and hands them out
 * instead of creating and destroying them. Copies are made ahead of time by Prepare or Add, or one
 * at a time when a request finds none free. Each copy gets a PooledObject that points back here.
 * The public Instantiate and Destroy move an object between the inactive and active lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class ObjectPool : MonoBehaviour
{
    [SerializeField]
    private GameObject prefab;

    private List<GameObject> activePool = new List<GameObject>();

    private List<GameObject> inactivePool = new List<GameObject>();

    public void SetPrefab(GameObject prefab)
    {
        // Only fills an empty slot, so a prefab set in the Inspector is kept.
        if (this.prefab == null)
        {
            this.prefab = prefab;
        }
    }

    private int GetPoolCount()
    {
        return activePool.Count + inactivePool.Count;
    }

    public void Prepare(int count)
    {
        GetPoolCount();
        if (count > 0)
        {
            Add(count);
        }
    }

    public void Add(int count)
    {
        BatchInstantiate(count);
    }

    private void BatchInstantiate(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Instantiate();
        }
    }

    private void Instantiate()
    {
        GameObject gameObject = Object.Instantiate(prefab, transform);
        // Deactivated right after creation so the copy waits unused; the PooledObject added next
        // lets it return itself later.
        gameObject.SetActive(false);
        gameObject.AddComponent<PooledObject>().SetObjectPool(this);
        inactivePool.Add(gameObject);
    }

    private int Fetch()
    {
        // Grows the pool by one when nothing is free, so index 0 of the inactive list exists when
        // the caller reads it.
        if (inactivePool.Count == 0)
        {
            Instantiate();
        }
        return 0;
    }

    public GameObject Instantiate(Vector3 position, Quaternion rotation)
    {
        int index = Fetch();
        GameObject gameObject = inactivePool[index];
        // Position and rotation are set before activation so OnEnable handlers on the object
        // already see where it spawned.
        gameObject.transform.position = position;
        gameObject.transform.rotation = rotation;
        gameObject.SetActive(true);
        inactivePool.RemoveAt(index);
        activePool.Add(gameObject);
        return gameObject;
    }

    public void Destroy(GameObject gameObject)
    {
        gameObject.SetActive(false);
        activePool.Remove(gameObject);
        inactivePool.Add(gameObject);
    }
}
