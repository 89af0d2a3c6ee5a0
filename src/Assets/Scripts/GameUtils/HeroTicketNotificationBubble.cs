/*
 * Shows the ticket count, raised to at least one while the daily free summon has not been used.
 */
using UnityEngine;

public class HeroTicketNotificationBubble : NotificationBubble
{
    [SerializeField]
    HeroSummonManager heroSummon;

    void Update()
    {
        if (!GameData.dailies.data.freeSummoned)
            SetNotificationCount(Mathf.Max(GameData.resource.data.ticket, 1));
        else
            SetNotificationCount(GameData.resource.data.ticket);
    }
}
