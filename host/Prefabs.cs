// The prefabs a day needs, built plainly with blank art: the same components, colliders and animator clips
// (whose events call the game's methods) that the game's prefabs carry; their values are the shipped content.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

/// <summary>
/// Builds with blank art each prefab a battle day needs (texts, particles, bars, coins, enemies,
/// stages, projectiles, weapon shooters, heroes, the spell HUD and spells), setting each
/// component's serialized fields through StandIn.Set so the game's components find the parts they
/// reach for. Enemy prefabs take their values from Enemies/&lt;id&gt;.json and have their state
/// fields linked to states on the same object. Stage prefabs are built from those enemies, so
/// Enemies must run before StagePools, which indexes its dictionary. Weapons, heroes and spells are
/// chosen by switching on the content's name, and an unmatched name falls back to a plain
/// projectile or area trigger. Every member is static, and the only state held is the two fixed ID
/// arrays.
/// </summary>
public static class Prefabs
{
    /// <summary>
    /// Every part below is built from this: an empty named object under parent, added with
    /// worldPositionStays false so it keeps local zero position and unit scale.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject { name = name };
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>
    /// Returns the added component, not its object; callers use .gameObject or .transform when they
    /// need those.
    /// </summary>
    static T Child<T>(GameObject parent, string name) where T : Component => Child(parent, name).AddComponent<T>();

    /// <summary>
    /// Adds a component whose type is known only at run time by calling the generic AddComponent
    /// through reflection; Hero uses it for extra shooters whose class arrives in a tuple. The cast
    /// requires type to be a Component.
    /// </summary>
    static Component Child(GameObject parent, string name, System.Type type) =>
        (Component)typeof(GameObject).GetMethod(nameof(GameObject.AddComponent)).MakeGenericMethod(type).Invoke(Child(parent, name), null);

    static Animator Animator(GameObject go, params (string state, AnimationClip clip)[] clips)
    {
        var anim = go.AddComponent<Animator>();
        // Clips are keyed by state name, so a repeated name keeps the last clip; with no clips
        // given, as in Particle, the object gets an Animator with none.
        foreach (var (state, clip) in clips) anim.clips[state] = clip;
        return anim;
    }

    /// <summary>
    /// Every event fires at the clip's end and in the order given, and the clip does not loop;
    /// Clip(0.5f, "OnGatekeeperSummon", "OnGatekeeperSummonAnimEnd") fires both at 0.5 seconds.
    /// </summary>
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
        // Battle passes true only for the freeze pool, so only freeze particles get a FosterChild.
        if (follows) p.AddComponent<FosterChild>();
        Animator(p);
        return p;
    }

    public static GameObject HealthBar()
    {
        var p = StandIn.Prefab("HealthBar", typeof(EnemyHealthBar));
        // The bar's rect is the prefab's own transform, and its fill is a child Image.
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
        // The object is named after the resource, so the gold and crate coins differ only in name
        // and their resource field.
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
        // Component order matters: renderer, box collider, audio, EnemyContent and the body come
        // first, then the states in the order given, and states[0] later becomes the default
        // state.
        var types = new List<System.Type> { typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(AudioSource), typeof(EnemyContent), body };
        types.AddRange(states);
        var p = StandIn.Prefab(id.ToString(), types.ToArray());
        p.tag = "Enemy";
        p.layer = 10;   // the enemies' layer
        // Every enemy gets all four clips, whether or not it attacks or summons. Move loops and
        // fires OnEnemyMovement at the end of each 0.5 s cycle; Lucifer later replaces Attack and
        // adds Teleport.
        Animator(p, ("Attack", Clip(0.3f, "OnEnemyAttack")), ("Death", Clip(0.5f, "OnEnemyDeathAnimEnd")),
            ("Move", new AnimationClip(0.5f, true, (0.5f, "OnEnemyMovement"))),
            ("Summon", Clip(0.5f, "OnGatekeeperSummon", "OnGatekeeperSummonAnimEnd")));
        // Collected once all components exist, so a link can point at any state on the object,
        // whatever its position in the list.
        var behaviours = p.transform.GetComponents<MonoBehaviour>();
        foreach (var c in behaviours)
        {
            // Each behaviour is overwritten from the same JSON, so one file holds the fields of
            // the body and of every state together.
            Content.Fill(c, "Enemies/" + id);
            // Only serialized fields whose type is EnemyState or derived from it are linked; other
            // fields keep their JSON values.
            foreach (var f in JsonUtility.SerializedFieldsOf(c.GetType()).Where(f => typeof(EnemyState).IsAssignableFrom(f.FieldType)))
            {
                // A link applies when its owner is the component's class or any base of it, and
                // its field name matches; the first such link wins. With none, FirstOrDefault
                // gives the default tuple, whose null state falls back below to the field's
                // declared type.
                var link = links.FirstOrDefault(l => l.owner.IsInstanceOfType(c) && l.field == f.Name);
                // The match is on exact type, so a field declared as a general state is set only
                // through a link; for Blob, EnemyMoveToAttackState.attackState becomes the
                // EnemyAttackMoveState beside it.
                var target = behaviours.FirstOrDefault(b => b.GetType() == (link.state ?? f.FieldType));
                // With no component of the wanted type the field is left as the JSON set it.
                if (target != null) f.SetValue(c, target);
            }
        }
        // The default state is the component of exactly states[0]'s type; it always exists because
        // states were added to the prefab above. deathState takes GetComponent's answer, which is
        // null when no EnemyDeathState or derived component is present.
        StandIn.Set(p.GetComponent<EnemyBase>(), "defaultState", p.transform.GetComponents<EnemyState>().First(s => s.GetType() == states[0]));
        StandIn.Set(p.GetComponent<EnemyBase>(), "deathState", p.GetComponent<EnemyDeathState>());
        return p;
    }

    /// <summary>
    /// With no links, each state field is filled only by the component of exactly its declared
    /// type.
    /// </summary>
    static GameObject Enemy(EnemyPool.ID id, System.Type body, params System.Type[] states) =>
        Enemy(id, body, states, new (System.Type, string, System.Type)[0]);

    // Every enemy of the game's pool, as its scene holds them.
    public static Dictionary<EnemyPool.ID, GameObject> Enemies()
    {
        var e = new Dictionary<EnemyPool.ID, GameObject>();
        var attack = typeof(EnemyAttackState);
        var death = typeof(EnemyDeathState);
        var bossDeath = typeof(BossDeathState);
        // Dino, Rex and Caps share attack and death states and differ only in the opening state,
        // which becomes their default.
        e[EnemyPool.ID.Dino] = Enemy(EnemyPool.ID.Dino, typeof(EnemyBase), typeof(EnemyMoveToAttackState), attack, death);
        e[EnemyPool.ID.Rex] = Enemy(EnemyPool.ID.Rex, typeof(EnemyBase), typeof(EnemyJumpToAttackState), attack, death);
        e[EnemyPool.ID.Caps] = Enemy(EnemyPool.ID.Caps, typeof(EnemyBase), typeof(EnemySlideToAttackState), attack, death);
        StandIn.Set(e[EnemyPool.ID.Caps].AddComponent<Rigidbody2D>(), "drag", 1.5f);   // damps each slide
        // Caps's slide state gets the body added after Enemy returned; this works because the Wire
        // pass below runs after every such late part.
        StandIn.Set(e[EnemyPool.ID.Caps].GetComponent<EnemySlideToAttackState>(), "rigid", e[EnemyPool.ID.Caps].GetComponent<Rigidbody2D>());
        // Blob's move and attack-move states point at each other through the two links; the
        // death-spawn state has no link.
        e[EnemyPool.ID.Blob] = Enemy(EnemyPool.ID.Blob, typeof(EnemyBase), new[] { typeof(EnemyMoveToAttackState), typeof(EnemyAttackMoveState), typeof(EnemyDeathSpawnState) },
            (typeof(EnemyMoveToAttackState), "attackState", typeof(EnemyAttackMoveState)), (typeof(EnemyAttackMoveState), "moveState", typeof(EnemyMoveToAttackState)));
        // Shade has no links, so each of its state fields is filled by exact declared type.
        e[EnemyPool.ID.Shade] = Enemy(EnemyPool.ID.Shade, typeof(EnemyBase), new[] { typeof(ShadeMovementState), typeof(ShadeStealthState), attack, death });
        e[EnemyPool.ID.Gargoyle] = Enemy(EnemyPool.ID.Gargoyle, typeof(EnemyBase), new[] { typeof(EnemyRangedMovementState), typeof(EnemyProjectileAttackMoveState), death },
            (typeof(EnemyRangedMovementState), "nextState", typeof(EnemyProjectileAttackMoveState)), (typeof(EnemyAttackMoveState), "moveState", typeof(EnemyRangedMovementState)));
        // The gargoyle's own transform is the projectile state's shooter.
        StandIn.Set(e[EnemyPool.ID.Gargoyle].GetComponent<EnemyProjectileAttackMoveState>(), "shooter", e[EnemyPool.ID.Gargoyle].transform);
        // The projectile is not built through Enemy: it has no animator, no states and no JSON
        // values, so its id is set here directly.
        var projectile = StandIn.Prefab("Gargoyle_Projectile", typeof(BoxCollider2D), typeof(EnemyContent), typeof(EnemyProjectile));
        projectile.GetComponent<EnemyContent>().id = EnemyPool.ID.Gargoyle_Projectile;
        StandIn.Set(projectile.GetComponent<EnemyProjectile>(), "box", projectile.GetComponent<BoxCollider2D>());
        e[EnemyPool.ID.Gargoyle_Projectile] = projectile;

        // The second link names EnemyLerpBackState as owner, so it applies only to a component
        // that is that class or derives from it.
        e[EnemyPool.ID.Caveman] = Enemy(EnemyPool.ID.Caveman, typeof(CavemanBoss), new[] { typeof(BossMovementState), typeof(BossHitBackState), bossDeath },
            (typeof(BossMovementState), "nextState", typeof(BossHitBackState)), (typeof(EnemyLerpBackState), "nextState", typeof(BossMovementState)));
        e[EnemyPool.ID.Dragon] = Enemy(EnemyPool.ID.Dragon, typeof(DragonBoss),
            new[] { typeof(DragonMovementState), typeof(DragonLerpBackState), typeof(DragonChannelingState), typeof(DragonBreathState), typeof(BossHitState), bossDeath },
            (typeof(DragonMovementState), "nextState", typeof(DragonLerpBackState)), (typeof(EnemyLerpBackState), "nextState", typeof(DragonMovementState)),
            (typeof(BossHitState), "nextState", typeof(DragonLerpBackState)));
        e[EnemyPool.ID.Ancient] = Enemy(EnemyPool.ID.Ancient, typeof(TheAncientBoss), new[] { typeof(AncientMoveState), typeof(AncientAttackState), bossDeath },
            (typeof(AncientMoveState), "nextState", typeof(AncientAttackState)), (typeof(AncientAttackState), "moveState", typeof(AncientMoveState)));
        // Ancient's summon wave is a 1 by 1 grid, a child of the Ancient prefab itself.
        StandIn.Set(e[EnemyPool.ID.Ancient].GetComponent<AncientMoveState>(), "summonWave", Wave<SimpleGridStageWave>(e[EnemyPool.ID.Ancient], "Summon", 1, 1));
        e[EnemyPool.ID.Gatekeeper] = Enemy(EnemyPool.ID.Gatekeeper, typeof(GatekeeperBoss),
            new[] { typeof(GatekeeperMovementState), typeof(EnemyIdleState), typeof(GatekeeperChargeState), typeof(GatekeeperChargedMovementState), typeof(GatekeeperAttackState), typeof(GatekeeperSummonState), bossDeath },
            (typeof(EnemyIdleState), "nextState", typeof(GatekeeperMovementState)), (typeof(GatekeeperAttackState), "nextState", typeof(EnemyIdleState)));
        // Gatekeeper's summon pattern is a wave pool holding one grid of one column and two rows.
        var summon = Child<WavePool>(e[EnemyPool.ID.Gatekeeper], "SummonPattern");
        StandIn.Set(summon, "waves", new List<StageWave> { Wave<SimpleGridStageWave>(e[EnemyPool.ID.Gatekeeper], "Summon", 1, 2) });
        StandIn.Set(e[EnemyPool.ID.Gatekeeper].GetComponent<GatekeeperSummonState>(), "summonPattern", summon);
        e[EnemyPool.ID.Lucifer] = Enemy(EnemyPool.ID.Lucifer, typeof(Lucifer), new[] { typeof(LuciferMovementState), typeof(LuciferAttackState), typeof(LuciferTeleportState), bossDeath },
            (typeof(LuciferMovementState), "nextState", typeof(LuciferAttackState)), (typeof(LuciferAttackState), "moveState", typeof(LuciferMovementState)));
        var lucifer = e[EnemyPool.ID.Lucifer].GetComponent<Animator>();
        // The replaced attack clip fires both Lucifer events at 0.3 seconds, in order.
        lucifer.clips["Attack"] = Clip(0.3f, "OnLuciferAttack", "OnLuciferAttackAnimEnd");
        lucifer.clips["Teleport"] = Clip(0.3f, "OnTeleportAnimEnd");
        // The orbitals object is a child carrying ShrinkAndDestroy, handed to Lucifer's body as a
        // GameObject.
        StandIn.Set(e[EnemyPool.ID.Lucifer].GetComponent<Lucifer>(), "orbitals", Child<ShrinkAndDestroy>(e[EnemyPool.ID.Lucifer], "Orbitals").gameObject);
        // Runs after every enemy and the gargoyle projectile have all their parts, each behaviour
        // with a Wire of its own.
        foreach (var enemy in e.Values)
            foreach (var c in enemy.transform.GetComponents<MonoBehaviour>()) new Wire().Fill(c);
        return e;
    }

    static T Wave<T>(GameObject stage, string name, int columns, int rows) where T : StageWave
    {
        // The wave is a named child of the given object; numColumns and numRows set its grid, so
        // (1, 2) is one column of two.
        var wave = Child<T>(stage, name);
        StandIn.Set(wave, "numColumns", columns);
        StandIn.Set(wave, "numRows", rows);
        return wave;
    }

    // The campaign's mobs, in the order of StageGenerator.json's enemies: each opens the day given there.
    static readonly EnemyPool.ID[] Mobs = { EnemyPool.ID.Dino, EnemyPool.ID.Rex, EnemyPool.ID.Caps, EnemyPool.ID.Blob, EnemyPool.ID.Gargoyle, EnemyPool.ID.Shade };

    // The boss of every fifth day in turn: StageManager asks the boss pool for day / 5.
    static readonly EnemyPool.ID[] Bosses = { EnemyPool.ID.Caveman, EnemyPool.ID.Dragon, EnemyPool.ID.Ancient, EnemyPool.ID.Gatekeeper, EnemyPool.ID.Lucifer };

    // A day: waves of the campaign's mobs from the shipped stage values; its wave pools hold one mob, and two side by side.
    static GameObject Stage(Dictionary<EnemyPool.ID, GameObject> mobs)
    {
        // The generator's values come from StageGenerator.json before the wave pools and mob
        // prefabs are attached.
        var p = StandIn.Prefab("Stage", typeof(StageGenerator));
        var stage = Content.Fill(p.GetComponent<StageGenerator>(), "StageGenerator");
        var pools = new WavePool[2];
        // Two pools: Wave1 holds a 1 by 1 grid, Wave2 a 2 by 1 grid, so i + 1 gives the columns
        // and rows stay at one.
        for (int i = 0; i < 2; i++)
        {
            pools[i] = Child<WavePool>(p, "Wave" + (i + 1));
            StandIn.Set(pools[i], "waves", new System.Collections.Generic.List<StageWave> { Wave<SimpleGridStageWave>(p, "Grid" + (i + 1), i + 1, 1) });
        }
        // Both pools go to the wave generator as one array, in that order.
        StandIn.Set(StandIn.Get(stage, "waveGen"), "wavePool", pools);
        var enemies = (EnemyGenerator.Enemy[])StandIn.Get(StandIn.Get(stage, "enemyGen"), "enemy");
        // Enemy entries are matched to Mobs by position, so the JSON may list at most Mobs' six
        // entries; the first gets Dino, the sixth Shade.
        for (int i = 0; i < enemies.Length; i++) enemies[i].prefab = mobs[Mobs[i]];
        return p;
    }

    static GameObject BossStage(GameObject boss)
    {
        // A boss stage is one 1 by 1 wave, named Boss, and the boss prefab it spawns.
        var p = StandIn.Prefab("BossStage", typeof(BossStage));
        StandIn.Set(p.GetComponent<BossStage>(), "wave", Wave<SimpleGridStageWave>(p, "Boss", 1, 1));
        StandIn.Set(p.GetComponent<BossStage>(), "enemy", boss);
        return p;
    }

    // The scene's two stage pools under an object: every day's mobs, and each fifth day's boss in turn.
    public static (StagePool stages, StagePool bosses) StagePools(GameObject parent, Dictionary<EnemyPool.ID, GameObject> enemies)
    {
        // The regular pool holds only a default stage, used for every non-boss day.
        var stages = Child<StagePool>(parent, "StagePool");
        StandIn.Set(stages, "defaultStage", Stage(enemies));
        var bosses = Child<StagePool>(parent, "BossStagePool");
        // Boss stages are numbered from one in Bosses order: Caveman 1, Dragon 2, Ancient 3,
        // Gatekeeper 4, Lucifer 5.
        StandIn.Set(bosses, "stagePool", Bosses.Select((id, i) => new StagePoolNode { stageNo = i + 1, stage = BossStage(enemies[id]) }).ToList());
        // loopStage is set to the boss count, five.
        StandIn.Set(bosses, "loopStage", Bosses.Length);
        return (stages, bosses);
    }

    // A projectile of a kind, with the parts its kind uses (an explosion, a splash around it, a spinning sprite).
    // The wizard's own count toward the accuracy; heroes' do not.
    public static GameObject Projectile<T>(bool tracked = false) where T : Projectile
    {
        var p = StandIn.Prefab(typeof(T).Name, typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(T));
        // Every projectile's box is 0.3 by 0.3, whatever its kind.
        p.GetComponent<BoxCollider2D>().size = new Vector2(0.3f, 0.3f);
        var projectile = p.GetComponent<T>();
        StandIn.Set(projectile, "rigid", p.GetComponent<Rigidbody2D>());
        StandIn.Set(projectile, "box", p.GetComponent<BoxCollider2D>());
        // tracked defaults to false, so hero projectiles built with Projectile<T>() do not set it,
        // while weapon projectiles pass true.
        StandIn.Set(projectile, "trackProjectileAcc", tracked);
        // Each explosion field gets its own new 3 by 3 trigger lasting 0.2 seconds; the normal and
        // crit explosions are separate prefabs.
        if (projectile is ExplosiveProjectile || projectile is GrenadeProjectile)
            foreach (var explosion in new[] { "explosionPrefab", "critExplosionPrefab" })
                StandIn.Set(projectile, explosion, Area<ProjectileDamageTrigger>("Explosion", new Vector2(3, 3), 0.2f));
        // Only grenades get a child sprite whose transform the projectile holds.
        if (projectile is GrenadeProjectile) StandIn.Set(projectile, "spriteTransform", Child<SpriteRenderer>(p, "Sprite").transform);
        if (projectile is SplashProjectile)
        {
            // The splash is a child scaled three times, so its circle collider covers three times
            // the unscaled circle's size around the projectile.
            var splash = Child<ProjectileSplash>(p, "Splash");
            splash.transform.localScale = new Vector3(3, 3, 1);
            StandIn.Set(splash, "projectile", projectile);
            StandIn.Set(splash, "splashArea", splash.gameObject.AddComponent<CircleCollider2D>());
            // The splash answers hits with one response, ProjectileSplashDamage, on its own
            // object, and points back at the projectile.
            StandIn.Set(splash, "splashResponse", new ProjectileSplashResponse[] { splash.gameObject.AddComponent<ProjectileSplashDamage>() });
            StandIn.Set(projectile, "splash", splash);
        }
        return p;
    }

    // A trigger over an area that ends itself after a while: an explosion, a hero's shot, a spell's animation.
    static GameObject Area<T>(string name, Vector2 size, float lasts) where T : Component
    {
        // Three components: a box sized by the caller, the trigger class T, and a timed despawn
        // set to lasts seconds.
        var p = StandIn.Prefab(name, typeof(BoxCollider2D), typeof(T), typeof(PooledObjectTimedDestroy));
        p.GetComponent<BoxCollider2D>().size = size;
        StandIn.Set(p.GetComponent<PooledObjectTimedDestroy>(), "timeBeforeDespawn", lasts);
        return p;
    }

    // A hero's shot that covers the field for a moment.
    static GameObject FieldShot<T>() where T : SpellTrigger => Area<T>("Shot", new Vector2(30, 12), 0.2f);

    // The wizard's weapon: the controller and projectile its name points at, fired at the pointer.
    public static GameObject WeaponShooter(WeaponContent weapon) => weapon.weaponName switch
    {
        "Hunter's Bow" => WeaponShooter(typeof(PlayerController), PlayerAnim.AnimType.Bow, Projectile<HomingProjectile>(true)),
        "Ember Rod" => WeaponShooter(typeof(PlayerController), PlayerAnim.AnimType.Default, Projectile<ExplosiveProjectile>(true)),
        "Excalibur" => WeaponShooter(typeof(PlayerController), PlayerAnim.AnimType.Default, Following<FloatingProjectile>()),
        "Hadez Scythe" => WeaponShooter(typeof(SingleProjPlayerController), PlayerAnim.AnimType.Hadez, Following<LevitationProjectile>()),
        _ => WeaponShooter(typeof(PlayerController), PlayerAnim.AnimType.Default, Projectile<Projectile>(true)),
    };

    // A shot that follows the held pointer, at the slower speed its prefab holds, so that it settles on the pointer.
    static GameObject Following<T>() where T : Projectile
    {
        var p = Projectile<T>(true);
        // Overrides the shot speed on the prefab after Projectile built it, so every shot from it
        // starts at 5.
        p.GetComponent<T>().shotSpeed = 5f;
        return p;
    }

    static GameObject WeaponShooter(System.Type controller, PlayerAnim.AnimType animType, GameObject projectile)
    {
        // The controller type is added between the shooter and the animation weapon.
        var p = StandIn.Prefab("Shooter", typeof(Shooter), controller, typeof(PlayerAnimWeapon));
        StandIn.Set(p.GetComponent<Shooter>(), "projectilePrefab", projectile);
        // The controller is looked up as PlayerController, so a controller type passed here must
        // be that class or derive from it for shooter and animType to be set.
        StandIn.Set(p.GetComponent<PlayerController>(), "shooter", p.GetComponent<Shooter>());
        StandIn.Set(p.GetComponent<PlayerController>(), "animType", animType);
        return p;
    }

    // A hero: the controller and shooters its name points at, which fire on the action clip's event.
    public static GameObject Hero(HeroContent content)
    {
        switch (content.heroName)
        {
            // Paul's alternate shooter is a child firing bouncy projectiles; his main one fires
            // plain projectiles.
            case "Paul": return Hero(content, typeof(PaulController), typeof(Shooter), Projectile<Projectile>(), ("alternateShooter", typeof(Shooter), Projectile<BouncyProjectile>()));
            case "Cherry":
                var cherry = Hero(content, typeof(CherryController), typeof(Shooter), Projectile<Projectile>(), ("frenzyShooter", typeof(Shooter), Projectile<GrenadeProjectile>()));
                // Cherry's frenzy positions range from (0, -3) to (8, 3).
                StandIn.Set(cherry.GetComponent<CherryController>(), "frenzyRandomPosMin", new Vector2(0, -3));
                StandIn.Set(cherry.GetComponent<CherryController>(), "frenzyRandomPosMax", new Vector2(8, 3));
                return cherry;
            // Lilith's shot is a Curse prefab carrying TargetedEnemySpell rather than a
            // projectile.
            case "Lilith": return Hero(content, typeof(LilithAIController), typeof(LilithShooter), StandIn.Prefab("Curse", typeof(TargetedEnemySpell)));
            case "Arthur":   // with Excalibur (weapon 3) equipped, his conditional shooter fires
                var arthur = Hero(content, typeof(ArthurController), typeof(Shooter), Projectile<Projectile>(), ("conditionalShooter", typeof(Shooter), Projectile<ScalingProjectile>()));
                StandIn.Set(arthur.GetComponent<ArthurController>(), "weaponID", 3);
                return arthur;
            case "Dewitt":
                var shard = FieldShot<IceShardAoETrigger>();
                // Dewitt's field-wide ice shard freezes at full percent, the same effect the Ice
                // Shard spell sets.
                StandIn.Set(shard.GetComponent<IceShardAoETrigger>(), "freeze", new SlowEffect { type = SlowEffect.SlowType.Freeze, percent = 1f });
                return Hero(content, typeof(AIController), typeof(DewittShooter), shard);
            case "Elaine": return Hero(content, typeof(AIController), typeof(ElaineShooter), FieldShot<TravellingKnockbackTrigger>());
            case "Eleanor": return Hero(content, typeof(AIController), typeof(EleanorShooter), Projectile<SplashProjectile>());
            case "Esther": return Hero(content, typeof(AIController), typeof(EstherShooter), FieldShot<ZapAoETrigger>());
            case "Merlin":   // with Arthur (hero 3) equipped, his conditional shooter fires
                var merlin = Hero(content, typeof(HeroConditionController), typeof(MerlinShooter), FieldShot<AoETrigger>(), ("conditionalShooter", typeof(MerlinShooter), FieldShot<ZapAoETrigger>()));
                StandIn.Set(merlin.GetComponent<HeroConditionController>(), "heroID", 3);
                return merlin;
            // Any other name gets the plain AI controller, a plain shooter and plain projectiles.
            default: return Hero(content, typeof(AIController), typeof(Shooter), Projectile<Projectile>());
        }
    }

    // A hero with its shooter, and other shooters as children that the controller's fields point at.
    public static GameObject Hero(HeroContent content, System.Type controller, System.Type shooter, GameObject shot, params (string field, System.Type shooter, GameObject shot)[] others)
    {
        // The main shooter goes on the root before the controller; extra shooters are children, so
        // GetComponent<Shooter> here finds only the main one.
        var p = StandIn.Prefab(content.heroName, shooter, controller);
        // Every hero gets both clips: Shoot fires at 0.2 seconds into Action, FrenzyShoot at 0.1
        // into Frenzy.
        Animator(p, ("Action", Clip(0.2f, "Shoot")), ("Frenzy", Clip(0.1f, "FrenzyShoot")));
        StandIn.Set(p.GetComponent<Shooter>(), "projectilePrefab", shot);
        // Like the weapon controller, the hero's controller is reached as AIController, so the
        // controller types passed must be that class or derive from it.
        StandIn.Set(p.GetComponent<AIController>(), "heroContent", content);
        foreach (var other in others)
        {
            // Each extra shooter's child is named after the controller field it fills, and its
            // component type must be a Shooter for the cast.
            var child = (Shooter)Child(p, other.field, other.shooter);
            StandIn.Set(child, "projectilePrefab", other.shot);
            StandIn.Set(p.GetComponent<AIController>(), other.field, child);
        }
        return p;
    }

    public static GameObject SpellHUD()
    {
        var p = StandIn.Prefab("SpellHUD", typeof(SpellHUD));
        // Two image children and two text children are named after the HUD fields they fill.
        foreach (var image in new[] { "cooldownVisual", "spellIcon" }) StandIn.Set(p.GetComponent<SpellHUD>(), image, Child<Image>(p, image));
        foreach (var text in new[] { "cooldownText", "manaCostText" }) StandIn.Set(p.GetComponent<SpellHUD>(), text, Child<TextMeshProUGUI>(p, text));
        // The out-of-mana overlay is handed over as its GameObject, not its Image.
        StandIn.Set(p.GetComponent<SpellHUD>(), "oomOverlay", Child<Image>(p, "oom").gameObject);
        return p;
    }

    // A spell cast the way its name points at, whose animation holds the trigger its name points at: a tap
    // covers the field, a drag lands where the pointer lets go. Revelation, Genesis and Deuteronomy last a
    // duration through their own animations; the others end themselves after a moment.
    public static GameObject Spell(SpellContent spell)
    {
        // A tap spell covers a 30 by 12 area, the same size as a hero's field shot; a drag spell
        // covers 2 by 2 where it lands.
        var tap = new Vector2(30, 12);
        var drop = new Vector2(2, 2);
        switch (spell.spellName)
        {
            // Fireball, Fireblast and Inferno share the trigger class and burn; they differ in
            // casting, size and name only.
            case "Fireball": return Spell(typeof(Spell), Burn(Area<FireballAoETrigger>("Fireball", tap, 0.5f)));
            case "Fireblast": return Spell(typeof(DraggableSpell), Burn(Area<FireballAoETrigger>("Fireblast", drop, 0.5f)));
            case "Inferno": return Spell(typeof(DraggableSpell), Burn(Area<FireballAoETrigger>("Inferno", drop, 0.5f)));
            case "Zap": return Spell(typeof(Spell), Area<ZapAoETrigger>("Zap", tap, 0.5f));
            case "Bloodrazor": return Spell(typeof(Spell), Area<ZapAoETrigger>("Bloodrazor", tap, 0.5f));
            case "Ice Shard":
                var shard = Area<IceShardAoETrigger>("IceShard", tap, 0.5f);
                StandIn.Set(shard.GetComponent<IceShardAoETrigger>(), "freeze", new SlowEffect { type = SlowEffect.SlowType.Freeze, percent = 1f });
                return Spell(typeof(Spell), shard);
            case "Gale": return Spell(typeof(Spell), Area<GaleKnockbackTrigger>("Gale", tap, 1f));
            case "Shockwave": return Spell(typeof(LinearSpell), Area<TravellingKnockbackTrigger>("Shockwave", drop, 0.5f));
            case "Tornado": return Spell(typeof(DraggableSpell), Area<TornadoAoETrigger>("Tornado", drop, 1f));
            case "Frost": return Spell(typeof(Spell), Slow(Area<MultiTickSlowTrigger>("Frost", tap, 0.5f)));
            case "Blizzard":
                var blizzard = Slow(Area<MultiTickSlowTrigger>("Blizzard", drop, 1f));
                // Blizzard gets three child shards, listed in order as the MultiSpellAnim's
                // spells.
                var shards = Enumerable.Range(0, 3).Select(i => Child<SpriteRenderer>(blizzard, "Shard" + i).gameObject).ToList();
                StandIn.Set(blizzard.AddComponent<MultiSpellAnim>(), "spell", shards);
                return Spell(typeof(DraggableMultiSpell), blizzard);
            case "Revelation":
                // The empty state name is the clip that starts the animation; End fires
                // OnEndRevelation.
                var revelation = Slow(SpellAnim<RevelationSpellAnim>("Revelation", tap, ("", Clip(0.1f, "OnBeginRevelation")), ("End", Clip(0.1f, "OnEndRevelation"))));
                StandIn.Set(revelation.GetComponent<RevelationSpellAnim>(), "anim", revelation.GetComponent<Animator>());
                return Spell(typeof(Spell), revelation);
            case "Genesis":
                // Genesis fires its begin event at zero and its destroy event at one second,
                // played at the speed its duration sets.
                var genesis = Slow(SpellAnim<GenesisSpellAnim>("Genesis", tap, ("", ByDuration(new AnimationClip(1f, false, (0f, "OnBeginGenesis"), (1f, "OnDestroyGenesis"))))));
                StandIn.Set(genesis.GetComponent<GenesisSpellAnim>(), "anim", genesis.GetComponent<Animator>());
                return Spell(typeof(Spell), genesis);
            case "Deuteronomy":
                var deuteronomy = Slow(SpellAnim<DeuteronomySpellAnim>("Deuteronomy", tap));
                // Each of the three rays has its own animator with a 0.2 second clip, also played
                // by duration.
                var rays = Enumerable.Range(0, 3).Select(i => Animator(Child<DeuteronomyRaySpellAnim>(deuteronomy, "Ray" + i).gameObject,
                    ("", ByDuration(new AnimationClip(0.2f, false, (0f, "OnBeginGenesis"), (0.2f, "OnDestroyGenesis")))))).ToArray();
                StandIn.Set(deuteronomy.GetComponent<DeuteronomySpellAnim>(), "anim", rays);
                // The begin and end clips are 0.2 seconds long and carry no events.
                StandIn.Set(deuteronomy.GetComponent<DeuteronomySpellAnim>(), "genesisBegin", new AnimationClip(0.2f, false));
                StandIn.Set(deuteronomy.GetComponent<DeuteronomySpellAnim>(), "genesisEnd", new AnimationClip(0.2f, false));
                return Spell(typeof(Spell), deuteronomy);
            // Any other name casts by tap, with a plain area trigger named after the spell lasting
            // half a second.
            default: return Spell(typeof(Spell), Area<AoETrigger>(spell.spellName, tap, 0.5f));
        }
    }

    // A state played at the speed that the spell animation sets from its duration.
    static AnimationClip ByDuration(AnimationClip clip) => StandIn.Set(clip, "speedParameter", "1.0/Duration");

    static GameObject Burn(GameObject fire)
    {
        // The burn ticks every half second; its other values stay at their defaults.
        StandIn.Set(fire.GetComponent<FireballAoETrigger>(), "dot", new DoTEffect { tickRate = 0.5f });
        return fire;
    }

    static GameObject Slow(GameObject frost)
    {
        // Slow needs a MultiTickSlowTrigger on the object, which Area<MultiTickSlowTrigger> and
        // SpellAnim both supply.
        StandIn.Set(frost.GetComponent<MultiTickSlowTrigger>(), "slow", new SlowEffect { type = SlowEffect.SlowType.Slow, duration = 2f });
        return frost;
    }

    // A spell animation of its own class, with the slowing trigger whose duration it reads and its clips.
    static GameObject SpellAnim<T>(string name, Vector2 size, params (string state, AnimationClip clip)[] clips) where T : Component
    {
        // The trigger is always a MultiTickSlowTrigger, the one the spell animation holds as
        // spellTrigger and Slow configures.
        var p = StandIn.Prefab(name, typeof(BoxCollider2D), typeof(MultiTickSlowTrigger), typeof(T));
        p.GetComponent<BoxCollider2D>().size = size;
        Animator(p, clips);
        StandIn.Set(p.GetComponent<T>(), "spellTrigger", p.GetComponent<MultiTickSlowTrigger>());
        return p;
    }

    static GameObject Spell(System.Type cast, GameObject anim)
    {
        // The prefab's component is of the cast type, reached below as Spell, so that type must be
        // Spell or derive from it.
        var p = StandIn.Prefab("Spell", cast);
        StandIn.Set(p.GetComponent<Spell>(), "spellAnimPrefab", anim);
        // A draggable cast also gets a cursor-following range indicator.
        if (p.GetComponent<Spell>() is DraggableSpell)
        {
            var indicator = StandIn.Prefab("Indicator", typeof(FollowCursor));
            // The indicator gets one empty Target child per child of the animation, so an
            // animation without children gives an indicator without targets.
            for (int i = 0; i < anim.transform.childCount; i++) Child(indicator, "Target" + i);
            StandIn.Set(p.GetComponent<Spell>(), "spellRangeIndicator", indicator);
        }
        return p;
    }
}
