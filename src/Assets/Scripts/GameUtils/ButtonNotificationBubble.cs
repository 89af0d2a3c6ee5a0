/*
 * Shows a notification count of one whenever the linked button is interactable, checked every
 * frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonNotificationBubble : NotificationBubble
{
    [SerializeField]
    Button button;

    void Update()
    {
        SetNotificationCount(button.interactable ? 1 : 0);
    }
}
