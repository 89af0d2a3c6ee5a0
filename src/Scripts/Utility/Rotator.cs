/*
 * Spins the object about its local Z axis at rotationSpeed degrees per second, independent of
 * frame rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class Rotator : MonoBehaviour
{
    [SerializeField] private float rotationSpeed = 100.0f;

    private void Update()
    {
        transform.Rotate(Vector3.forward, rotationSpeed * Time.deltaTime);
    }
}
