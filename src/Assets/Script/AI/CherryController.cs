/*
 * Adds a frenzy mode. Every frenzyCount-th normal attack starts a timed frenzy, and while it lasts
 * firing follows the frenzy shooter's cooldown, skips the target lookup and plays the Frenzy
 * animation instead of Action. FrenzyShoot fires the frenzy shooter at random points inside a
 * rectangle. Enemies must still exist for the base UpdateAI to fire during frenzy.
 */
using UnityEngine;
using System.Collections;

public class CherryController : AIController
{

    [SerializeField] protected Shooter frenzyShooter;
    [SerializeField] private int frenzyCount = 5;
    private int frenzyCounter = 1;
    [SerializeField] private float frenzyDuration = 2f;
    [SerializeField] private Vector2 frenzyRandomPosMin;
    [SerializeField] private Vector2 frenzyRandomPosMax;
    private Vector3 randomPos = Vector3.zero;
    private bool frenzy = false;

    public override void Load(float playerDamage, int level)
    {
        base.Load(playerDamage, level);
        
        if (frenzyShooter) {
            frenzyShooter.Load(playerDamage, heroContent, level);
            // Replaces the fire rate that the hero stats loaded into the frenzy shooter.
            frenzyShooter.GetStats().firerate = 7f;
        }

        frenzyDuration = heroContent.GetStat("frenzy_duration", level);
    }

    /// <summary>
    /// The frenzy flag stays set for frenzyDuration seconds and then clears.
    /// </summary>
    IEnumerator StartFrenzy() {
        frenzy = true;
        yield return new WaitForSeconds(frenzyDuration);
        frenzy = false;
    }

    protected override bool CanFire() {
        if (frenzy) {
            return fireRateTimer > frenzyShooter.GetFiringCooldown();
        }
        return fireRateTimer > shooter.GetFiringCooldown();
    }

    protected override void OnBeginShoot() {
        if (frenzy) {
            anim.SetTrigger("Frenzy");
        } else {
            anim.SetTrigger("Action");

            if (frenzyCounter % frenzyCount == 0) {
                // Stopping any earlier coroutine leaves only one frenzy timer running.
                StopAllCoroutines();
                StartCoroutine(StartFrenzy());
            }

            // Attacks made during frenzy do not count; with frenzyCount 5 the 5th, 10th and 15th
            // normal attacks trigger it.
            frenzyCounter++;
        }

        fireRateTimer = 0f;
    }

    protected override void BeginShoot()
    {
        if (frenzy) {
            OnBeginShoot();
        } else {
            base.BeginShoot();
        }
    }

    protected void FrenzyShoot()
    {
        // Picks a point with x and y drawn between the min and max corners and z set to 0.
        randomPos.Set(Random.Range(frenzyRandomPosMin.x, frenzyRandomPosMax.x), Random.Range(frenzyRandomPosMin.y, frenzyRandomPosMax.y), 0f);
        frenzyShooter.Fire(randomPos);
    }
}
