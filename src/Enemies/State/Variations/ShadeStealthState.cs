/*
 * Shade's stealth phase. It keeps moving toward the base while the Stealth animation plays, the
 * health bar is hidden and the object sits on layer 13. After stealthTime, scaled by the movement
 * multiplier, it returns to the movement state.
 */
using UnityEngine;

public class ShadeStealthState : EnemyMoveToAttackState
{
    [SerializeField] private float stealthTime = 2.50f;
    [SerializeField] private ShadeMovementState moveState;
    private float stealthTimer;
    private bool healthBarShown;

    public override void OnStateEnter()
    {
        base.OnStateEnter();

        this.stealthTimer = 0.0f;
        anim.SetBool("Stealth", true);
        if (enemy.GetHealthBar())
        {
            // Remembers whether the bar was visible, so leaving stealth restores that state
            // instead of always showing the bar.
            healthBarShown = enemy.GetHealthBar().gameObject.activeInHierarchy;
            enemy.GetHealthBar().gameObject.SetActive(false);
        }
        else
        {
            healthBarShown = false;
        }
        this.gameObject.layer = 13;
    }

    public override void UpdateState()
    {
        stealthTimer += Time.deltaTime * enemy.movementMultiplier;
        if (stealthTimer > stealthTime)
        {
            enemy.ChangeState(moveState);
        }
        else
        {
            // Hides the bar again each frame in case something reactivates it during stealth.
            if (enemy.GetHealthBar() && enemy.GetHealthBar().gameObject.activeInHierarchy)
                enemy.GetHealthBar().gameObject.SetActive(false);
            base.UpdateState();
        }
    }

    public override void OnStateExit()
    {
        base.OnStateExit();

        anim.SetBool("Stealth", false);
        if (enemy.GetHealthBar())
            enemy.GetHealthBar().gameObject.SetActive(healthBarShown);
        // Exit always restores layer 10, whatever layer the object had before entering.
        this.gameObject.layer = 10;
    }
}
