/*
 * Plays a day's cinematic. It shows the canvas, waits for a tap, then types each text line through
 * AnimatedText, waiting for the returned typing time plus a gap before the next line. Afterwards
 * it fades out, invokes the end callback, hides the canvas after a delay and switches the global
 * state to Game. All waits use real time.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Events;

public class CinematicManager : MonoBehaviour
{
    [SerializeField]
    float startDelay = 0.5f;
    [SerializeField]
    float timeBetweenTexts = 2;
    [SerializeField]
    float closeDelay = 0.5f;
    [SerializeField]
    Canvas canvas;
    [SerializeField]
    CinematicDirectory directory;
    [SerializeField]
    SceneTransition transition;
    [SerializeField]
    AnimatedText text;
    [SerializeField]
    FadeScript fade;
    [SerializeField]
    FadeScript gesture;

    bool onClick;

    // Called by a button's OnClick event.
    public void OnClick()
    {
        // Taps during a scene transition are ignored, so they cannot start the cinematic early.
        if (!transition.IsInTransit())
            onClick = true;
    }

    IEnumerator RunCinematic(CinematicContent cinematic, UnityAction onAnimEnd)
    {
        canvas.enabled = true;

        // Resetting first means a tap made before the cinematic started does not skip the wait.
        onClick = false;
        while (!onClick)
            yield return null;
        gesture.OnLerp();

        yield return new WaitForSecondsRealtime(startDelay);
        for (int i = 0; i < cinematic.text.Count; ++i)
        {
            float delay = text.StartAnimation(cinematic.text[i]);
            yield return new WaitForSecondsRealtime(delay + timeBetweenTexts);
        }
        fade.OnLerp();
        onAnimEnd.Invoke();
        yield return new WaitForSecondsRealtime(closeDelay);
        canvas.enabled = false;
        GameStateHandler.GlobalOnState(GameStateHandler.State.Game);
    }

    /// <summary>
    /// Start a cinematic.
    /// </summary>
    /// <param name="day"> - day of cinematic.</param>
    /// <param name="onAnimEnd"> - function to call after cinematic ends.</param>
    /// <returns> - cinematic exists on the day.</returns>
    public bool StartAnimation(int day, UnityAction onAnimEnd)
    {
        CinematicContent cinematic = directory.GetCinematic(day);
        if (cinematic != null)
        {
            StartCoroutine(RunCinematic(cinematic, onAnimEnd));
            return true;
        }
        return false;
    }
}
