/*
 * Each LateUpdate, including in edit mode, sets z to (x + offset.x) * xMultiplier + (y + offset.y)
 * * yMultiplier; with the defaults, x 10 and y 2 give z = -0.01 + 0.2 = 0.19.
 */
using UnityEngine;

[ExecuteInEditMode]
public class ZSort : MonoBehaviour
{
    [SerializeField]
    private Vector3 offset = Vector3.zero;
    [SerializeField]
    private float xMultiplier = -0.001f;
    [SerializeField]
    private float yMultiplier = 0.1f;

    private Vector3 position = Vector3.zero;

    // Update is called once per frame
    void LateUpdate()
    {
        position.Set(transform.position.x, transform.position.y, ((transform.position.x + offset.x) * xMultiplier) + ((transform.position.y + offset.y) * yMultiplier));
        transform.position = position;
    }
}
