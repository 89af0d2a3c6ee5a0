/*
 * Moves an object between its starting local position and a set target over completionTime
 * seconds, and reports whether it is resting or moving. Start records both end points. Each move
 * begins from wherever the object is now, so reversing partway continues smoothly. Setting either
 * end point directly cancels any running move.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class PositionLerp : MonoBehaviour
{
    /// <summary>
    /// The resting states follow a move's end. The moving states are set when a move starts.
    /// </summary>
    public enum LerpState
    {
        ORIGINAL_POSITION,
        ORIGINAL_TARGET,
        MOVING_TO_ORIGINAL_TARGET,
        MOVING_TO_ORIGINAL_POSITION
    };
    private LerpState state;

    private float elapsedTime;
    /// <summary>
    /// originalPosition and originalTarget stay fixed after Start. currentPosition is the start
    /// point of the current move.
    /// </summary>
    private Vector3 currentPosition, originalPosition, originalTarget;
    [SerializeField] private bool start = true;
    /// <summary>
    /// Changed by each move. The inspector value is copied to originalTarget in Start.
    /// </summary>
    [SerializeField] private Vector3 targetPosition;
    public float completionTime = 1.0f;

    public LerpState GetState() => state;

    public void SetToOriginal()
    {
        StopAllCoroutines();
        transform.localPosition = currentPosition = originalPosition;
        state = LerpState.ORIGINAL_POSITION;
    }

    public void SetToTarget()
    {
        StopAllCoroutines();
        transform.localPosition = currentPosition = originalTarget;
        state = LerpState.ORIGINAL_TARGET;
    }

    public void LerpToTarget()
    {
        StopAllCoroutines();
        currentPosition = transform.localPosition;
        targetPosition = originalTarget;
        state = LerpState.MOVING_TO_ORIGINAL_TARGET;
        StartCoroutine(Lerp());
    }

    public void LerpBack()
    {
        StopAllCoroutines();
        currentPosition = transform.localPosition;
        targetPosition = originalPosition;
        state = LerpState.MOVING_TO_ORIGINAL_POSITION;
        StartCoroutine(Lerp());
    }

    void Start()
    {
        originalPosition = transform.localPosition;
        originalTarget = targetPosition;

        if (start == true)
            LerpToTarget();
    }

    private IEnumerator Lerp()
    {
        elapsedTime = 0.0f;

        // Elapsed time is capped at completionTime, so the final frame lands exactly on the
        // target. With 1 s and 0.4 s frames, the steps are 0.4, 0.8 and 1.0. With a completionTime
        // of 0, no step runs, yet the state still becomes resting.
        while (elapsedTime < completionTime)
        {
            elapsedTime = Mathf.Min(elapsedTime + Time.deltaTime, completionTime);
            transform.localPosition = Vector3.Lerp(currentPosition, targetPosition, elapsedTime / completionTime);
            yield return null;
        }

        // Moving states become their matching resting states. Other states are left unchanged.
        switch (state)
        {
            case LerpState.MOVING_TO_ORIGINAL_TARGET: state = LerpState.ORIGINAL_TARGET; break;
            case LerpState.MOVING_TO_ORIGINAL_POSITION: state = LerpState.ORIGINAL_POSITION; break;
        }

        yield break;
    }
}
