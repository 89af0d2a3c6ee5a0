/*
 * Collects pending unlock animations for buttons, stats, spells and shop tabs in four FIFO queues
 * and plays them one at a time. Callers enqueue items, then call BeginAnim. Each call plays the
 * head of the first non-empty queue, checked in the order buttons, stats, spells, tabs. Once every
 * queue is empty, the call raises onAnimEnd instead. Queuing an item also rewinds its
 * LerpComponent to the start, so it stays in its pre-unlock look until its turn.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class UnlockAnimQueue : MonoBehaviour
{
	Queue<UnlockableButton> buttonUnlockQueue = new Queue<UnlockableButton>();
	Queue<StatUI> statUnlockQueue = new Queue<StatUI>();
	Queue<SpellUI> spellUnlockQueue = new Queue<SpellUI>();
	Queue<ShopTabButton> tabUnlockQueue = new Queue<ShopTabButton>();

	[SerializeField]
	Shop shop;
	[SerializeField]
	ButtonUnlockAnim buttonUnlockAnim;
	[SerializeField]
	StatUnlockAnim statUnlockAnim;
	[SerializeField]
	SpellUnlockAnim spellUnlockAnim;
	[SerializeField]
	TabUnlockAnim tabUnlockAnim;
	[SerializeField]
	UnityEvent onAnimEnd;
	/// <summary>
	/// Stays false until the first dequeue and is passed negated to OnAnimBegin, so only the first
	/// animation this component ever plays is flagged as first; nothing resets it.
	/// </summary>
	bool dequeued;

	public void AddOnAnimEnd(UnityAction onAnimEnd) { this.onAnimEnd.AddListener(onAnimEnd); }

	public void QueueButtonAnim(UnlockableButton button)
	{
		buttonUnlockQueue.Enqueue(button);
		button.GetComponent<LerpComponent>().SetLerpBegin(1.0f);
	}

	public void QueueStatAnim(StatUI stat)
	{
		statUnlockQueue.Enqueue(stat);
		stat.GetComponent<LerpComponent>().SetLerpBegin(1.0f);
	}

	public void QueueSpellAnim(SpellUI spell)
	{
		spellUnlockQueue.Enqueue(spell);
		spell.GetComponent<LerpComponent>().SetLerpBegin(1.0f);
	}

	public void QueueTabAnim(ShopTabButton tab)
	{
		tabUnlockQueue.Enqueue(tab);
		tab.GetComponent<LerpComponent>().SetLerpBegin(1.0f);
	}

	public bool IsQueuing() { return IsButtonUnlockQueuing() || IsStatUnlockQueuing() || IsSpellUnlockQueuing() || IsTabUnlockQueuing(); }
	protected bool IsButtonUnlockQueuing() { return buttonUnlockQueue.Count > 0; }
	protected bool IsStatUnlockQueuing() { return statUnlockQueue.Count > 0; }
	protected bool IsSpellUnlockQueuing() { return spellUnlockQueue.Count > 0; }
	protected bool IsTabUnlockQueuing() { return tabUnlockQueue.Count > 0; }

	public void BeginAnim()
	{
		if (IsButtonUnlockQueuing())
		{
			// Peeks instead of dequeuing, so the animator gets the item before it leaves the
			// queue.
			buttonUnlockAnim.OnUnlock(buttonUnlockQueue.Peek());
			buttonUnlockAnim.OnAnimBegin(!dequeued);
			buttonUnlockQueue.Dequeue();
			dequeued = true;
		}
		else if (IsStatUnlockQueuing())
		{
			statUnlockAnim.OnUnlock(statUnlockQueue.Peek());
			statUnlockAnim.OnAnimBegin(!dequeued);
			statUnlockQueue.Dequeue();
			dequeued = true;
		}
		else if (IsSpellUnlockQueuing())
		{
			spellUnlockAnim.OnUnlock(spellUnlockQueue.Peek());
			spellUnlockAnim.OnAnimBegin(!dequeued);
			spellUnlockQueue.Dequeue();
			dequeued = true;
		}
		else if (IsTabUnlockQueuing())
		{
			tabUnlockAnim.OnUnlock(tabUnlockQueue.Peek());
			tabUnlockAnim.OnAnimBegin(!dequeued);
			tabUnlockQueue.Dequeue();
			dequeued = true;
		}
		else
		{
			onAnimEnd.Invoke();
		}
	}
}
