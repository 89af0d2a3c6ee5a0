using UnityEngine;

// Basically a simplified movement state, that moves an enemy towards a target destination
public class EnemyMovementState : EnemyState
{
    [SerializeField] protected Vector2 movementSpeed;

    public override void UpdateState()
    {
        // Positive movementSpeed.x moves left, toward the base. Both axes scale with
        // movementMultiplier.
        transform.position += Vector3.left * movementSpeed.x * Time.deltaTime * enemy.movementMultiplier
                            + Vector3.up * movementSpeed.y * Time.deltaTime * enemy.movementMultiplier;

        OnMovement();
    }

    protected void OnMovement()
    {
        // Checked after every move, so subclasses that skip the movement can still call it for
        // collisions.
        if (box.bounds.min.x < Base.border)
            OnCollideBase();
        if (box.bounds.min.y < WorldBorder.botBorder || box.bounds.max.y > WorldBorder.topBorder)
            OnCollideBorder();
    }

    // Is called when the enemy collides with base
    public virtual void OnCollideBase()
    {
        OnStateExit();
    }

    // Is called when the enemy collides with the boundaries on the top or bottom of the screen
    public virtual void OnCollideBorder()
    {
        // Reversing y bounces the enemy off the top or bottom border.
        movementSpeed.y *= -1;
    }
}
