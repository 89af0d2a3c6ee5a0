/*
 * Spins the object about z during the inherited lerp, starting and ending at no rotation.
 */
using UnityEngine;

public class RotationLerp : LerpComponent
{
    [SerializeField] private float oscillations = 1.0f;

    private float rate;

    public override void SetLerpBegin(float speed)
    {
        transform.rotation = Quaternion.identity;
        // The rate is in degrees per second; for example 2 oscillations over time 1 at speed 1
        // give 720. SetLerp ignores its timer and steps by the frame time.
        rate = oscillations * 360.0f / time * speed;
    }

    public override void SetLerp(float timer)
    {
        transform.rotation *= Quaternion.Euler(Vector3.forward * rate * Time.deltaTime);
    }

    public override void SetLerpEnd(float speed)
    {
        transform.rotation = Quaternion.identity;
    }
}
