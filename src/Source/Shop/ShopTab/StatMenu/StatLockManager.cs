using UnityEngine;

// Shows the day each stat unlocks on, over the stats that are still locked.
public class StatLockManager : MonoBehaviour
{
	[SerializeField]
	private LockVisual[] ascendingList = new LockVisual[(int)STAT.Null];

	public void UpdateLocks()
	{
		// Only the first locked stat gets isOpen true. Unlocked stats pass 0 days.
		bool isOpen = true;
		for (int i = 0; i < (int)STAT.Null; i++)
		{
			int unlockCondition = GameDirectory.stat.Get((STAT)i).dayUnlock;
			if (GameData.resource.data.stage >= unlockCondition)
				ascendingList[i].SetDays(0, isOpen);
			else
			{
				ascendingList[i].SetDays(unlockCondition, isOpen);
				isOpen = false;
			}
		}
	}
}
