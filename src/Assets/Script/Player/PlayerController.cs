/*
 * Runs the player's manual firing loop. Load loads the shooter and starts a coroutine that, each
 * frame, fires at the cursor when the game is running, the mouse is held, the cursor is right of
 * minX and the player animation accepts the attack. SetPlayerAnim must have been called before the
 * loop reaches that last check.
 */
using System.Collections;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    [SerializeField] protected float minX = -7.5f;

    [SerializeField] protected Shooter shooter;
    protected PlayerAnim playerAnim;
    [SerializeField] protected PlayerAnim.AnimType animType;
    [SerializeField] protected AudioSourceComponent audioSource;

    public void SetPlayerAnim(PlayerAnim playerAnim) {
        this.playerAnim = playerAnim;
        playerAnim.SetType(animType);
    }

    public virtual void Load() {
        if (shooter) {
            shooter.Load();
            // The cooldown is read once here, so later stat changes do not reach the running loop.
            StartCoroutine(RunController(shooter.GetFiringCooldown()));
        }
    }

    protected virtual IEnumerator RunController(float cooldown)
    {
        while (true)
        {
            // The conditions short-circuit, so SetAttackTrigger runs only after the other three
            // pass.
            if (GameStateHandler.IsState(GameStateHandler.State.Game) && //Game state is in progress
                Input.GetMouseButton(0) && //mouse clicked
                Cursor.position.x > minX &&
                playerAnim.SetAttackTrigger(Cursor.position, cooldown)) //mouse position is valid
            {
                // Adds whatever count the shooter's Fire returns.
                GameplayStatistics.shotsFired += shooter.Fire(Cursor.position);

                if (audioSource) {
                    audioSource.Play();
                }

                // After a shot the loop waits a full cooldown; otherwise it checks again next
                // frame.
                yield return new WaitForSeconds(cooldown);
            }
            else
            {
                yield return null;
            }
        }
    }
}
