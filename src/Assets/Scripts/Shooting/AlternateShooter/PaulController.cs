/*
 * Loads like its base controller, then sets the alternate shooter's crit chance to 100, replacing
 * whatever base Load left there.
 */
using UnityEngine;

public class PaulController : AlternateShooterController
{
    public override void Load(float playerDamage, int level)
    {
        base.Load(playerDamage, level);
        alternateShooter.GetStats().critChance = 100f;
    }
}
