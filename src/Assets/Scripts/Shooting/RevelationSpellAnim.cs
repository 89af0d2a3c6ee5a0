/*
 * Times the revelation spell. On begin it waits for the trigger's duration stat, or the serialized
 * duration when that stat isn't positive, then fires the animator's End trigger. OnEndRevelation
 * returns the object to its pool.
 */
using System.Collections;
using UnityEngine;

public class RevelationSpellAnim : MonoBehaviour
{
    [SerializeField]
    private float duration = 3.0f;

    [SerializeField]
    private Animator anim;

    [SerializeField]
    private MultiTickSlowTrigger spellTrigger;

    private PooledObject pool;

    private void Start()
    {
        pool = GetComponent<PooledObject>();
    }

    private IEnumerator RunAnim(float duration)
    {
        yield return new WaitForSeconds(duration);
        anim.SetTrigger("End");
    }

    public void OnBeginRevelation()
    {
        StopAllCoroutines();
        StartCoroutine(RunAnim(spellTrigger.GetStat("duration") > 0 ? spellTrigger.GetStat("duration") : duration));
    }

    public void OnEndRevelation()
    {
        pool.Destroy();
    }
}
