/*
 * Channelling phase before the breath. It matches the effect's ease-in time to channelTime, shows
 * the effect, triggers Channel, and moves to the breath state after channelTime.
 */
using UnityEngine;

public class DragonChannelingState : EnemyState
{
    [SerializeField] DragonBreathState nextState;
    [SerializeField] float channelTime = 3;
    private float channelTimer;
    [SerializeField] EaseInScale channelAnim;
    public override void OnStateEnter()
    {
        base.OnStateEnter();
        channelAnim.easeInTime = channelTime;
        channelAnim.gameObject.SetActive(true);
        anim.SetTrigger("Channel");
        channelTimer = 0;
    }

    public override void UpdateState()
    {
        // The timer is not scaled by the enemy's movementMultiplier, so slows do not lengthen the
        // channel.
        channelTimer += Time.deltaTime;
        if (channelTimer > channelTime)
        {
            enemy.ChangeState(nextState);
        }
    }

    public override void OnStateExit()
    {
        channelAnim.gameObject.SetActive(false);
        base.OnStateExit();
    }
}
