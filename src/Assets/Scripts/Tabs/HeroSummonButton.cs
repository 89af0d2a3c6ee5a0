/*
 * Switches a summon button between its free label and its ticket cost. The cost is coloured white
 * or red by whether the tickets cover it, and the notification dot shows only when a summon can be
 * paid for.
 */
using UnityEngine;
using TMPro;

public class HeroSummonButton : MonoBehaviour
{
    [SerializeField] private TextMeshProUGUI costText = null;
    [SerializeField] private TextMeshProUGUI freeText = null;
    [SerializeField] private NotificationBubble notif;

    public void SetFree()
    {
        freeText.gameObject.SetActive(true);
        costText.gameObject.SetActive(false);
        notif.SetNotificationCount(1);
    }

    public void UpdateButton(int cost)
    {
        // Leaving the free state brings the cost label back only if it is hidden.
        if (!costText.gameObject.activeInHierarchy)
        {
            costText.gameObject.SetActive(true);
            freeText.gameObject.SetActive(false);
        }

        if (GameData.resource.data.ticket >= cost)
        {
            costText.color = Color.white;
            notif.SetNotificationCount(1);
        }
        else
        {
            costText.color = Color.red;
            notif.SetNotificationCount(0);
        }
    }
}
