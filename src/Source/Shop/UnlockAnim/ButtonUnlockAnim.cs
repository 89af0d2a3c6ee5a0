/*
 * Unlock animation for an UnlockableButton that fires pre-end only when the queue is empty and
 * skips saving in testing mode.
 */
using UnityEngine;

public class ButtonUnlockAnim : GameObjectUnlockAnim<UnlockableButton>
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
		if (testing == false)
		{
			unlock.SaveUnlock();
		}
	}
}
