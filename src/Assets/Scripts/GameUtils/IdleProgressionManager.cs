/*
 * Estimates how many stages the heroes would have cleared while the game was closed or unfocused,
 * and hands that count and its gold to the popup. Each stage costs the longer of a minimum time
 * and its total health divided by idle damage, both scaled by the idle speed skill. Stages are
 * consumed from the current stage until the idle time runs out or the highest reached stage is
 * hit. A positive debugHours backdates the idle start time on start and on regaining focus.
 */
using System.Collections.Generic;
using UnityEngine;

public class IdleProgressionManager : MonoBehaviour
{
    [SerializeField]
    float debugHours;
    [SerializeField]
    float timePerStage = 60;
    [SerializeField]
    float idleSpeed = 1;
    [SerializeField]
    ResourceDirectory formula;
    [SerializeField]
    StagePool stagePool;
    [SerializeField]
    StagePool bossStagePool;
    [SerializeField]
    IdleProgressPopup popup;

    void Start()
    {
        if (debugHours > 0)
            GameData.statistic.data.idleStartTime = System.DateTime.Now.AddHours(-debugHours);
        int idleProgression = CheckForIdleProgression();
        if (idleProgression > 0)
            popup.SetIdleProgression(idleProgression, GetIdleProgressGold(idleProgression));
    }

    void OnApplicationFocus(bool focus)
    {
        if (focus)
        {
            if (debugHours > 0)
                GameData.statistic.data.idleStartTime = System.DateTime.Now.AddHours(-debugHours);
            int idleProgression = CheckForIdleProgression();
            if (idleProgression > 0)
                popup.SetIdleProgression(idleProgression, GetIdleProgressGold(idleProgression));
        }
    }

    int CheckForIdleProgression()
    {
        if (CanIdleProgress())
            return GetIdleProgress(GetIdleTime());
        return 0;
    }

    bool CanIdleProgress()
    {
        return GameData.resource.data.stage < GameData.statistic.data.maxStage;
    }

    float GetHeroTotalDPS()
    {
        float total = 0;
        foreach (KeyValuePair<int, HeroData> hero in GameData.hero.data.heroList)
        {
            float damage = GameDirectory.hero.Get(hero.Key).GetStat("damage", hero.Value.level);
            float attackSpeed = 1.0f / GameDirectory.hero.Get(hero.Key).GetStat("cooldown", hero.Value.level);
            total += damage * attackSpeed;
        }
        // Sums damage times attacks per second over every owned hero, then applies the player
        // damage and idle damage multipliers.
        return total * GameData.GetPlayerStat(STAT.Damage) * GameData.GetSkillStat(SKILL.Idle_Damage);
    }

    int GetIdleProgress(float idleTime)
    {
        // The skill stat is a percentage: 50 with idleSpeed 1 gives a speed of 1.5 and, with 60
        // seconds per stage, a 40-second minimum per stage.
        float effectiveIdleSpeed = idleSpeed * (1 + GameData.GetSkillStat(SKILL.Idle_Speed) * 0.01f);
        float idleBasedTimePerStage = timePerStage / effectiveIdleSpeed;
        if (idleTime < idleBasedTimePerStage)
            return 0;
        float totalDamage = GetHeroTotalDPS() * effectiveIdleSpeed;

        float idleTimeLeft = idleTime;
        for (int i = GameData.resource.data.stage; i < GameData.statistic.data.maxStage; ++i)
        {
            float health = stagePool.GetStage(i).GetComponent<Stage>().GetTotalHealth(i);
            // Every fifth stage also adds its boss stage's health.
            if (i % 5 == 0)
                health += bossStagePool.GetStage(i).GetComponent<Stage>().GetTotalHealth(i);
            float stageIdleTime = Mathf.Max(idleBasedTimePerStage, health / totalDamage);
            idleTimeLeft -= stageIdleTime;
            // Returns the number of stages fully paid for. For example, at stage 10 with 100
            // seconds and 40-second stages, the time left goes 60, then 20, then -20 at stage 12,
            // so the result is 2.
            if (idleTimeLeft < 0)
                return i - GameData.resource.data.stage;
        }
        return GameData.statistic.data.maxStage - GameData.resource.data.stage;
    }

    int GetStageGold(int stageNo)
    {
        return formula.GetStageGold(stageNo) + stagePool.GetStage(stageNo).GetComponent<Stage>().GetGold(stageNo);
    }

    int GetIdleProgressGold(int idleProgress)
    {
        int gold = 0;
        for (int i = 0; i < idleProgress; ++i)
            gold += GetStageGold(GameData.resource.data.stage + i);
        return gold;
    }

    int GetIdleTime()
    {
        return (int)(System.DateTime.Now - GameData.statistic.data.idleStartTime).TotalSeconds;
    }
}
