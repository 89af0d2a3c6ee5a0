/*
 * Moves the object under another parent each time it is enabled. It then pins the object every
 * LateUpdate to the world position and local scale it had just before, so parent movement doesn't
 * carry it along.
 */
using UnityEngine;

public class ReparentOnStart : MonoBehaviour
{
    [SerializeField]
    private Transform parent;

    private Vector3 position = Vector3.zero;

    private Vector3 scale = Vector3.zero;

    private void OnEnable()
    {
        position = transform.position;
        scale = transform.localScale;
        transform.SetParent(parent);
    }

    public void LateUpdate()
    {
        transform.position = position;
        transform.localScale = scale;
    }
}
