using UnityEngine;

public class SpellLockManager : MonoBehaviour
{
    [SerializeField]
    private LockVisual[] ascendingList = new LockVisual[1];

    public void UpdateLocks()
    {
        int index = 0;

        for(bool isOpen = true; isOpen && index < 3; index ++)
        {
            for (int i = index; i < 15; i+=3)
            {
                int unlockCondition = GameDirectory.spell.Get(i).stageUnlock;
                if (GameData.resource.data.stage >= unlockCondition)
                    ascendingList[(int)(i / 3.0f) % 5].SetDays(0, isOpen);
                else
                {
                    ascendingList[(int)(i / 3.0f) % 5].SetDays(unlockCondition, isOpen);
                    isOpen = false;
                }
            }

        }
    }
}
