using UnityEngine;
using Xunit;

// B8: spells cast from the HUD by tap and by drag, with mana and cooldown, each trigger kind, and the spell
// animations that end themselves, each spell as the start gives it.
public class SpellTests : BattleGame
{
    SpellHUD Equip(SPELL id)
    {
        // The spell goes in the first loadout slot, the one whose HUD Equip returns.
        Replay(prepare: () => GameData.spell.data.equippedSpells[0] = id);
        UntilFirstWave();
        var enemy = GameObject.FindGameObjectWithTag("Enemy");
        while (enemy.transform.position.x > 7f) StandIn.Step(0.1f);
        return battle.spellHUD.transform.GetChild(0).GetComponent<SpellHUD>();
    }

    // Off cooldown and at full mana, as a wait would leave the HUD.
    void Ready()
    {
        // A cooldown of 0 makes every spell ready at once.
        foreach (var hud in battle.spellHUD.GetComponentsInChildren<SpellHUD>()) hud.PutOnCooldown(0f);
        Base.RecoverMana(Base.GetTotalMana());
        StandIn.Step(0.05f);
    }

    // The player presses the spell's HUD and lets go over a point: a tapped spell casts on the press, a
    // dragged one where the pointer lets go.
    static void Cast(SpellHUD hud, Vector3 at)
    {
        // The press starts away from the target. Leaving the HUD while pressed makes the cast a
        // drag.
        StandIn.PointerAtWorld(new Vector3(0, -4, 0), true);
        hud.OnPointerDown();
        hud.OnPointerExit();
        StandIn.PointerAtWorld(at, true);
        StandIn.Step(0.05f);
        StandIn.PointerAtWorld(at, false);
        StandIn.Step(0.05f);
        // One more step lets the spell made on release run once.
        StandIn.Step(0.05f);
    }

    [Fact]
    public void ATappedSpellCostsManaGoesOnCooldownAndHitsTheEnemies()
    {
        var hud = Equip(SPELL.Orion);
        var enemy = GameObject.FindGameObjectWithTag("Enemy").GetComponent<EnemyBase>();
        float health = enemy.GetCurrentHealth();
        // Pressed before Ready, no cast happens and no mana is spent.
        hud.OnPointerDown();
        Assert.Equal(Base.GetTotalMana(), Base.GetMana());

        Ready();
        hud.OnPointerDown();
        StandIn.Run(0.2f, 0.05f);
        float cost = GameDirectory.spell.Get(SPELL.Orion).GetStat("mana_cost").GetValue(1);
        // The upper bound allows up to 1 mana regained during the 0.2 s run.
        Assert.InRange(Base.GetMana(), Base.GetTotalMana() - cost, Base.GetTotalMana() - cost + 1);
        Assert.Equal(1, GameplayStatistics.spellsCasted);
        Assert.True(enemy.GetCurrentHealth() < health || enemy.IsDead());

        // Pressed again at once, the spell is on cooldown and is not cast.
        hud.OnPointerDown();
        Assert.Equal(1, GameplayStatistics.spellsCasted);
    }

    // Fireblast is a DraggableSpell, Shockwave a LinearSpell, Blizzard a DraggableMultiSpell.
    [Theory]
    [InlineData(SPELL.Fireblast)]
    [InlineData(SPELL.Shockwave)]
    [InlineData(SPELL.Blizzard)]
    public void ADraggedSpellLandsWhereThePointerIsReleased(SPELL id)
    {
        var hud = Equip(id);
        var enemy = GameObject.FindGameObjectWithTag("Enemy").GetComponent<EnemyBase>();
        float health = enemy.GetCurrentHealth();
        Ready();

        // Cast far from the enemy: it counts as a cast but does no damage.
        Cast(hud, new Vector3(-8, 4, 0));
        Assert.Equal(1, GameplayStatistics.spellsCasted);
        Assert.Equal(health, enemy.GetCurrentHealth());

        Ready();
        Cast(hud, enemy.GetCenterPosition());
        StandIn.Run(0.1f, 0.05f);
        Assert.Equal(2, GameplayStatistics.spellsCasted);
        Assert.True(enemy.GetCurrentHealth() < health || enemy.IsDead());
    }

    [Theory]
    [InlineData(SPELL.Fireball)]
    [InlineData(SPELL.IceShard)]
    [InlineData(SPELL.Frost)]
    [InlineData(SPELL.Bloodrazor)]
    [InlineData(SPELL.Tornado)]
    [InlineData(SPELL.Gale)]
    public void EachSpellTriggerDamagesWithItsOwnEffect(SPELL id)
    {
        var hud = Equip(id);
        var enemy = GameObject.FindGameObjectWithTag("Enemy").GetComponent<EnemyBase>();
        enemy.transform.position = new Vector3(0, enemy.transform.position.y, 0);
        enemy.SetMovementSpeed(0f);
        // Health raised 1000 times, so the enemy outlives every hit and the spell's effect can be
        // measured.
        float health = enemy.GetCurrentHealth() * 1000;
        StandIn.Set(enemy, "health", health);
        Ready();
        float x = enemy.transform.position.x;
        Cast(hud, enemy.GetCenterPosition() + Vector3.left * 0.8f);
        StandIn.Run(0.5f, 0.05f);
        float afterHit = enemy.GetCurrentHealth();
        Assert.True(afterHit < health);

        switch (id)
        {
            case SPELL.Fireball: StandIn.Run(1f, 0.05f); Assert.True(enemy.GetCurrentHealth() < afterHit); break;
            case SPELL.IceShard: Assert.True(enemy.IsFrozen()); break;
            case SPELL.Frost: Assert.True(enemy.GetSlowPercent() < 1f); break;
            // The hit takes more than 4% of the raised health.
            case SPELL.Bloodrazor: Assert.True(health - afterHit > health * 0.04f); break;
            case SPELL.Tornado: Assert.True(enemy.transform.position.x < x); break;
            case SPELL.Gale: StandIn.Run(1f, 0.05f); Assert.True(enemy.transform.position.x > x + 0.5f); break;
        }
    }

    // Revelation ends on a trigger after its duration; Genesis plays its clip at the speed 1.0/Duration.
    [Theory]
    [InlineData(SPELL.Revelation)]
    [InlineData(SPELL.Genesis)]
    public void ASpellAnimationLastsTheSpellsDurationStat(SPELL id)
    {
        var hud = Equip(id);
        float duration = GameDirectory.spell.Get(id).GetStat("duration").GetValue(1);
        Assert.NotEqual(3f, duration);
        Ready();
        hud.OnPointerDown();
        var cast = Out<MultiTickSlowTrigger>()[0];

        // Still active 0.2 s before the duration ends, and gone 0.3 s after it.
        StandIn.Run(duration - 0.2f, 0.05f);
        Assert.True(cast.gameObject.activeInHierarchy);
        StandIn.Run(0.5f, 0.05f);
        Assert.False(cast.gameObject.activeInHierarchy);
    }

    // Deuteronomy reads its duration when it is enabled, before the spell sets its stats: it ends after its
    // default duration and its begin and end clips.
    [Fact]
    public void DeuteronomyEndsItself()
    {
        var hud = Equip(SPELL.Deuteronomy);
        Ready();
        hud.OnPointerDown();
        var cast = Out<MultiTickSlowTrigger>()[0];
        // Active half a second in and gone by 3.5 s, whatever the duration stat says.
        StandIn.Run(0.5f, 0.05f);
        Assert.True(cast.gameObject.activeInHierarchy);
        StandIn.Run(3f, 0.05f);
        Assert.False(cast.gameObject.activeInHierarchy);
    }
}
