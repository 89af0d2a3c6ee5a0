/*
 * Stat asset data; GetString hands formatting to the value field, and subclasses may override it.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New StatContent", menuName = "Content/StatContent")]
public class StatContent : ScriptableObject
{
	public STAT id;
	public int dayUnlock;
	public int cap;
	public PlayerAttributeValue value;
	public CostAttribute cost;

	public virtual string GetString(float value)
	{
		return this.value.GetString(value);
	}
}
