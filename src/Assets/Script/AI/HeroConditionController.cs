/*
 * Sets the condition true when the hero with heroID is among the equipped heroes.
 */
using UnityEngine;

public class HeroConditionController : ConditionalShooterController
{
    [SerializeField] private int heroID;

    public override void Load(float playerDamage, int level)
    {
        base.Load(playerDamage, level);
        condition = GameData.hero.data.equippedHeroes.Contains(heroID);
    }
}
