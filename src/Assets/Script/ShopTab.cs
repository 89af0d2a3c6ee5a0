/*
 * Base class for a shop tab panel. It decides unlocking from a day threshold, opens and closes by
 * toggling its Canvas, and slides through an EaseOutBackPosition. LoadTab caches both components,
 * so it must run before any open, close or transition.
 */
using UnityEngine;
using UnityEngine.Events;

public class ShopTab : MonoBehaviour
{
    [SerializeField] private Shop.Tab tab;
    [SerializeField] private int dayUnlock;
    [SerializeField] protected AchievementList achievement;
    [SerializeField] protected QuestList quest;
    private Canvas canvas;
    private EaseOutBackPosition transition;
    public int GetDayUnlocked()
    {
        return dayUnlock;
    }
    public bool CanBeUnlocked()
    {
        // A tab with dayUnlock 0 is always open and never animates. Other tabs count as unlockable
        // until their tabUnlocked flag is set.
        return (dayUnlock > 0 && !GameData.resource.data.tabUnlocked[(int)tab]);
    }
    public bool IsUnlocked()
    {
        // Uses the highest day ever reached, so a tab stays unlocked after a rewind lowers the
        // current day.
        return (dayUnlock == 0 || GameData.statistic.data.maxStage >= dayUnlock);
    }
    public virtual void LoadTab()
    {
        canvas = GetComponent<Canvas>();
        transition = GetComponent<EaseOutBackPosition>();
    }
    public virtual void OnOpenTab()
    {
        canvas.enabled = true;
    }
    public virtual void OnCloseTab()
    {
        canvas.enabled = false;
    }
    public void DoTransition(Vector3 start, Vector3 end, bool closeOnEnd = false)
    {
        if (closeOnEnd)
        {
            // The canvas closes when the slide finishes, so the outgoing tab stays visible while
            // it moves away.
            transition.OnLerp(start, end, OnCloseTab);
        }
        else
        {
            transition.OnLerp(start, end, (UnityAction)null);
        }
    }
}
