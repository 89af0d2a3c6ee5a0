/*
 * Sets each spell lock visual's unlock stage, walking spells in three interleaved columns (i, i +
 * 3, i + 6 and so on). The first locked spell clears isOpen for the rest of that column and stops
 * the walk after that column.
 */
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
            for (int i = index; i < (int)SPELL.Null; i+=3)
            {
                int unlockCondition = GameDirectory.spell.Get(i).stageUnlock;
                if (GameData.resource.data.stage >= unlockCondition)
                    ascendingList[i / 3 % 5].SetDays(0, isOpen);
                else
                {
                    ascendingList[i / 3 % 5].SetDays(unlockCondition, isOpen);
                    isOpen = false;
                }
            }

        }
    }
}
