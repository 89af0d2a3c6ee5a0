/*
 * Gatekeeper's summon phase: on entry it rolls how many summons to perform and starts the Summon
 * animation, and OnGatekeeperSummon spawns a wave of summonID enemies with a battlecry and camera
 * shake. OnGatekeeperSummonAnimEnd counts each finished summon and replays the animation until the
 * rolled count is reached, then hands control to the idle state.
 */
using UnityEngine;

public class GatekeeperSummonState : EnemyState
{
    [SerializeField] private int minSummons = 1;
    [SerializeField] private int maxSummons = 3;
    [SerializeField] private EnemyIdleState nextState;
    [SerializeField] private GatekeeperChargeState chargeState;
    [SerializeField] private EnemyPool.ID summonID = EnemyPool.ID.Gargoyle;
    [SerializeField] private WavePool summonPattern;
    [SerializeField] private CameraShakeParameters cameraShake;

    private int summons;
    private int summonCount;

    public override void OnStateEnter()
    {
        base.OnStateEnter();

        anim.SetTrigger("Summon");
        summonCount = 0;
        // Integer Random.Range excludes its maximum, hence the +1; the defaults 1 and 3 give 1, 2
        // or 3 summons.
        summons = Random.Range(minSummons, maxSummons + 1);
    }

    public void OnGatekeeperSummon()
    {
        EnemyPool.Instantiate(summonPattern.GetWave(), summonID);
        EnemyPool.PlayBattlecry(summonID);
        CameraShaker.Shake(cameraShake);
    }

    public void OnGatekeeperSummonAnimEnd()
    {
        summonCount++;
        if (summonCount >= summons)
        {
            // Set before switching, because the idle state enters its nextState once its timer
            // runs out, so the Gatekeeper charges after idling.
            nextState.nextState = chargeState;
            enemy.ChangeState(nextState);
        }
        else
        {
            anim.SetTrigger("Summon");
        }
    }
}
