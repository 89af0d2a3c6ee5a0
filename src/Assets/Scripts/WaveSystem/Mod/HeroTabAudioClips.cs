/*
 * Serializable pair of sounds for the hero tab: the hero-equip clip set and the slot-unlock clip.
 */
using UnityEngine;

[System.Serializable]
public class HeroTabAudioClips {
    public RandomAudioClip equipHero;
    public AudioClip slotUnlock;
}
