/*
 * Holds achievement entries set in the inspector and a reward amount per level. Count and reward
 * lookups clamp the level to the last array slot, so levels past the end reuse the final value.
 */
using System;
using UnityEngine;

[Serializable]
public class AchievementContent
{
    public ACHIEVEMENT id;
    public Sprite icon;
    public string name;
    public string requirement;
    public static int NUM_LEVELS = 5;
    public int[] count = new int[NUM_LEVELS];

    public int GetCount(int level)
    {
        // Only the upper end is clamped. With five counts, level 7 reads count[4].
        return count[Mathf.Min(level, count.Length - 1)];
    }
}

public class AchievementDirectory : MonoBehaviour
{
    [SerializeField] private AchievementContent[] node = new AchievementContent[14];
    [SerializeField] private int[] reward = new int[AchievementContent.NUM_LEVELS];

    public AchievementContent Get(int index)
    {
        return node[index];
    }

    public int GetReward(int level)
    {
        return reward[Mathf.Min(level, reward.Length-1)];
    }
}
