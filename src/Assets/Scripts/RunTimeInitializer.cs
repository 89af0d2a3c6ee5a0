/*
 * At Start, spawns the prefab as a child that keeps its local transform, then removes this
 * component.
 */
using UnityEngine;

public class RunTimeInitializer : MonoBehaviour
{
    [SerializeField] GameObject prefab;
    void Start()
    {
        Instantiate(prefab, transform, false);
        Destroy(this);
    }
}
