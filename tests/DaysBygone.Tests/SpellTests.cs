using System;
using UnityEngine;
using Xunit;

// B8: spells cast from the HUD by tap and by drag, with mana and cooldown, each trigger kind, and a spell
// animation that lasts the spell's duration.
public class SpellTests : BattleGame
{
    static GameObject SpellPrefab(Type spell, Type trigger, Vector2 area, params (string state, AnimationClip clip)[] clips)
    {
        var anim = StandIn.Prefab("SpellAnim", typeof(BoxCollider2D), trigger);
        anim.GetComponent<BoxCollider2D>().size = area;
        if (clips.Length > 0)
        {
            var animator = anim.AddComponent<Animator>();
            foreach (var (state, clip) in clips) animator.clips[state] = clip;
        }
        var prefab = StandIn.Prefab("Spell", spell);
        StandIn.Set(prefab.GetComponent<Spell>(), "spellAnimPrefab", anim);
        if (prefab.GetComponent<Spell>() is DraggableSpell)
            StandIn.Set(prefab.GetComponent<Spell>(), "spellRangeIndicator", StandIn.Prefab("Indicator", typeof(FollowCursor)));
        new Wire().Fill(anim.GetComponent<SpellTrigger>());
        return prefab;
    }

    SpellHUD Equip(SPELL id, GameObject prefab)
    {
        Day(prepare: () =>
        {
            GameData.spell.data.equippedSpells[0] = id;
            GameDirectory.spell.Get(id).prefab = prefab;
        });
        UntilFirstWave();
        var enemy = GameObject.FindGameObjectWithTag("Enemy");
        while (enemy.transform.position.x > 7f) StandIn.Step(0.1f);
        return battle.spellHUD.transform.GetChild(0).GetComponent<SpellHUD>();
    }

    static void Ready()
    {
        StandIn.PressKey(KeyCode.F1);
        StandIn.Step(0.05f);
    }

    [Fact]
    public void ATappedSpellCostsManaGoesOnCooldownAndHitsTheEnemies()
    {
        var hud = Equip(SPELL.Orion, SpellPrefab(typeof(Spell), typeof(AoETrigger), new Vector2(30, 12)));
        var enemy = GameObject.FindGameObjectWithTag("Enemy").GetComponent<EnemyBase>();
        float health = enemy.GetCurrentHealth();
        hud.OnPointerDown();
        Assert.Equal(Base.GetTotalMana(), Base.GetMana());

        Ready();
        hud.OnPointerDown();
        StandIn.Run(0.2f, 0.05f);
        float cost = GameDirectory.spell.Get(SPELL.Orion).GetStat("mana_cost").GetValue(1);
        Assert.InRange(Base.GetMana(), Base.GetTotalMana() - cost, Base.GetTotalMana() - cost + 1);
        Assert.Equal(1, GameplayStatistics.spellsCasted);
        Assert.True(enemy.GetCurrentHealth() < health || enemy.IsDead());

        hud.OnPointerDown();
        Assert.Equal(1, GameplayStatistics.spellsCasted);
    }

    [Theory]
    [InlineData(typeof(DraggableSpell))]
    [InlineData(typeof(LinearSpell))]
    [InlineData(typeof(DraggableMultiSpell))]
    public void ADraggedSpellLandsWhereThePointerIsReleased(Type spell)
    {
        var hud = Equip(SPELL.Orion, SpellPrefab(spell, typeof(AoETrigger), new Vector2(1, 1)));
        var enemy = GameObject.FindGameObjectWithTag("Enemy").GetComponent<EnemyBase>();
        float health = enemy.GetCurrentHealth();
        Ready();

        StandIn.PointerAtWorld(new Vector3(0, -4, 0), true);
        hud.OnPointerDown();
        hud.OnPointerExit();
        StandIn.PointerAtWorld(new Vector3(-8, 4, 0), true);
        StandIn.Step(0.05f);
        StandIn.PointerAtWorld(new Vector3(-8, 4, 0), false);
        StandIn.Step(0.05f);
        StandIn.Step(0.05f);
        Assert.Equal(1, GameplayStatistics.spellsCasted);
        Assert.Equal(health, enemy.GetCurrentHealth());

        Ready();
        StandIn.PointerAtWorld(new Vector3(0, -4, 0), true);
        hud.OnPointerDown();
        hud.OnPointerExit();
        StandIn.PointerAtWorld(enemy.GetCenterPosition(), true);
        StandIn.Step(0.05f);
        StandIn.PointerAtWorld(enemy.GetCenterPosition(), false);
        StandIn.Run(0.2f, 0.05f);
        Assert.Equal(2, GameplayStatistics.spellsCasted);
        Assert.True(enemy.GetCurrentHealth() < health || enemy.IsDead());
    }

    [Theory]
    [InlineData(SPELL.Orion, typeof(AoETrigger))]
    [InlineData(SPELL.Fireball, typeof(FireballAoETrigger))]
    [InlineData(SPELL.IceShard, typeof(IceShardAoETrigger))]
    [InlineData(SPELL.Frost, typeof(MultiTickSlowTrigger))]
    [InlineData(SPELL.Bloodrazor, typeof(ZapAoETrigger))]
    [InlineData(SPELL.Tornado, typeof(TornadoAoETrigger))]
    [InlineData(SPELL.Shockwave, typeof(TravellingKnockbackTrigger))]
    [InlineData(SPELL.Gale, typeof(GaleKnockbackTrigger))]
    public void EachSpellTriggerDamagesWithItsOwnEffect(SPELL id, Type trigger)
    {
        var prefab = SpellPrefab(typeof(Spell), trigger, new Vector2(30, 12));
        var anim = (GameObject)StandIn.Get(prefab.GetComponent<Spell>(), "spellAnimPrefab");
        if (trigger == typeof(FireballAoETrigger)) StandIn.Set(anim.GetComponent<FireballAoETrigger>(), "dot", new DoTEffect { tickRate = 0.5f });
        if (trigger == typeof(MultiTickSlowTrigger)) StandIn.Set(anim.GetComponent<MultiTickSlowTrigger>(), "slow", new SlowEffect { duration = 2f });
        if (trigger == typeof(IceShardAoETrigger)) StandIn.Set(anim.GetComponent<IceShardAoETrigger>(), "freeze", new SlowEffect { type = SlowEffect.SlowType.Freeze, percent = 1f });
        var hud = Equip(id, prefab);
        var enemy = GameObject.FindGameObjectWithTag("Enemy").GetComponent<EnemyBase>();
        enemy.transform.position = new Vector3(0, enemy.transform.position.y, 0);
        enemy.SetMovementSpeed(0f);
        float health = enemy.GetCurrentHealth() * 1000;
        StandIn.Set(enemy, "health", health);
        Ready();
        hud.OnPointerDown();
        StandIn.Run(0.6f, 0.05f);
        float afterHit = enemy.GetCurrentHealth();
        Assert.True(afterHit < health);

        if (trigger == typeof(FireballAoETrigger)) { StandIn.Run(1f, 0.05f); Assert.True(enemy.GetCurrentHealth() < afterHit); }
        if (trigger == typeof(IceShardAoETrigger)) Assert.True(enemy.IsFrozen());
        if (trigger == typeof(MultiTickSlowTrigger)) Assert.True(enemy.GetSlowPercent() < 1f);
        if (trigger == typeof(ZapAoETrigger)) Assert.True(health - afterHit > health * 0.04f);
        if (trigger == typeof(TravellingKnockbackTrigger) || trigger == typeof(GaleKnockbackTrigger))
        {
            StandIn.Run(1f, 0.05f);
            Assert.True(enemy.transform.position.x > 0.5f);
        }
    }

    [Fact]
    public void ASpellAnimationLastsTheSpellsDurationStat()
    {
        var prefab = SpellPrefab(typeof(Spell), typeof(MultiTickSlowTrigger), new Vector2(1, 1),
            ("", new AnimationClip(0.1f, false, (0f, "OnBeginRevelation"))), ("End", new AnimationClip(0.1f, false, (0.1f, "OnEndRevelation"))));
        var anim = (GameObject)StandIn.Get(prefab.GetComponent<Spell>(), "spellAnimPrefab");
        var revelation = anim.AddComponent<RevelationSpellAnim>();
        StandIn.Set(revelation, "anim", anim.GetComponent<Animator>());
        StandIn.Set(revelation, "spellTrigger", anim.GetComponent<MultiTickSlowTrigger>());
        var hud = Equip(SPELL.Revelation, prefab);
        float duration = GameDirectory.spell.Get(SPELL.Revelation).GetStat("duration").GetValue(1);
        Assert.NotEqual(3f, duration);
        Ready();
        hud.OnPointerDown();
        var cast = battle.root.transform.GetComponentsInChildren<RevelationSpellAnim>()[0];

        StandIn.Run(duration - 0.2f, 0.05f);
        Assert.True(cast.gameObject.activeInHierarchy);
        StandIn.Run(0.5f, 0.05f);
        Assert.False(cast.gameObject.activeInHierarchy);
    }
}
