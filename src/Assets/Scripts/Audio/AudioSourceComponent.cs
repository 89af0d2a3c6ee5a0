/*
 * Base for the one-shot sound components. Play either calls PlayAudio at once or, when a delay is
 * set, calls it after a coroutine wait. Subclasses override PlayAudio to choose what sounds.
 */
using System.Collections;
using UnityEngine;

public class AudioSourceComponent : MonoBehaviour
{
    [SerializeField] protected AudioSource audioSource;
    [SerializeField] protected float volume = 1.0f;
    [SerializeField] private float delay;
    [SerializeField] private bool timeScale;

    protected virtual void PlayAudio()
    {
        audioSource.PlayOneShot(audioSource.clip, volume);
    }

    private IEnumerator DelayedPlayAudio(float delay)
    {
        // With timeScale set, the wait uses scaled time and stalls while the time scale is zero;
        // otherwise it runs in real time.
        if (timeScale)
        {
            yield return new WaitForSeconds(delay);
        }
        else
        {
            yield return new WaitForSecondsRealtime(delay);
        }        
        PlayAudio();
    }

    public void PlayDelayed(float delay)
    {
        // Each call starts its own coroutine, so several calls made within the delay all play.
        StartCoroutine(DelayedPlayAudio(delay));
    }

    public void Play()
    {
        if (delay > 0)
        {
            PlayDelayed(delay);
        }
        else
        {
            PlayAudio();
        }
    }
}
