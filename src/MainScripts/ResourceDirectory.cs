/*
 * Turns a stage number or a discovered-skill count into gold, elixir and skill cost amounts
 * through configured equations, truncating each result to an int.
 */
using UnityEngine;

public class ResourceDirectory : MonoBehaviour
{
	[SerializeField] private SimpleEquation stageGoldFormula;
	[SerializeField] private DivisorExponentEquation elixirFormula;
	[SerializeField] private SimpleEquation skillCostFormula;
    public int minStage;

	public int GetStageGold(int stageNo)
	{
		return (int)stageGoldFormula.GetY(stageNo);
	}

	public int GetElixirGain(int stageNo)
	{
		if (stageNo >= minStage)
		{
			return (int)elixirFormula.GetY(stageNo);
		}
		return 0;
	}

	public int GetSkillCost(int skillsDiscovered)
	{
		// The count is offset by one, so the first skill costs the formula's value at 1.
		return (int)skillCostFormula.GetY(skillsDiscovered + 1);
	}
}
