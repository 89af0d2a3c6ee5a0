/*
 * Stat row unlock animation: closing marks and saves the stat unless testing or already marked;
 * pre-end fires only once the queue is empty.
 */
using UnityEngine;

public class StatUnlockAnim : GameObjectUnlockAnim<StatUI>
{
	[SerializeField]
	bool testing;

	protected override void OnAnimPreEnd()
	{
		if (unlockAnimQueue.IsQueuing() == false)
		{
			onAnimPreEnd.Invoke();
		}
	}

	protected override void SaveUnlock()
	{
		if (testing == false && GameData.stat.data.statUnlocked[(int)unlock.id] == false)
		{
			GameData.stat.data.statUnlocked[(int)unlock.id] = true;
			GameData.stat.Save();
		}
	}
}
