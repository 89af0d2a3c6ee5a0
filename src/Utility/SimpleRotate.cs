/*
 * Turns the object about its local Z axis at rotationRate degrees per second, in fixed physics
 * steps instead of once per frame.
 */
using UnityEngine;

public class SimpleRotate : MonoBehaviour
{
    [SerializeField] private float rotationRate = 1.0f;

    void FixedUpdate()
    {
        transform.rotation = transform.rotation * Quaternion.Euler(0.0f, 0.0f, rotationRate * Time.fixedDeltaTime);
    }
}
