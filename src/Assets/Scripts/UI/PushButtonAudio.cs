/*
 * Plays a press sound on pointer down and a release sound on click, both only while the button is
 * interactable.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class PushButtonAudio : MonoBehaviour, IPointerClickHandler, IPointerDownHandler
{
    [SerializeField]
    private AudioSource audioSource;

    [SerializeField]
    private Button button;

    [SerializeField]
    private AudioClip buttonDownClip;

    [SerializeField]
    private AudioClip buttonUpClip;

    /// <summary>
    /// A click only fires when the pointer is released over the same object, so dragging off plays
    /// the press sound without the release one.
    /// </summary>
    public void OnPointerClick(PointerEventData pointerEventData)
    {
        if (button.interactable)
        {
            audioSource.PlayOneShot(buttonUpClip);
        }
    }

    public void OnPointerDown(PointerEventData pointerEventData)
    {
        if (button.interactable)
        {
            audioSource.PlayOneShot(buttonDownClip);
        }
    }
}
