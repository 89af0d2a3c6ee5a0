/*
 * Tracks a notification count and shows the bubble only while the count is above zero; the count
 * starts at zero on Awake.
 */
using UnityEngine;

public class NotificationBubble : MonoBehaviour
{
    private int count;

    [SerializeField]
    private GameObject bubbleGo;

    protected virtual void Awake()
    {
        SetNotificationCount(0);
    }

    public void SetNotificationCount(int count)
    {
        this.count = count;
        if (count > 0)
        {
            if (!bubbleGo.activeInHierarchy)
            {
                bubbleGo.SetActive(true);
            }
        }
        else if (bubbleGo.activeInHierarchy)
        {
            bubbleGo.SetActive(false);
        }
    }

    public void AddNotificationCount()
    {
        SetNotificationCount(count + 1);
    }

    public void SubtractNotificationCount()
    {
        // There is no lower bound: the count can go below zero, and the bubble stays hidden until
        // the count rises above zero again.
        SetNotificationCount(count - 1);
    }
}
