/*
 * Each late update, places this object at another transform's world position plus an offset,
 * written to its local position.
 */
using UnityEngine;

public class FosterChild : MonoBehaviour
{
    Transform parent;
    Vector3 offset;

    public void SetOffset(Vector3 offset)
    {
        this.offset = offset;
    }

    public void SetParent(Transform parent)
    {
        this.parent = parent;
    }

    private void LateUpdate()
    {
        transform.localPosition = parent.transform.position + offset;
    }
}
