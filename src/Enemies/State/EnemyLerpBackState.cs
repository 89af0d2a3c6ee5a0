/*
 * Slides the enemy to x = lerpBackPosition over lerpBackTime seconds, keeping y and z, then enters
 * nextState.
 */
using UnityEngine;

public class EnemyLerpBackState : EnemyState
{
    [SerializeField] private EnemyState nextState;
    [SerializeField] private float lerpBackTime = 1.0f;
    [SerializeField] private float lerpBackPosition = Stage.spawnOrigin.x;
    protected Vector3 fromLerpPosition = Vector3.zero;
    protected Vector3 toLerpPosition = Vector3.zero;
    private float lerpBackTimer;

    public override void OnEnemyEnable()
    {
        // The target is fixed when the enemy is enabled, using the y and z it had at that moment.
        toLerpPosition = new Vector3(lerpBackPosition, transform.position.y, transform.position.z);
    }

    public override void OnStateEnter()
    {
        base.OnStateEnter();

        lerpBackTimer = 0;
        fromLerpPosition = transform.position;
    }

    public override void UpdateState()
    {
        lerpBackTimer += Time.deltaTime;
        if (lerpBackTimer >= lerpBackTime)
        {
            // Snaps exactly onto the target before switching, so a timer that passes lerpBackTime
            // leaves no gap.
            transform.position = toLerpPosition;
            enemy.ChangeState(nextState);
        }
        else
        {
            // Halfway through a 1 s lerp, the ratio is 0.5 and the enemy sits midway between its
            // start and the target.
            transform.position = Vector3.Lerp(fromLerpPosition, toLerpPosition, lerpBackTimer / lerpBackTime);
        }
    }
}
