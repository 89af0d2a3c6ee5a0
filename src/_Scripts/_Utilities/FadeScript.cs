/*
 * Fades a CanvasGroup's alpha through the LerpComponent hooks, upward when fadeIn is set and
 * downward otherwise.
 */
using UnityEngine;

public class FadeScript : LerpComponent {
    [SerializeField] private bool fadeIn;
    [SerializeField] private CanvasGroup canvasGroup;

    public void SetFadeIn(bool fadeIn) {
        this.fadeIn = fadeIn;
    }
    public void OnLerp(bool fadeIn) {
        SetFadeIn(fadeIn);
        OnLerp();
    }
    public override void SetLerpBegin(float speed = 1) {
        canvasGroup.alpha = fadeIn ? 0 : 1;
    }
    public override void SetLerp(float timer) {
        // With time 2 and timer 0.5, fading in gives alpha 0.25 and fading out gives 0.75.
        canvasGroup.alpha = fadeIn ? (timer / time) : (1 - timer / time);
    }
    public override void SetLerpEnd(float speed = 1) {
        canvasGroup.alpha = fadeIn ? 1 : 0;
    }
}
