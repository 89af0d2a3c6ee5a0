/*
 * Boots the shipped content and checks two things: that the player, skill, weapon and hero stat
 * getters combine it with saved levels, and that each directory returns each id at its own index.
 */
using UnityEngine;
using Xunit;

// P2: player stats combine the shipped content with the saved levels.
public class ContentTests : Game
{
    [Fact]
    public void PlayerSkillWeaponAndHeroStatsFollowTheSavedLevels()
    {
        Content.BootGame();
        // With nothing saved, damage is the base 10 plus 1 from the equipped weapon.
        Assert.Equal(10f + 1f, GameData.GetPlayerStat(STAT.Damage));
        Assert.Equal(1f, GameData.GetSkillStat(SKILL.Damage));
        // Zero for a hero that is not in the hero list.
        Assert.Equal(0f, GameData.GetHeroStat(1, "damage"));

        GameData.stat.data.statLevel[(int)STAT.Damage] = 5;
        GameData.skill.data.skill[(int)SKILL.Damage] = new SkillData { level = 2 };
        GameData.weapon.data.GetEquippedWeapon().level = 3;
        GameData.hero.data.heroList[1] = new HeroData { level = 2 };

        Assert.Equal(3f, GameData.GetWeaponStat("damage"));
        Assert.Equal(1.2f, GameData.GetSkillStat(SKILL.Damage), 4);
        // Base 10, plus 2 per stat level (5 × 2 = 10), plus the weapon's 3, all times the skill's
        // 1.2: 23 × 1.2 = 27.6.
        Assert.Equal((10 + 5 * 2 + 3) * 1.2f, GameData.GetPlayerStat(STAT.Damage), 3);
        // Hero damage at level 2 is 0.7 plus 0.06 per level, 0.82.
        Assert.Equal(0.7f + 2 * 0.06f, GameData.GetHeroStat(1, "damage"), 4);
        Assert.Equal(0f, GameData.GetWeaponStat("crit"));
    }

    [Fact]
    public void EveryDirectoryLoadsWithEachIdAtItsIndex()
    {
        Content.BootGame();
        // An entry whose id differs from its index fails here, so a lookup by id and one by
        // position give the same entry.
        for (int i = 0; i < 8; i++) Assert.Equal((STAT)i, GameDirectory.stat.Get((STAT)i).id);
        for (int i = 0; i < 15; i++) Assert.Equal((SPELL)i, GameDirectory.spell.Get(i).id);
        for (int i = 0; i < 18; i++) Assert.Equal((SKILL)i, GameDirectory.skill.Get(i).id);
        for (int i = 0; i < 5; i++) Assert.Equal(i, GameDirectory.weapon.Get(i).id);
        for (int i = 0; i < 9; i++) Assert.Equal(i, GameDirectory.hero.Get(i).id);
        Assert.Equal("2: 60%", GameDirectory.stat.Get(STAT.ProjectileCount).GetString(1));
        Assert.NotNull(Content.Load<StoreDirectory>("StoreDirectory").packsPage[0]);
        Assert.Equal(5, Content.Load<ProductIdData>("ProductIdData").productID.Length);
        // Drawing from a pool by rarity must return a weapon id whose directory entry has that
        // rarity.
        Assert.Equal(RARITY.Legendary, GameDirectory.weapon.Get(Content.Load<WeaponPool>("WeaponPool").GetFromPool(RARITY.Legendary)).rarity);
        Assert.Equal(RARITY.Epic, GameDirectory.hero.Get(Content.Load<HeroPool>("HeroPool").GetFromPool(RARITY.Epic)).rarity);
        // Fill loads the named asset's data into a component made here.
        var quests = Content.Fill(new GameObject().AddComponent<QuestDirectory>(), "QuestDirectory");
        for (int i = 0; i < 8; i++) Assert.Equal((QUEST)i, quests.Get(i).id);
        var achievements = Content.Fill(new GameObject().AddComponent<AchievementDirectory>(), "AchievementDirectory");
        for (int i = 0; i < 14; i++) Assert.Equal((ACHIEVEMENT)i, achievements.Get(i).id);
        Assert.True(Content.Fill(new GameObject().AddComponent<ResourceDirectory>(), "ResourceDirectory").GetStageGold(1) > 0);
        Assert.NotNull(Content.Fill(new GameObject().AddComponent<CinematicDirectory>(), "CinematicDirectory").GetCinematic(1));
    }
}
