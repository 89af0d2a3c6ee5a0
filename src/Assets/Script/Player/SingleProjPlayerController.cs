/*
 * Lets the player fire a single time. The fired flag is never cleared here, so later clicks are
 * ignored, and for the Hadez animation type the coroutine ends right after that shot.
 */
using System.Collections;
using UnityEngine;

public class SingleProjPlayerController : PlayerController
{
    private bool fired = false;

    protected override IEnumerator RunController(float cooldown)
    {
        while (true)
        {
            if (GameStateHandler.IsState(GameStateHandler.State.Game) && //Game state is in progress
                Input.GetMouseButton(0) && //mouse clicked
                Cursor.position.x > minX &&
                !fired &&
                playerAnim.SetAttackTrigger(Cursor.position, cooldown)) //mouse position is valid
            {
                GameplayStatistics.shotsFired += shooter.Fire(Cursor.position);
                fired = true;

                if (audioSource) {
                    audioSource.Play();
                }

                if (animType == PlayerAnim.AnimType.Hadez)
                {
                    break;
                }
            }
            // No cooldown wait follows a shot; the loop just advances a frame.
            yield return null;            
        }
    }
}
