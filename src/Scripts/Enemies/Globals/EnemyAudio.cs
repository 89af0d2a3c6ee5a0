/*
 * Plays the hit and death sounds through static calls backed by whichever instance ran Awake last.
 * An instance must have woken before either call.
 */
using UnityEngine;

public class EnemyAudio : MonoBehaviour
{
    static EnemyAudio instance;

    [SerializeField] AudioSourceRandomClip hitAudio;
    [SerializeField] AudioSourceRandomClip deathAudio;

    private void Awake()
    {
        instance = this;
    }

    public static void PlayOnHit()
    {
        instance.hitAudio.Play();
    }

    public static void PlayOnDeath()
    {
        instance.deathAudio.Play();
    }

}
