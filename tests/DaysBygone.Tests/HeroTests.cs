using System;
using UnityEngine;
using Xunit;

// B7: an equipped hero fires on its own, through each kind of hero controller.
public class HeroTests : BattleGame
{
    static GameObject Hero(Type controller, int id)
    {
        bool lilith = controller == typeof(LilithAIController);
        var projectile = lilith ? StandIn.Prefab("Curse", typeof(TargetedEnemySpell)) : Prefabs.Projectile<Projectile>();
        var hero = Prefabs.Hero(controller, lilith ? typeof(LilithShooter) : typeof(Shooter), projectile, GameDirectory.hero.Get(id));
        foreach (var field in new[] { "alternateShooter", "frenzyShooter", "conditionalShooter" })
        {
            var child = new GameObject { name = field };
            child.transform.SetParent(hero.transform);
            var shooter = child.AddComponent<Shooter>();
            StandIn.Set(shooter, "projectilePrefab", Prefabs.Projectile<Projectile>());
            try { StandIn.Set(hero.GetComponent<AIController>(), field, shooter); }
            catch (MissingFieldException) { }
        }
        return hero;
    }

    [Theory]
    [InlineData(typeof(AIController), 0)]
    [InlineData(typeof(AlternateShooterController), 0)]
    [InlineData(typeof(PaulController), 0)]
    [InlineData(typeof(CherryController), 1)]
    [InlineData(typeof(LilithAIController), 2)]
    [InlineData(typeof(ArthurController), 3)]
    [InlineData(typeof(ConditionalShooterController), 3)]
    [InlineData(typeof(HeroConditionController), 3)]
    [InlineData(typeof(ProjPerEnemyController), 3)]
    public void AnEquippedHeroShootsTheEnemiesOnItsOwn(Type controller, int id)
    {
        Day(prepare: () =>
        {
            GameData.hero.data.heroList[id] = new HeroData { level = 1 };
            GameData.hero.data.equippedHeroes[0] = id;
            GameDirectory.hero.Get(id).prefab = Hero(controller, id);
        });
        UntilFirstWave();
        var enemy = GameObject.FindGameObjectWithTag("Enemy").GetComponent<EnemyBase>();
        float health = enemy.GetCurrentHealth();

        for (int i = 0; i < 200 && enemy.GetCurrentHealth() == health && enemy.gameObject.activeInHierarchy; i++) StandIn.Step(0.05f);

        Assert.Equal(0, GameplayStatistics.shotsFired);
        Assert.True(enemy.GetCurrentHealth() < health || !enemy.gameObject.activeInHierarchy);
    }
}
