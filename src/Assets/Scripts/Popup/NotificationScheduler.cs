/*
 * Replaces all pending local notifications with reminders timed from the next daily reset,
 * choosing the set by which feature is unlocked. Attendance is checked first, then the hero tab,
 * then quests, so only the first unlocked one decides.
 */
using UnityEngine;

using System;

using Assets.SimpleAndroidNotifications;

public class NotificationScheduler : MonoBehaviour
{
    [SerializeField]
    private AttendanceRewardManager attendance;

    [SerializeField]
    private QuestList quest;

    [SerializeField]
    private HelperTab heroTab;

    public void ScheduleNotifications()
    {
        // Cancelling first keeps repeated calls from stacking duplicate reminders.
        NotificationManager.CancelAll();
        TimeSpan timeSpan = GameData.dailies.data.GetTimeTillNextReset();
        // Example with the reset 3 hours away: attendance unlocked gives reminders at 3, 7 and 13
        // hours. Hero tab only gives a quest reminder at 3 and a hero one at 7. Quests only gives
        // one at 7, and nothing unlocked schedules none.
        if (attendance.IsUnlocked())
        {
            ScheduleAttendanceNotification(timeSpan);
            ScheduleHeroSummonNotification(timeSpan + TimeSpan.FromHours(4));
            ScheduleQuestNotification(timeSpan + TimeSpan.FromHours(10));
        }
        else if (heroTab.IsUnlocked())
        {
            ScheduleQuestNotification(timeSpan);
            ScheduleHeroSummonNotification(timeSpan + TimeSpan.FromHours(4));
        }
        else if (quest.IsUnlocked())
        {
            ScheduleQuestNotification(timeSpan + TimeSpan.FromHours(4));
        }
    }

    private void ScheduleAttendanceNotification(TimeSpan delay)
    {
        NotificationManager.SendWithAppIcon(delay, "Days Bygone", "Another Day has gone by! Claim your Daily Reward!", Color.white, NotificationIcon.Clock);
    }

    private void ScheduleHeroSummonNotification(TimeSpan delay)
    {
        NotificationManager.SendWithAppIcon(delay, "Days Bygone", "A Hero is waiting for you... Free Hero Summon Available!!", Color.white, NotificationIcon.Clock);
    }

    private void ScheduleQuestNotification(TimeSpan delay)
    {
        NotificationManager.SendWithAppIcon(delay, "Days Bygone", "New Quests Available! Get your Rubies now!", Color.white, NotificationIcon.Clock);
    }
}
