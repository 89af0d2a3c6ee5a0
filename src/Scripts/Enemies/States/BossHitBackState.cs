/*
 * Lerp-back state for bosses that plays Hit and moves the target height into the other band.
 * Targets above -0.75 are redrawn between -3 and -0.75; lower ones between -0.75 and 1.5.
 */
using UnityEngine;

public class BossHitBackState : EnemyLerpBackState
{
    public override void OnStateEnter()
    {
        base.OnStateEnter();

        if (toLerpPosition.y > -0.75f)
        {
            toLerpPosition = new Vector3(toLerpPosition.x, Random.Range(-3f, -0.75f), toLerpPosition.z);
        }
        else
        {
            toLerpPosition = new Vector3(toLerpPosition.x, Random.Range(-0.75f, 1.5f), toLerpPosition.z);
        }
        anim.SetTrigger("Hit");
    }
}
