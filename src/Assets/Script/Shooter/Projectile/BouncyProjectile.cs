/*
 * Makes projectiles bounce off the world borders. After base movement each physics step, at most
 * one border is checked, in the order left, right, bottom, top. Each bounce raises the chance that
 * the next one fails.
 */
using UnityEngine;

public class BouncyProjectile : Projectile
{
    [SerializeField] protected float cumulativeDestructionChance = 0.25f;
    protected float destructionChance = 0f;

    protected override void OnEnable()
    {
        base.OnEnable();
        // Cleared on each enable, so a projectile that is enabled again starts with no destruction
        // chance.
        destructionChance = 0f;
    }

    protected override void FixedUpdate() {
        base.FixedUpdate(); 

        BorderCollisionCheck();
    }

    protected void BorderCollisionCheck() {
        if (box.bounds.min.x < WorldBorder.leftBorder) {
            OnBorderCollision(Vector3.left);
        } else if (box.bounds.max.x > WorldBorder.rightBorder) {
            OnBorderCollision(Vector3.right);
        } else if (box.bounds.min.y < WorldBorder.botBorder) {
            OnBorderCollision(Vector3.down);
        } else if (box.bounds.max.y > WorldBorder.topBorder) {
            OnBorderCollision(Vector3.up);
        }
    }

    protected virtual void OnBorderCollision(Vector3 border) {
        // The bounce happens only if a roll in 0 to 1 beats the chance: 0, then 0.25, 0.5 and 0.75
        // give four bounces at most, since 1 is never exceeded. On a failed roll nothing happens
        // here.
        if(Random.Range(0f, 1f) > destructionChance) {
            // A top or bottom border flips y; a left or right border flips x.
            if (border.x == 0f) {
                SetDirection(Vector3.Scale(direction, new Vector3(1, -1, 1)));
            } else {
                SetDirection(Vector3.Scale(direction, new Vector3(-1, 1, 1)));
            }

            // Moves the body one fixed step along the reflected heading at shot speed.
            rigid.MovePosition(rigid.position + direction * Time.fixedDeltaTime * shotSpeed);

            destructionChance += cumulativeDestructionChance;
        }
    }
}
