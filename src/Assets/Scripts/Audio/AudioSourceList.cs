/*
 * Plays its own source clip, then calls Play on every listed component, which applies each one's
 * own delay and behaviour.
 */
using UnityEngine;

public class AudioSourceList : AudioSourceComponent
{
    [SerializeField] private AudioSourceComponent[] list = new AudioSourceComponent[1];

    protected override void PlayAudio()
    {
        base.PlayAudio();
        foreach (AudioSourceComponent comp in list)
        {
            comp.Play();
        }
    }
}
