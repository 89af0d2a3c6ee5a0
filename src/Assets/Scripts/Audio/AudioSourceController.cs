/*
 * Plays, pauses and fades one AudioSource between zero and the volume the source had at Awake.
 * Each fade runs in a coroutine whose handle is stored, so a running fade of one kind is not
 * restarted and starting one kind cancels the other. Fades use unscaled time, so they keep going
 * while the game is paused.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.Serialization;

public class AudioSourceController : MonoBehaviour
{
    [FormerlySerializedAs("bgmSource")]
    [SerializeField] private AudioSource audioSource;
    [SerializeField] private float fadeTime = 1.0f;

    private Coroutine FadeInCoroutine;
    private Coroutine FadeOutCoroutine;

    /// <summary>
    /// Target volume for Play and FadeIn, taken from the source's inspector volume in Awake.
    /// </summary>
    private float sourceVolume = 1.0f;

    private void Awake()
    {
        sourceVolume = audioSource.volume;
    }

    public bool IsPlaying()
    {
        return audioSource.isPlaying;
    }

    public void Play()
    {
        // Restores the target volume because a finished fade-out leaves the source at zero.
        audioSource.volume = sourceVolume;
        audioSource.Play();
    }

    public void Pause()
    {
        audioSource.Pause();
    }

    public void UnPause()
    {
        audioSource.UnPause();
    }

    private IEnumerator DoFadeIn(bool fromZero)
    {
        float timer = 0;
        float volume = fromZero ? 0.0f : audioSource.volume;
        while (timer < fadeTime)
        {
            // Example: with fadeTime 1, a start volume of 0.4 and a target of 1, the volume is 0.7
            // halfway through.
            audioSource.volume = Mathf.Lerp(volume, sourceVolume, timer / fadeTime);
            timer += Time.unscaledDeltaTime;
            yield return null;
        }
        audioSource.volume = sourceVolume;
        FadeInCoroutine = null;
    }

    public void FadeIn(bool fromZero = true)
    {
        // The source must be playing, so after a fade-out that paused it, call UnPause before
        // FadeIn.
        if (IsPlaying() && FadeInCoroutine == null)
        {
            if (FadeOutCoroutine != null)
            {
                StopCoroutine(FadeOutCoroutine);
                FadeOutCoroutine = null;
            }
            FadeInCoroutine = StartCoroutine(DoFadeIn(fromZero));
        }
    }

    private IEnumerator DoFadeOut(bool pause)
    {
        float timer = 0;
        float volume = audioSource.volume;
        while (timer < fadeTime)
        {
            audioSource.volume = Mathf.Lerp(volume, 0, timer / fadeTime);
            timer += Time.unscaledDeltaTime;
            yield return null;
        }
        if (pause)
        {
            audioSource.Pause();
        }
        else
        {
            audioSource.Stop();
        }
        audioSource.volume = 0.0f;
        FadeOutCoroutine = null;
    }

    public void FadeOut(bool pause = false)
    {
        if (IsPlaying() && FadeOutCoroutine == null)
        {
            if (FadeInCoroutine != null)
            {
                StopCoroutine(FadeInCoroutine);
                FadeInCoroutine = null;
            }
            FadeOutCoroutine = StartCoroutine(DoFadeOut(pause));
        }
    }
}
