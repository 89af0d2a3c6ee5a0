/*
 * Each component loads one hero stat at load time and copies it into the matching splash response
 * of every projectile spawned. This way each projectile carries the current values. Load must run
 * before firing so the components hold their values. GenerateProjectile expects the spawned object
 * to have a SplashProjectile, with the response each component looks for among its children.
 */
using UnityEngine;

public abstract class SplashShooterComponent : MonoBehaviour
{
    public abstract void GenerateProjectile(SplashProjectile projectile);
    public abstract void Load(float playerDamage, HeroContent hero, int level);
}

public class SplashShooter : Shooter
{
    [SerializeField]
    private SplashShooterComponent[] splashShooter = new SplashShooterComponent[1];

    protected override GameObject GenerateProjectile(Vector3 direction, float angle)
    {
        // The base spawn sets stats and direction before the components configure the splash.
        var p = base.GenerateProjectile(direction, angle);

        for (int i = 0; i < splashShooter.Length; ++i)
        {
            splashShooter[i].GenerateProjectile(p.GetComponent<SplashProjectile>());
        }

        return p;
    }

    public override void Load(float playerDamage, HeroContent hero, int level)
    {
        base.Load(playerDamage, hero, level);

        for (int i = 0; i < splashShooter.Length; ++i)
        {
            splashShooter[i].Load(playerDamage, hero, level);
        }
    }
}

public class SplashBurnShooterComponent : SplashShooterComponent
{
    [SerializeField]
    private DoTEffect burn;
    [SerializeField]
    private float probability = 1;

    public override void GenerateProjectile(SplashProjectile projectile)
    {
        // Looks up the response among the projectile's children, so the prefab needs a
        // ProjectileSplashBurn there.
        projectile.GetComponentInChildren<ProjectileSplashBurn>().Set(burn, probability);
    }

    public override void Load(float playerDamage, HeroContent hero, int level)
    {
        // Burn damage and duration come from the hero's stats for this level, while the inspector
        // tick rate is kept.
        burn.InitDoT(hero.GetStat("burn_damage", level), hero.GetStat("burn_duration", level), burn.tickRate);
        // The stat is a percentage; e.g. 30 gives 0.3.
        probability = hero.GetStat("burn_chance", level) * 0.01f;
    }
}

public class SplashDamageShooterComponent : SplashShooterComponent
{
    [SerializeField]
    private float damage = 1;

    public override void GenerateProjectile(SplashProjectile projectile)
    {
        projectile.GetComponentInChildren<ProjectileSplashDamage>().SetDamage(damage);
    }

    public override void Load(float playerDamage, HeroContent hero, int level)
    {
        // e.g. playerDamage 50 and splash_damage 40 give 20.
        damage = playerDamage * (hero.GetStat("splash_damage", level) * 0.01f);
    }
}

public class SplashFreezeShooterComponent : SplashShooterComponent
{
    [SerializeField]
    private SlowEffect freeze;

    public override void GenerateProjectile(SplashProjectile projectile)
    {
        projectile.GetComponentInChildren<ProjectileSplashFreeze>().SetFreeze(freeze);
    }

    public override void Load(float playerDamage, HeroContent hero, int level)
    {
        freeze.duration = hero.GetStat("freeze_duration", level);
    }
}

public class SplashKnockbackShooterComponent : SplashShooterComponent
{
    [SerializeField]
    private float knockback = 1;

    public override void GenerateProjectile(SplashProjectile projectile)
    {
        projectile.GetComponentInChildren<ProjectileSplashKnockback>().SetKnockback(knockback);
    }

    public override void Load(float playerDamage, HeroContent hero, int level)
    {
        // Used as the raw push strength, with no percentage conversion.
        knockback = hero.GetStat("knockback_splash", level);
    }
}

public class SplashSlowShooterComponent : SplashShooterComponent
{
    [SerializeField]
    private SlowEffect slow;

    public override void GenerateProjectile(SplashProjectile projectile)
    {
        projectile.GetComponentInChildren<ProjectileSplashSlow>().SetSlow(slow);
    }

    public override void Load(float playerDamage, HeroContent hero, int level)
    {
        // The stat is a percentage turned into a fraction; e.g. 25 gives 0.25.
        slow.percent = hero.GetStat("slow_percent", level) * 0.01f;
    }
}
