/*
 * Turns the assigned canvas on when this component awakes.
 */
using UnityEngine;

public class CanvasAwake : MonoBehaviour
{
    [SerializeField]
    Canvas canvas;

    void Awake()
    {
        canvas.enabled = true;
    }
}
