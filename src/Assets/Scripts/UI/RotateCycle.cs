/*
 * Spins the object about its z axis every frame and resets its rotation when the quaternion's z
 * component falls below lowerVal.
 */
using UnityEngine;

public class RotateCycle : MonoBehaviour
{
    [SerializeField] private float rotationSpeed = 100.0f;
    [SerializeField] private float lowerVal = -1.0f;
    [SerializeField] private float upperVal = 1.0f;

    private void Update()
    {
        transform.Rotate(Vector3.forward, rotationSpeed * Time.deltaTime);
        // The quaternion z component is not an angle in degrees; it lies between -1 and 1.
        if (transform.rotation.z < lowerVal)
        {
            transform.rotation = new Quaternion(0, 0, upperVal, 1.0f);
        }
    }
}
