/*
 * Plays one clip from an array by index through the referenced AudioSource.
 */
using UnityEngine;

public class AudioSourceClipArray : MonoBehaviour
{
    [SerializeField] private AudioClip[] audioClip = new AudioClip[1];
    [SerializeField] private AudioSource audioSource;

    private AudioClip GetAudioClip(int index)
    {
        // An index past the end falls back to the last clip, so with three clips Play(5) plays
        // clip 2.
        return audioClip[Mathf.Min(index, audioClip.Length - 1)];
    }

    public void Play(int index)
    {
        audioSource.PlayOneShot(GetAudioClip(index));
    }
}
