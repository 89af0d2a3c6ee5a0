/*
 * Moves Lucifer to a new spot and plays the Teleport animation. When OnTeleportAnimEnd runs, it
 * enters whichever nextState the caller set beforehand.
 */
using UnityEngine;

public class LuciferTeleportState : EnemyState
{
    [SerializeField] private float minTeleportBackPositionY = -3.5f;
    [SerializeField] private float maxTeleportBackPositionY = 3.5f;
    [SerializeField] private float teleportBackPositionX = Stage.spawnOrigin.x;
    private float midTeleportBackPositionY => 0.5f * (minTeleportBackPositionY + maxTeleportBackPositionY);
    public EnemyState nextState;

    public void Teleport(Vector3 position)
    {
        transform.position = position;
    }

    public void Teleport()
    {
        Teleport(teleportBackPositionX);
    }

    public void Teleport(float x)
    {
        // Always jumps to the other vertical half: from y = 2 with the default range -3.5 to 3.5
        // (midpoint 0), the new y is drawn from -3.5 to 0.
        if (transform.position.y > midTeleportBackPositionY)
            transform.position = new Vector3(x, Random.Range(minTeleportBackPositionY, midTeleportBackPositionY));
        else
            transform.position = new Vector3(x, Random.Range(midTeleportBackPositionY, maxTeleportBackPositionY));
    }

    public override void OnStateEnter()
    {
        base.OnStateEnter();

        anim.SetTrigger("Teleport");
    }

    public void OnTeleportAnimEnd()
    {
        enemy.ChangeState(nextState);
    }
}
