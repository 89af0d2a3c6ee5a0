/*
 * Moves the object between a start and an end point as a LerpComponent. It works in world space
 * here, and in local space when SetPosition is overridden.
 */
using UnityEngine;

public class PositionScript : LerpComponent
{
    [SerializeField]
    private bool smoothStep = true;

    [SerializeField]
    private Vector3 start;

    [SerializeField]
    private Vector3 end;

    public void SetStartPosition(Vector3 start)
    {
        this.start = start;
    }

    public void SetEndPosition(Vector3 end)
    {
        this.end = end;
    }

    protected virtual void SetPosition(Vector3 position)
    {
        transform.position = position;
    }

    public override void SetLerpBegin(float speed)
    {
        // Positive speed runs from start to end; negative speed runs backward, so it begins at
        // end.
        SetPosition(speed > 0 ? start : end);
    }

    public override void SetLerp(float timer)
    {
        if (smoothStep)
        {
            // timer divided by time gives the fraction; with time 2 and timer 0.5, a fraction of
            // 0.25 smooth-steps to about 0.156 of the way.
            SetPosition(Vector3.Lerp(start, end, Mathf.SmoothStep(0f, 1f, timer / time)));
        }
        else
        {
            SetPosition(Vector3.Lerp(start, end, timer / time));
        }
    }

    public override void SetLerpEnd(float speed)
    {
        SetPosition(speed > 0 ? end : start);
    }
}
