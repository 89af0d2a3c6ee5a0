using UnityEngine;

// Shows the day each shop tab unlocks on, over the tabs that are still locked.
public class TabLockManager : MonoBehaviour
{
    [SerializeField] private ShopTab[] tabs = new ShopTab[1];
    [SerializeField] private LockVisual[] locks = new LockVisual[1];

    public void UpdateLocks()
    {
        bool isOpen = true;
        for (int i = 0; i < tabs.Length; i++)
        {
            if (tabs[i].IsUnlocked())
                locks[i].SetDays(0, isOpen);
            else
            {
                locks[i].SetDays(tabs[i].GetDayUnlocked(), isOpen);
                isOpen = false;
            }
        }
    }
}
