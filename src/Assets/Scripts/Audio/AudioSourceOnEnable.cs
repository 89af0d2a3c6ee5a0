/*
 * Plays its sound, with any configured delay, each time the object is enabled.
 */
using UnityEngine;

public class AudioSourceOnEnable : AudioSourceComponent
{
    private void OnEnable()
    {
        Play();
    }
}
