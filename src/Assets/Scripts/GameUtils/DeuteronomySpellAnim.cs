/*
 * On each enable, sets every animator's speed parameter from the spell duration. It then returns
 * the object to its pool after that duration plus the lengths of the begin and end clips.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

public class DeuteronomySpellAnim : MonoBehaviour
{
    [SerializeField]
    Animator[] anim = new Animator[1];
    [SerializeField]
    float duration = 1;
    [SerializeField]
    AnimationClip genesisBegin;
    [SerializeField]
    AnimationClip genesisEnd;

    [SerializeField]
    MultiTickSlowTrigger spellTrigger;

    PooledObject pool;

    void Start()
    {
        pool = GetComponent<PooledObject>();
    }

    void OnEnable()
    {
        // The trigger's duration stat is used when it is positive; otherwise the serialized
        // duration applies, so a stat of 0 falls back to 1.
        float dur = spellTrigger.GetStat("duration") > 0 ? spellTrigger.GetStat("duration") : duration;
        for (int i = 0; i < anim.Length; ++i)
            anim[i].SetFloat("1.0/Duration", 1.0f / dur);
        StartCoroutine(RunAnim(dur));
    }

    IEnumerator RunAnim(float duration)
    {
        yield return new WaitForSeconds(duration + genesisBegin.length + genesisEnd.length);
        pool.Destroy();
    }
}
