/*
 * Variant of PositionScript that applies the interpolated point in parent space through
 * localPosition.
 */
using UnityEngine;

public class LocalPositionScript : PositionScript
{
    protected override void SetPosition(Vector3 position)
    {
        transform.localPosition = position;
    }
}
