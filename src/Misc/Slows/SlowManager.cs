/*
 * Manages every slow on one enemy. It tracks two slows: the strongest (highest percent), which
 * sets movement speed to 1 - percent, and the longest-lasting. A new slow that beats neither is
 * dropped. A new slow that beats the current one on both counts overwrites that slot and resets
 * its timer, and other slows are added with their own countdown coroutine. When a slow expires,
 * the strongest and longest are recomputed from the rest, and the freeze indicator and status tint
 * follow the strongest slow's type.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SlowManager : MonoBehaviour
{
    /// <summary>
    /// Slows that are still running, keyed by the id handed out in StartSlow.
    /// </summary>
    private Dictionary<int, Slow> appliedSlows = new Dictionary<int, Slow>();
    /// <summary>
    /// Id of the slow with the highest percent, or -1 when none is applied; only this slow sets
    /// movement speed.
    /// </summary>
    private int greatestSlowID = -1;
    /// <summary>
    /// Id of the slow with the most time left, or -1 when none is applied; used to judge whether a
    /// new slow outlasts the others.
    /// </summary>
    private int longestSlowID = -1;
    private EnemyBase parent;
    private GameObject freezeIndicator;
    /// <summary>
    /// Ids count up from zero and are reset when the object is re-enabled.
    /// </summary>
    private int slowIDcounter = 0;

    private void Awake()
    {
        parent = gameObject.GetComponent<EnemyBase>();
    }

    /// <summary>
    /// Clears all tracking on re-enable, so a reused enemy starts with no slows.
    /// </summary>
    private void OnEnable()
    {
        slowIDcounter = 0;
        appliedSlows.Clear();
        greatestSlowID = -1;
        longestSlowID = -1;
    }

    /// <summary>
    /// Returns any freeze indicator when the object is disabled.
    /// </summary>
    private void OnDisable()
    {
        RemoveIndicator(SlowEffect.SlowType.Freeze);
    }

    private void RemoveIndicator(SlowEffect.SlowType type)
    {
        if (type == SlowEffect.SlowType.Freeze)
        {
            if (freezeIndicator)
            {
                freezeIndicator.GetComponent<PooledObject>().Destroy();
                freezeIndicator = null;
            }
        }
    }
    
    /// <summary>
    /// Only Freeze has a visual indicator; it is created once, reused while present, and placed at
    /// the parent's bottom position.
    /// </summary>
    private GameObject CreateIndicator(SlowEffect.SlowType type)
    {
        if (type == SlowEffect.SlowType.Freeze)
        {
            if (!freezeIndicator)
                freezeIndicator = ParticlesManager.GenerateFreeze(transform, parent.GetBottomLocalPosition(), new Vector3(0, 0, -0.01f));
            return freezeIndicator;
        }

        return null;
    }

    private void SetMovementSpeed(float percent)
    {
        parent.SetMovementSpeed(percent);
    }

    /// <summary>
    /// Reuses an existing slot, so its running coroutine continues with the new effect's duration
    /// from zero instead of a second coroutine starting.
    /// </summary>
    private void OverwriteSlow(Slow slow, SlowEffect slowEffect)
    {
        if (slowEffect.type != slow.effect.type)
        {
            RemoveIndicator(slow.effect.type);
            CreateIndicator(slowEffect.type);
        }

        slow.effect = slowEffect;
        slow.elapsed = 0.0f;
        ApplyStatusEffect(slowEffect);
    }

    /// <summary>
    /// Returns the new slow's id when a coroutine must be started for it, or -1 when the slow was
    /// merged into an existing slot or discarded.
    /// </summary>
    private int StartSlow(SlowEffect slow)
    {
        int id = slowIDcounter++;
        
        // The first slow becomes both strongest and longest and gets the indicator for its type.
        if (greatestSlowID == -1) // There are no other slows
        {
            CreateIndicator(slow.type);
            this.greatestSlowID = id;
            this.longestSlowID = id;
        }
        else if (slow.percent > appliedSlows[this.greatestSlowID].effect.percent) // This slow is greater than the current greatest slow
        {
            // The new slow is stronger than the current strongest: for example, 50% for 3 s
            // against 30% with 2 s left.
            Slow longestSlow = appliedSlows[this.longestSlowID];
            Slow greatestSlow = appliedSlows[this.greatestSlowID];
            
            // At least as long as the strongest one's remaining time: that slot is overwritten, so
            // the weaker slow disappears and speed drops on that coroutine's next frame.
            if (slow.duration >= greatestSlow.GetDurationLeft()) // This slow's duration is at least as long --> overwrite the previous greatest
            {
                OverwriteSlow(greatestSlow, slow);

                // If the merged slot now also outlasts the longest slow, it takes over that role
                // too.
                if (slow.duration >= longestSlow.GetDurationLeft())
                    this.longestSlowID = this.greatestSlowID;
                return -1;
            }
            else // This slow's duration is shorter than the current greatest slow --> just set this to the new greatest slow
            {
                // Stronger but shorter: kept as a separate slow and made the strongest, swapping
                // the indicator if the type differs.
                if (slow.type != greatestSlow.effect.type)
                {
                    RemoveIndicator(greatestSlow.effect.type);
                    CreateIndicator(slow.type);
                }
                this.greatestSlowID = id;
            }
        }
        else if (slow.duration > appliedSlows[this.longestSlowID].GetDurationLeft()) // This slow has a longer duration than the current longest slow
        {
            // Weaker than the strongest, but lasts longer than the current longest slow's
            // remaining time.
            Slow longestSlow = appliedSlows[this.longestSlowID];
            Slow greatestSlow = appliedSlows[this.greatestSlowID];

            // At least as strong as the longest slow, so the new slow replaces it in its slot, for
            // example 20% for 5 s over 10% with 3 s left.
            if (slow.percent >= longestSlow.effect.percent) // This slow is greaters than or equal to the current longest slow --> overwrite the current longest slow
            {
                OverwriteSlow(longestSlow, slow);

                // If the merged slot also matches the strongest percent, it takes over as the
                // strongest slow.
                if (slow.percent >= greatestSlow.effect.percent)
                    this.greatestSlowID = this.longestSlowID;
                return -1;
            }
            else // This slow is lesser than the current longest slow --> just set this to the new longest slow
            {
                // Weaker than the longest slow but longer: kept as a separate slow and becomes the
                // new longest.
                this.longestSlowID = id;
            }
        }
        else // This slow is worse in both percent and duration than the current greatest, and also worse in both percent and duration than the current longest
        {
            // Dominated by both tracked slows, so it adds nothing and is dropped without a
            // coroutine.
            return -1;
        }

        // Only newly kept slows reach this point; merged ones already re-applied their status
        // effect in OverwriteSlow.
        appliedSlows.Add(id, new Slow(slow));
        ApplyStatusEffect(slow);
        return id;
    }

    /// <summary>
    /// The passed value is replaced by the first entry's percent, so the scan picks the highest
    /// percent among the remaining slows, with later entries winning ties; an empty dictionary
    /// gives -1.
    /// </summary>
    private void FindNextGreatestSlow(float slowToBeat)
    {
        if (appliedSlows.Count > 0)
        {
            var iter = appliedSlows.GetEnumerator();
            {
                bool first = true;

                while (iter.MoveNext())
                {
                    var pair = iter.Current;
                    if (first)
                    {
                        this.greatestSlowID = pair.Key;
                        slowToBeat = pair.Value.effect.percent;
                        first = false;
                    }
                    else if (pair.Value.effect.percent >= slowToBeat)
                    {
                        this.greatestSlowID = pair.Key;
                        slowToBeat = pair.Value.effect.percent;
                    }
                }
            }
        }
        else
        {
            this.greatestSlowID = -1;
        }
    }

    /// <summary>
    /// Same scan as the greatest search, but by remaining duration; an empty dictionary gives -1.
    /// </summary>
    private void FindNextLongestSlow(float durationToBeat)
    {
        if (appliedSlows.Count > 0)
        {
            var iter = appliedSlows.GetEnumerator();
            {
                bool first = true;

                while (iter.MoveNext())
                {
                    var pair = iter.Current;
                    if (first)
                    {
                        this.longestSlowID = pair.Key;
                        durationToBeat = pair.Value.GetDurationLeft();
                        first = false;
                    }
                    else if (pair.Value.GetDurationLeft() >= durationToBeat)
                    {
                        this.longestSlowID = pair.Key;
                        durationToBeat = pair.Value.GetDurationLeft();
                    }
                }
            }
        }
        else
        {
            this.longestSlowID = -1;
        }
    }
    
    private void EndSlow(int slowID)
    {
        // Reads the effect before removal, because the recomputation below needs its type.
        SlowEffect slow = appliedSlows[slowID].effect;
        appliedSlows.Remove(slowID);

        if (this.greatestSlowID == slowID) // The slow that just ended was the current greatest slow
        {
            FindNextGreatestSlow(slow.percent);
            // No slows remain, so full speed returns and the indicator is removed.
            if (this.greatestSlowID == -1) // Did not find another slow to replace with
            {
                RemoveIndicator(slow.type);
                SetMovementSpeed(1);
            }
            else // Found another slow to replace with
            {
                // Swaps the indicator only when the successor's type differs, for example from a
                // freeze to a plain slow.
                if (appliedSlows[greatestSlowID].effect.type != slow.type)
                {
                    RemoveIndicator(slow.type);
                    CreateIndicator(appliedSlows[greatestSlowID].effect.type);
                }

                ApplyStatusEffect(appliedSlows[greatestSlowID].effect);
                // The successor's percent sets speed immediately: if a 50% slow ends and a 30%
                // slow remains, speed becomes 0.7.
                SetMovementSpeed(1 - appliedSlows[greatestSlowID].effect.percent);
            }
        }

        // Checked separately, because one slow can hold both roles.
        if (this.longestSlowID == slowID) // The slow that just ended was the current longest slow
        {
            FindNextLongestSlow(slow.duration);
        }
    }
    
    /// <summary>
    /// One coroutine per kept slow id; overwriting a slot resets elapsed, which extends this same
    /// loop.
    /// </summary>
    private IEnumerator ApplySlow(int slowID)
    {
        while (appliedSlows[slowID].elapsed < appliedSlows[slowID].effect.duration)
        {
            // Reapplied every frame, so the strongest slow's speed wins over other speed changes
            // while it lasts.
            if (this.greatestSlowID == slowID)
                SetMovementSpeed(1 - appliedSlows[slowID].effect.percent);
            yield return null;
            // Time is added after the yield, so the first frame counts nothing and the slow lasts
            // roughly its full duration.
            appliedSlows[slowID].elapsed += Time.deltaTime;
        }

        EndSlow(slowID);
    }

    /// <summary>
    /// Forwards the tint to the enemy with the effect's full duration; types other than Slow and
    /// Freeze add no tint.
    /// </summary>
    private void ApplyStatusEffect(SlowEffect slow)
    {
        switch (slow.type)
        {
            case SlowEffect.SlowType.Slow:
                parent.OnSlowEffect(slow.duration);
                break;
            case SlowEffect.SlowType.Freeze:
                parent.OnFrozenEffect(slow.duration);
                break;
        }
    }
    
    public void OnSlow(SlowEffect slow)
    {
        int index = StartSlow(slow);
        // Negative results mean the slow was merged or dropped and needs no coroutine of its own.
        if (index >= 0)
            StartCoroutine(ApplySlow(index));
    }

    /// <summary>
    /// The enemy counts as frozen only while its strongest slow is a Freeze.
    /// </summary>
    public bool IsFrozen()
    {
        return (this.greatestSlowID >= 0) && (appliedSlows[this.greatestSlowID].effect.type == SlowEffect.SlowType.Freeze);
    }
}
