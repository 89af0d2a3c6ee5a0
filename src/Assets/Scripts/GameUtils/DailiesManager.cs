/*
 * Applies the daily reset to saved data once the stored reset time has passed. It checks on Load
 * and then in a loop once per real-time second. Load resets only the data; the loop also tells the
 * rewards, quests, free summon and ad components to refresh.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;

public class DailiesManager : MonoBehaviour
{
    [SerializeField]
    AttendanceRewardManager dailyRewards;
    [SerializeField]
    QuestList dailyQuests;
    [SerializeField]
    HeroSummonManager freeSummon;
    [SerializeField]
    RubyAd rubyAd;

    public void Load()
    {
        if (DateTime.Now >= GameData.dailies.data.nextReset)
        {
            GameData.dailies.data.OnDailyReset();
            GameData.dailies.Save();
        }
        StartCoroutine(DailiesCountdown());
    }

    IEnumerator DailiesCountdown()
    {
        while (true)
        {
            if (DateTime.Now >= GameData.dailies.data.nextReset)
            {
                GameData.dailies.data.OnDailyReset();
                GameData.dailies.Save();

                dailyRewards.OnDailyReset();
                dailyQuests.OnDailyReset();
                freeSummon.OnDailyReset();
                rubyAd.OnDailyReset();
            }
            yield return new WaitForSecondsRealtime(1);
        }
    }
}
