/*
 * Each time the object is enabled, its Z rotation is set to a random angle from 0 to 360 degrees.
 * X and Y are kept.
 */
using UnityEngine;

public class OnEnableRandomRotation : MonoBehaviour
{
    private void OnEnable()
    {
        transform.localRotation = Quaternion.Euler(transform.localEulerAngles.x, transform.localEulerAngles.y, Random.Range(0f, 360f));
    }
}
