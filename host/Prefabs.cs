// The prefabs a day needs, built plainly with blank art: the same components, colliders and animator clips
// (whose events call the game's methods) that the game's prefabs carry; their values are the shipped content.
using System.Collections.Generic;
using System.Linq;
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

    public static GameObject Text() => StandIn.Prefab("Text", typeof(TextMeshProUGUI));

    public static GameObject Particle(bool follows)
    {
        var p = StandIn.Prefab("Particle", typeof(PooledObjectTimedDestroy));
        if (follows) p.AddComponent<FosterChild>();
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
        var p = StandIn.Prefab(resource.ToString(), typeof(CircleCollider2D), typeof(Coin));
        p.tag = "Coin";
        StandIn.Set(p.GetComponent<Coin>(), "resource", resource);
        return p;
    }

    // An enemy: its body and states are components of one object; each state's reference to a state of its
    // own type points at the one beside it, a reference declared as a general state at the state given.
    // The attack clip's event hits the base, the death clip's end despawns it; values are in Enemies/<id>.json.
    public static GameObject Enemy(EnemyPool.ID id, System.Type body, System.Type[] states, params (System.Type owner, string field, System.Type state)[] links)
    {
        var types = new List<System.Type> { typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(EnemyContent), body };
        types.AddRange(states);
        var p = StandIn.Prefab(id.ToString(), types.ToArray());
        p.tag = "Enemy";
        p.layer = 10;   // the enemies' layer
        Animator(p, ("Attack", Clip(0.3f, "OnEnemyAttack")), ("Death", Clip(0.5f, "OnEnemyDeathAnimEnd")),
            ("Move", new AnimationClip(0.5f, true, (0.5f, "OnEnemyMovement"))),
            ("Summon", Clip(0.5f, "OnGatekeeperSummon", "OnGatekeeperSummonAnimEnd")));
        var behaviours = p.transform.GetComponents<MonoBehaviour>();
        foreach (var c in behaviours)
        {
            Content.Fill(c, "Enemies/" + id);
            foreach (var f in JsonUtility.SerializedFieldsOf(c.GetType()).Where(f => typeof(EnemyState).IsAssignableFrom(f.FieldType)))
            {
                var link = links.FirstOrDefault(l => l.owner.IsInstanceOfType(c) && l.field == f.Name);
                var target = behaviours.FirstOrDefault(b => b.GetType() == (link.state ?? f.FieldType));
                if (target != null) f.SetValue(c, target);
            }
        }
        StandIn.Set(p.GetComponent<EnemyBase>(), "defaultState", p.transform.GetComponents<EnemyState>().First(s => s.GetType() == states[0]));
        StandIn.Set(p.GetComponent<EnemyBase>(), "deathState", p.GetComponent<EnemyDeathState>());
        return p;
    }

    static GameObject Enemy(EnemyPool.ID id, System.Type body, params System.Type[] states) =>
        Enemy(id, body, states, new (System.Type, string, System.Type)[0]);

    // The first days' mob: walks to the base and hits it.
    public static GameObject Dino() =>
        Enemy(EnemyPool.ID.Dino, typeof(EnemyBase), typeof(EnemyMoveToAttackState), typeof(EnemyAttackState), typeof(EnemyDeathState));

    // Every enemy of the game's pool, as its scene holds them.
    public static Dictionary<EnemyPool.ID, GameObject> Enemies()
    {
        var e = new Dictionary<EnemyPool.ID, GameObject>();
        var attack = typeof(EnemyAttackState);
        var death = typeof(EnemyDeathState);
        var bossDeath = typeof(BossDeathState);
        e[EnemyPool.ID.Dino] = Dino();
        e[EnemyPool.ID.Rex] = Enemy(EnemyPool.ID.Rex, typeof(EnemyBase), typeof(EnemyJumpToAttackState), attack, death);
        e[EnemyPool.ID.Caps] = Enemy(EnemyPool.ID.Caps, typeof(EnemyBase), typeof(EnemySlideToAttackState), attack, death);
        e[EnemyPool.ID.Caps].AddComponent<Rigidbody2D>();
        StandIn.Set(e[EnemyPool.ID.Caps].GetComponent<EnemySlideToAttackState>(), "rigid", e[EnemyPool.ID.Caps].GetComponent<Rigidbody2D>());
        e[EnemyPool.ID.Blob] = Enemy(EnemyPool.ID.Blob, typeof(EnemyBase), new[] { typeof(EnemyMoveToAttackState), typeof(EnemyAttackMoveState), typeof(EnemyDeathSpawnState) },
            (typeof(EnemyMoveToAttackState), "attackState", typeof(EnemyAttackMoveState)), (typeof(EnemyAttackMoveState), "moveState", typeof(EnemyMoveToAttackState)));
        e[EnemyPool.ID.Shade] = Enemy(EnemyPool.ID.Shade, typeof(EnemyBase), new[] { typeof(ShadeMovementState), typeof(ShadeStealthState), attack, death });
        e[EnemyPool.ID.Gargoyle] = Enemy(EnemyPool.ID.Gargoyle, typeof(EnemyBase), new[] { typeof(EnemyRangedMovementState), typeof(EnemyProjectileAttackMoveState), death },
            (typeof(EnemyRangedMovementState), "nextState", typeof(EnemyProjectileAttackMoveState)), (typeof(EnemyAttackMoveState), "moveState", typeof(EnemyRangedMovementState)));
        StandIn.Set(e[EnemyPool.ID.Gargoyle].GetComponent<EnemyProjectileAttackMoveState>(), "shooter", e[EnemyPool.ID.Gargoyle].transform);
        var projectile = StandIn.Prefab("Gargoyle_Projectile", typeof(BoxCollider2D), typeof(EnemyContent), typeof(EnemyProjectile));
        projectile.GetComponent<EnemyContent>().id = EnemyPool.ID.Gargoyle_Projectile;
        StandIn.Set(projectile.GetComponent<EnemyProjectile>(), "box", projectile.GetComponent<BoxCollider2D>());
        e[EnemyPool.ID.Gargoyle_Projectile] = projectile;

        e[EnemyPool.ID.Caveman] = Enemy(EnemyPool.ID.Caveman, typeof(CavemanBoss), new[] { typeof(BossMovementState), typeof(BossHitBackState), bossDeath },
            (typeof(BossMovementState), "nextState", typeof(BossHitBackState)), (typeof(EnemyLerpBackState), "nextState", typeof(BossMovementState)));
        e[EnemyPool.ID.Dragon] = Enemy(EnemyPool.ID.Dragon, typeof(DragonBoss),
            new[] { typeof(DragonMovementState), typeof(DragonLerpBackState), typeof(DragonChannelingState), typeof(DragonBreathState), typeof(BossHitState), bossDeath },
            (typeof(DragonMovementState), "nextState", typeof(DragonLerpBackState)), (typeof(EnemyLerpBackState), "nextState", typeof(DragonMovementState)),
            (typeof(BossHitState), "nextState", typeof(DragonLerpBackState)));
        e[EnemyPool.ID.Ancient] = Enemy(EnemyPool.ID.Ancient, typeof(TheAncientBoss), new[] { typeof(AncientMoveState), typeof(AncientAttackState), bossDeath },
            (typeof(AncientMoveState), "nextState", typeof(AncientAttackState)), (typeof(AncientAttackState), "moveState", typeof(AncientMoveState)));
        StandIn.Set(e[EnemyPool.ID.Ancient].GetComponent<AncientMoveState>(), "summonWave", Wave<SimpleGridStageWave>(e[EnemyPool.ID.Ancient], "Summon", 1, 1));
        e[EnemyPool.ID.Gatekeeper] = Enemy(EnemyPool.ID.Gatekeeper, typeof(GatekeeperBoss),
            new[] { typeof(GatekeeperMovementState), typeof(EnemyIdleState), typeof(GatekeeperChargeState), typeof(GatekeeperChargedMovementState), typeof(GatekeeperAttackState), typeof(GatekeeperSummonState), bossDeath },
            (typeof(EnemyIdleState), "nextState", typeof(GatekeeperMovementState)), (typeof(GatekeeperAttackState), "nextState", typeof(EnemyIdleState)));
        var summon = Child<WavePool>(e[EnemyPool.ID.Gatekeeper], "SummonPattern");
        StandIn.Set(summon, "waves", new List<StageWave> { Wave<SimpleGridStageWave>(e[EnemyPool.ID.Gatekeeper], "Summon", 1, 2) });
        StandIn.Set(e[EnemyPool.ID.Gatekeeper].GetComponent<GatekeeperSummonState>(), "summonPattern", summon);
        e[EnemyPool.ID.Lucifer] = Enemy(EnemyPool.ID.Lucifer, typeof(Lucifer), new[] { typeof(BossMovementState), typeof(BossKnockbackState), bossDeath },
            (typeof(BossMovementState), "nextState", typeof(BossKnockbackState)), (typeof(EnemyLerpBackState), "nextState", typeof(BossMovementState)));
        StandIn.Set(e[EnemyPool.ID.Lucifer].GetComponent<Lucifer>(), "orbitals", Child<ShrinkAndDestroy>(e[EnemyPool.ID.Lucifer], "Orbitals").gameObject);
        foreach (var enemy in e.Values)
            foreach (var c in enemy.transform.GetComponents<MonoBehaviour>()) new Wire().Fill(c);
        return e;
    }

    static T Wave<T>(GameObject stage, string name, int columns, int rows) where T : StageWave
    {
        var wave = Child<T>(stage, name);
        StandIn.Set(wave, "numColumns", columns);
        StandIn.Set(wave, "numRows", rows);
        return wave;
    }

    // A day: waves of mobs from the shipped stage values.
    public static GameObject Stage(GameObject enemy)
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
        for (int i = 0; i < enemies.Length; i++) enemies[i].prefab = enemy;
        return p;
    }

    public static GameObject BossStage(GameObject boss)
    {
        var p = StandIn.Prefab("BossStage", typeof(BossStage));
        StandIn.Set(p.GetComponent<BossStage>(), "wave", Wave<SimpleGridStageWave>(p, "Boss", 1, 1));
        StandIn.Set(p.GetComponent<BossStage>(), "enemy", boss);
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
