// The prefabs a day needs, built plainly with blank art: the same components, colliders and animator clips
// (whose events call the game's methods) that the game's prefabs carry; their values are the shipped content.
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public static class Prefabs
{
    static T Child<T>(GameObject parent, string name) where T : Component
    {
        var go = new GameObject { name = name };
        go.transform.SetParent(parent.transform, false);
        return go.AddComponent<T>();
    }

    static Animator Animator(GameObject go, params (string state, AnimationClip clip)[] clips)
    {
        var anim = go.AddComponent<Animator>();
        foreach (var (state, clip) in clips) anim.clips[state] = clip;
        return anim;
    }

    static AnimationClip Clip(float length, params string[] events)
    {
        var list = new (float, string)[events.Length];
        for (int i = 0; i < events.Length; i++) list[i] = (length, events[i]);
        return new AnimationClip(length, false, list);
    }

    public static GameObject Text()
    {
        var p = StandIn.Prefab("Text", typeof(TextMeshProUGUI));
        return p;
    }

    public static GameObject Particle()
    {
        var p = StandIn.Prefab("Particle", typeof(FosterChild), typeof(PooledObjectTimedDestroy));
        Animator(p);
        return p;
    }

    public static GameObject HealthBar()
    {
        var p = StandIn.Prefab("HealthBar", typeof(EnemyHealthBar));
        StandIn.Set(p.GetComponent<EnemyHealthBar>(), "rect", p.transform);
        StandIn.Set(p.GetComponent<EnemyHealthBar>(), "barFill", Child<Image>(p, "Fill"));
        return p;
    }

    public static GameObject ProgressBarNode()
    {
        var p = StandIn.Prefab("ProgressBarNode", typeof(StageProgressBarNode));
        StandIn.Set(p.GetComponent<StageProgressBarNode>(), "fill", Child<Image>(p, "Fill"));
        return p;
    }

    public static GameObject Coin(Resource resource)
    {
        var p = StandIn.Prefab(resource.ToString(), typeof(Coin));
        p.tag = "Coin";
        StandIn.Set(p.GetComponent<Coin>(), "resource", resource);
        return p;
    }

    // A mob: walks to the base, attacks it on the attack clip's event, drops gold when the death clip ends.
    public static GameObject Enemy(EnemyPool.ID id)
    {
        var p = StandIn.Prefab(id.ToString(), typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(EnemyContent),
            typeof(EnemyBase), typeof(EnemyMoveToAttackState), typeof(EnemyAttackState), typeof(EnemyDeathState));
        p.tag = "Enemy";
        p.layer = 10;   // the enemies' layer
        Animator(p, ("Attack", Clip(0.3f, "OnEnemyAttack")), ("Death", Clip(0.5f, "OnEnemyDeathAnimEnd")));
        Content.Fill(p.GetComponent<EnemyContent>(), "Enemies/" + id);
        Content.Fill(p.GetComponent<EnemyBase>(), "Enemies/" + id);
        Content.Fill(p.GetComponent<EnemyMoveToAttackState>(), "Enemies/" + id);
        Content.Fill(p.GetComponent<EnemyAttackState>(), "Enemies/" + id);
        Content.Fill(p.GetComponent<EnemyDeathState>(), "Enemies/" + id);
        StandIn.Set(p.GetComponent<EnemyBase>(), "defaultState", p.GetComponent<EnemyMoveToAttackState>());
        StandIn.Set(p.GetComponent<EnemyBase>(), "deathState", p.GetComponent<EnemyDeathState>());
        StandIn.Set(p.GetComponent<EnemyMoveToAttackState>(), "attackState", p.GetComponent<EnemyAttackState>());
        return p;
    }

    public static GameObject Boss() => Enemy(EnemyPool.ID.Caveman);

    static T Wave<T>(GameObject stage, string name, int columns, int rows) where T : StageWave
    {
        var wave = Child<T>(stage, name);
        StandIn.Set(wave, "numColumns", columns);
        StandIn.Set(wave, "numRows", rows);
        return wave;
    }

    // A day: waves of mobs from the shipped stage values.
    public static GameObject Stage()
    {
        var p = StandIn.Prefab("Stage", typeof(StageGenerator));
        var stage = Content.Fill(p.GetComponent<StageGenerator>(), "StageGenerator");
        var pools = new WavePool[2];
        for (int i = 0; i < 2; i++)
        {
            pools[i] = Child<WavePool>(p, "Wave" + (i + 1));
            StandIn.Set(pools[i], "waves", new System.Collections.Generic.List<StageWave> { Wave<SimpleGridStageWave>(p, "Grid" + (i + 1), 1, i + 1) });
        }
        StandIn.Set(StandIn.Get(stage, "waveGen"), "wavePool", pools);
        var enemies = (EnemyGenerator.Enemy[])StandIn.Get(StandIn.Get(stage, "enemyGen"), "enemy");
        for (int i = 0; i < enemies.Length; i++) enemies[i].prefab = Enemy(EnemyPool.ID.Dino);
        return p;
    }

    public static GameObject BossStage()
    {
        var p = StandIn.Prefab("BossStage", typeof(BossStage));
        StandIn.Set(p.GetComponent<BossStage>(), "wave", Wave<SimpleGridStageWave>(p, "Boss", 1, 1));
        StandIn.Set(p.GetComponent<BossStage>(), "enemy", Boss());
        return p;
    }

    public static GameObject Projectile<T>() where T : Projectile
    {
        var p = StandIn.Prefab("Projectile", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(T));
        p.GetComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
        StandIn.Set(p.GetComponent<T>(), "rigid", p.GetComponent<Rigidbody2D>());
        StandIn.Set(p.GetComponent<T>(), "box", p.GetComponent<BoxCollider2D>());
        return p;
    }

    // The wizard's weapon: fires its projectile at the pointer.
    public static GameObject WeaponShooter(GameObject projectile)
    {
        var p = StandIn.Prefab("Shooter", typeof(Shooter), typeof(PlayerController), typeof(PlayerAnimWeapon));
        StandIn.Set(p.GetComponent<Shooter>(), "projectilePrefab", projectile);
        StandIn.Set(p.GetComponent<PlayerController>(), "shooter", p.GetComponent<Shooter>());
        return p;
    }

    // A hero: fires its shooter on the action clip's event.
    public static GameObject Hero(System.Type controller, System.Type shooter, GameObject projectile, HeroContent content)
    {
        var p = StandIn.Prefab(content.heroName, shooter, controller);
        Animator(p, ("Action", Clip(0.2f, "Shoot")), ("Frenzy", Clip(0.1f, "FrenzyShoot")));
        StandIn.Set(p.GetComponent<Shooter>(), "projectilePrefab", projectile);
        StandIn.Set(p.GetComponent<AIController>(), "heroContent", content);
        return p;
    }

    public static GameObject SpellHUD()
    {
        var p = StandIn.Prefab("SpellHUD", typeof(SpellHUD));
        foreach (var image in new[] { "cooldownVisual", "spellIcon" }) StandIn.Set(p.GetComponent<SpellHUD>(), image, Child<Image>(p, image));
        foreach (var text in new[] { "cooldownText", "manaCostText" }) StandIn.Set(p.GetComponent<SpellHUD>(), text, Child<TextMeshProUGUI>(p, text));
        StandIn.Set(p.GetComponent<SpellHUD>(), "oomOverlay", new GameObject { name = "oom" });
        return p;
    }

    // A spell: its animation holds the trigger that hits what it overlaps, and ends itself.
    public static GameObject Spell<T>() where T : SpellTrigger
    {
        var anim = StandIn.Prefab("SpellAnim", typeof(CircleCollider2D), typeof(T), typeof(PooledObjectTimedDestroy));
        var p = StandIn.Prefab("Spell", typeof(Spell));
        StandIn.Set(p.GetComponent<Spell>(), "spellAnimPrefab", anim);
        return p;
    }
}
