/*
 * Plays its own assigned clip as a one-shot at the inherited volume, and stays silent when no clip
 * is assigned.
 */
using UnityEngine;

public class AudioSourceClip : AudioSourceComponent
{
    [SerializeField] private AudioClip audioClip;

    protected override void PlayAudio()
    {
        if (audioClip)
        {
            audioSource.PlayOneShot(audioClip, volume);
        }
    }
}
