/*
 * Enables the countdown screen's canvas and starts its countdown in one call.
 */
using UnityEngine;

public class CountdownScreenHandler : MonoBehaviour
{
    [SerializeField]
    CanvasEvents canvasEvent;
    [SerializeField]
    CountdownScript countdown;

    public void OnCountdown()
    {
        canvasEvent.Enable();
        countdown.OnCountdown();
    }
}
