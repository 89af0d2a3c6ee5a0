/*
 * Asset that holds one skill's display data (icon, name and description), its level cap, and its
 * value and cost attributes.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New SkillContent", menuName = "Content/SkillContent")]
public class SkillContent : ScriptableObject
{
	public SKILL id;
	public Sprite icon;
	public string skillName;
	[TextArea(15, 20)]
	public string skillDesc;
	public int levelCap;
	public SkillAttribute value;
	public CostAttribute cost;
}
