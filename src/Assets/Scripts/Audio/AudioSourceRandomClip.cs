/*
 * Plays a randomly chosen clip as a one-shot. An optional cooldown drops play requests made while
 * it runs; they are not queued.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class RandomAudioClip
{
    public AudioClip[] audioClip =  new AudioClip[1];

    public AudioClip GetAudioClip()
    {
        // The integer Random.Range excludes its upper bound, so any index from zero to Length
        // minus one can be picked.
        return audioClip[Random.Range(0, audioClip.Length)];
    }
}

public class AudioSourceRandomClip : AudioSourceComponent
{
    [SerializeField] private RandomAudioClip audioClip;
    [SerializeField] private float cooldown;

    private Coroutine AudioCooldown;

    private IEnumerator WaitAudioCooldown()
    {
        yield return new WaitForSeconds(cooldown);
        AudioCooldown = null;
    }

    private AudioClip GetAudioClip()
    {
        return audioClip.GetAudioClip();
    }

    protected override void PlayAudio()
    {
        if (cooldown > 0)
        {
            // A non-null handle means a cooldown coroutine is still waiting in scaled time.
            if (AudioCooldown == null)
            {
                audioSource.PlayOneShot(GetAudioClip(), volume);
                AudioCooldown = StartCoroutine(WaitAudioCooldown());
            }
        }
        else
        {
            audioSource.PlayOneShot(GetAudioClip(), volume);
        }
    }
}
