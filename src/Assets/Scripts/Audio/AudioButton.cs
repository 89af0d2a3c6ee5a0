/*
 * Switches all game sound between full volume and silence and shows the matching sprite. The
 * choice is stored in PlayerPrefs under "AudioVolume" so it carries over between sessions. Start
 * restores the stored state and ToggleAudio flips it, and both go through SetAudio.
 */
using UnityEngine;
using UnityEngine.UI;

public class AudioButton : MonoBehaviour
{
    [SerializeField] private Image image;
    [SerializeField] private Sprite audioOnSprite;
    [SerializeField] private Sprite audioOffSprite;

    private bool audioOn;

    private void Start()
    {
        // Any stored value above zero counts as on, and with no stored key sound starts on.
        if (PlayerPrefs.HasKey("AudioVolume"))
        {
            SetAudio(PlayerPrefs.GetFloat("AudioVolume") > 0.0f);
        }
        else
        {
            SetAudio(true);
        }
    }

    private void SetAudio(bool audioOn)
    {
        this.audioOn = audioOn;
        if (audioOn)
        {
            image.sprite = audioOnSprite;
            PlayerPrefs.SetFloat("AudioVolume", 1.0f);
            AudioListener.volume = 1.0f;                
        }
        else
        {
            image.sprite = audioOffSprite;
            PlayerPrefs.SetFloat("AudioVolume", 0.0f);
            AudioListener.volume = 0.0f;
        }
    }

    public void ToggleAudio()
    {
        SetAudio(!audioOn);
    }
}
