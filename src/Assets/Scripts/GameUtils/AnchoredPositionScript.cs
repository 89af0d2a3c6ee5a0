/*
 * Sends positions computed by the PositionScript base to a UI element's anchored position instead
 * of its world transform.
 */
using UnityEngine;

public class AnchoredPositionScript : PositionScript
{
    RectTransform rectTransform;

    void Awake()
    {
        rectTransform = GetComponent<RectTransform>();
    }

    protected override void SetPosition(Vector3 position)
    {
        rectTransform.anchoredPosition = position;
    }
}
