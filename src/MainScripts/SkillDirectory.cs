/*
 * Looks up skill definitions by position in an array set in the inspector, by int or by SKILL enum
 * value, and returns a skill's value attribute.
 */
using UnityEngine;

[CreateAssetMenuAttribute(fileName = "SkillDirectory", menuName = "Directory/SkillDirectory")]
public class SkillDirectory : ScriptableObject
{
    [SerializeField] private SkillContent[] node = new SkillContent[18];

    public SkillContent Get(int id)
    {
        return node[id];
    }

    public SkillContent Get(SKILL id)
    {
        return node[(int)id];
    }

    public SkillAttribute GetAttribute(SKILL id)
    {
        return Get(id).value;
    }
}
