/*
 * Boss movement that counts base hits as laps. Every fireCooldown laps, it stops at a random x
 * between minFiringPosition and maxFiringPosition to start channelling. Laps reset on each enable,
 * and a new firing x is drawn each time the state is entered.
 */
using UnityEngine;

public class DragonMovementState : BossMovementState
{
    [SerializeField] DragonChannelingState channelingState;
    [SerializeField] int fireCooldown = 2;
    [SerializeField] float minFiringPosition = 2;
    [SerializeField] float maxFiringPosition = 3;
    int laps;
    bool readyToFire;
    float firingPosition;


    public override void OnEnemyEnable()
    {
        base.OnEnemyEnable();
        laps = 1;
        // Since laps starts at 1, the first pass can fire only when fireCooldown is 1. With 2, the
        // first shot comes after one base hit.
        readyToFire = laps % fireCooldown == 0;
    }

    public override void OnStateEnter()
    {
        base.OnStateEnter();

        anim.SetBool("Move", true);

        firingPosition = Random.Range(minFiringPosition, maxFiringPosition);
    }

    protected override void OnBaseHit()
    {
        base.OnBaseHit();

        laps++;
        if (laps % fireCooldown == 0)
        {
            readyToFire = true;
        }
    }

    public override void UpdateState()
    {
        // readyToFire is cleared before the state changes, so returning to this state does not
        // fire again until the next qualifying lap.
        if (readyToFire && transform.position.x < firingPosition)
        {
            readyToFire = false;
            enemy.ChangeState(channelingState);
        }
        else
        {
            base.UpdateState();
        }

    }

    public override void OnStateExit()
    {
        base.OnStateExit();
        anim.SetBool("Move", false);
    }
}
