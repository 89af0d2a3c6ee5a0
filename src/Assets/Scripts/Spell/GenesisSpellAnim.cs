/*
 * Scales this effect's animation to its trigger's duration and ends it through its PooledObject.
 */
using UnityEngine;

public class GenesisSpellAnim : MonoBehaviour
{
	[SerializeField]
	Animator anim;
	[SerializeField]
	MultiTickSlowTrigger spellTrigger;
	[SerializeField]
	float duration = 1.0f;
	PooledObject pool;

	private void Start()
	{
		pool = GetComponent<PooledObject>();
	}

	public void OnBeginGenesis()
	{
		float spellDuration = spellTrigger.GetStat("duration") > 0.0f ? spellTrigger.GetStat("duration") : duration;
		// A duration of 2 gives 0.5; a stat of zero or less uses the duration field.
		anim.SetFloat("1.0/Duration", 1.0f / spellDuration);
	}

	public void OnDestroyGenesis()
	{
		pool.Destroy();
	}
}
