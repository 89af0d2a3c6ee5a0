/*
 * Plays another sound component several times with a fixed gap in scaled time between plays.
 */
using System.Collections;
using UnityEngine;

public class AudioSourceRepeat : AudioSourceComponent
{
    [SerializeField] private AudioSourceComponent toRepeat;
    [SerializeField] private int repeatCount = 1;
    [SerializeField] private float timeBetweenRepeats = 1.0f;

    private IEnumerator RepeatAudio()
    {
        // Example: repeatCount 3 and timeBetweenRepeats 1 play at 0, 1 and 2 seconds, and each
        // call to Play starts a separate run.
        for (int i = 0; i < repeatCount; ++i)
        {
            toRepeat.Play();
            yield return new WaitForSeconds(timeBetweenRepeats);
        }
    }

    protected override void PlayAudio()
    {
        if (toRepeat)
        {
            StartCoroutine(RepeatAudio());
        }
    }
}
