/*
 * Spell that is cast by dragging from its HUD button. Pressing the button arms Cancel. Leaving the
 * button with the mouse held switches to Dragging and shows the range indicator, and re-entering
 * returns to Cancel. Releasing casts at the indicator only while in Dragging.
 */
using UnityEngine;

public class DraggableSpell : Spell
{
	[SerializeField]
	GameObject spellRangeIndicator;

	protected GameObject indicator;

	enum DraggableSpellState { Null, Dragging, Cancel }

	DraggableSpellState state;

	protected override void Start()
	{
		base.Start();
		
		// The indicator is parented to this object and SetState needs it, so Start must run before
		// any state change.
		indicator = Instantiate(spellRangeIndicator, transform);
		SetState(DraggableSpellState.Null);
	}

	void SetState(DraggableSpellState state)
	{
		this.state = state;
		indicator.SetActive(state == DraggableSpellState.Dragging);
	}
	
	public override void PutOnCooldown(float cooldownScale = 1.0f)
	{
		base.PutOnCooldown(cooldownScale);
		// Going on cooldown mid-drag drops the drag and hides the indicator, so releasing does not
		// cast.
		if (state == DraggableSpellState.Dragging)
		{
			SetState(DraggableSpellState.Null);
		}
	}

	public override void OnPointerDownHUD()
	{
		if (CanUseSpell())
		{
			SetState(DraggableSpellState.Cancel);
		}
	}

	public override void OnPointerEnterHUD()
	{
		if (Input.GetMouseButton(0) && state == DraggableSpellState.Dragging)
		{
			SetState(DraggableSpellState.Cancel);
		}
	}

	public override void OnPointerExitHUD()
	{
		if (Input.GetMouseButton(0) && state == DraggableSpellState.Cancel)
		{
			SetState(DraggableSpellState.Dragging);
		}
	}

	protected override void Update()
	{
		base.Update();
		if (Input.GetMouseButtonUp(0))
		{
			switch (state)
			{
				case (DraggableSpellState.Dragging):
					UseSpell(indicator.transform);
					SetState(DraggableSpellState.Null);
					break;
				case (DraggableSpellState.Cancel):
					SetState(DraggableSpellState.Null);
					break;
				default:
					break;
			}
		}
	}
}
