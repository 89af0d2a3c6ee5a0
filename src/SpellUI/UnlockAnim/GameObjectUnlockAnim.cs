/*
 * Base for unlock animations that lift an existing UI element onto this animation's canvas, play
 * it there, then put it back and persist the unlock. BeginAnim records the element's parent,
 * sibling index and world position, and OnClose restores them, calls SaveUnlock, clears the stored
 * state and asks the queue for the next animation.
 */
using UnityEngine;

public abstract class GameObjectUnlockAnim<T> : UnlockAnim where T : MonoBehaviour
{
	Vector3 unlockPosition = Vector3.zero;

	[SerializeField]
	protected UnlockAnimQueue unlockAnimQueue;
	[SerializeField]
	AudioSourceComponent unlockAudio;

	protected T unlock;
	Transform unlockParent;
	int unlockSiblingIndex;

	protected abstract void SaveUnlock();
	public void OnUnlock(T unlock)
	{
		this.unlock = unlock;

		unlock.GetComponent<CanvasGroup>().blocksRaycasts = false;
		unlock.GetComponent<LerpComponent>().SetLerpBegin(1f);

		OnAnimBegin();
	}

	protected virtual void UnlockBeginAnim()
	{
		unlockAudio.Play();
		unlock.GetComponent<LerpComponent>().OnLerp();
	}

	protected override void BeginAnim()
	{
		unlockParent = unlock.transform.parent;
		unlockSiblingIndex = unlock.transform.GetSiblingIndex();
		unlockPosition = unlock.transform.position;

		unlock.transform.SetParent(transform, false);
		unlock.transform.SetAsLastSibling();
		// SetParent with false keeps local values, so the world position is written back to keep
		// the element where it was on screen.
		unlock.transform.position = unlockPosition;

		UnlockBeginAnim();
	}

	public override void OnClose()
	{
		base.OnClose();

		SaveUnlock();

		unlock.transform.parent = unlockParent;
		unlock.transform.SetSiblingIndex(unlockSiblingIndex);
		unlock.GetComponent<CanvasGroup>().blocksRaycasts = true;

		unlock = default(T);
		unlockParent = null;
		unlockSiblingIndex = 0;
		unlockPosition = Vector3.zero;

		unlockAnimQueue.BeginAnim();
	}
}
