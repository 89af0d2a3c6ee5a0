/*
 * Bobs like Bobber, but along the transform's right axis instead of its up axis.
 */
using UnityEngine;

public class HorizontalBobber : Bobber
{
    protected override void Update()
    {
        transform.localPosition -= position;
        UpdateElapsedTime();
        position = transform.right * (Mathf.Sin(elapsedTime) * bobScale);
        transform.localPosition += position;
    }
}
