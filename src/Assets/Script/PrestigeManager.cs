/*
 * Handles the rewind reset. The elixir reward comes from the current day through the formula asset
 * and the elixir multiplier skill. The restart day comes from the stage retention skill. UpdateUI
 * locks the button below formula.minStage and shows the reward and the day range. Prestige grants
 * the elixir, resets the day and gold, updates statistics, soft-resets stats and spells, spawns
 * the rewind animation and refreshes dependent UI.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
public class PrestigeManager : MonoBehaviour
{
    [SerializeField] private StatsTab statTab;
    [SerializeField] private SpellTab spellTab;
    [SerializeField] private SkillTab skillTab;
    [SerializeField] private GameObject canvas;
    [SerializeField] private GameObject prestigeAnim;
    [SerializeField] private Button prestigeButton;
    [SerializeField] private TextMeshProUGUI dayText;
    [SerializeField] private ResourceDirectory formula;
    [SerializeField] private AchievementList achievement;
    [SerializeField] private GameObject skillPointsGo;
    [SerializeField] private TextMeshProUGUI skillPointsText;
    [SerializeField] private GameObject lockedGo;
    [SerializeField] private TextMeshProUGUI dayUnlockText;
    [SerializeField] private HeadstartManager headstartManager;
    [SerializeField] private AudioSource prestigeAudio;
    [SerializeField] private ResourceBar elixirResourceBar;
    private void SetButtonLocked(bool locked)
    {
        skillPointsGo.SetActive(!locked);
        lockedGo.SetActive(locked);
        prestigeButton.interactable = !locked;
    }
    public void UpdateUI()
    {
        int elixirGain = GetElixirGain();
        // Below formula.minStage the button is disabled and the unlock day is shown instead of the
        // reward.
        SetButtonLocked(GameData.resource.data.stage < formula.minStage);
        if (GameData.resource.data.stage >= formula.minStage)
        {
            skillPointsText.text = "+" + elixirGain.ToString();
        }
        else
        {
            dayUnlockText.text = "DAY " + formula.minStage.ToString();
        }
        dayText.text = $"<b>Day {GameData.resource.data.stage.ToString()}</b> to Day {GetResetStage().ToString()}";
    }
    public int GetRawElixirGain()
    {
        return formula.GetElixirGain(GameData.resource.data.stage);
    }
    public int GetElixirGain()
    {
        // The result is truncated toward zero after scaling: a raw gain of 10 gives 15 with a
        // multiplier of 1.5, and 12 with a multiplier of 1.25.
        return (int)(formula.GetElixirGain(GameData.resource.data.stage) * GameData.GetSkillStat(SKILL.Elixir_Multiplier));
    }
    public int GetResetStage()
    {
        // The skill stat is a percentage, so 25 becomes 0.25. From day 40 the reset day is then
        // 10. From day 3 it is max(1, 0.75), which truncates to 1.
        float stageRetention = GameData.GetSkillStat(SKILL.Stage_Retention) * 0.01f;
        if (stageRetention > 0)
        {
            return (int)Mathf.Max(1, GameData.resource.data.stage * stageRetention);
        }
        return 1;
    }
    public void Prestige()
    {
        // The gain is computed before the stage is changed, because it depends on the current day.
        Shop.AddElixir(GetElixirGain());
        elixirResourceBar.PurchaseAnim(prestigeButton.transform.position, 20);

        // Gold is assigned, not added, so any gold held is discarded. A restart above day 1 gets
        // the head-start gold for that day.
        GameData.resource.data.stage = GetResetStage();
        if (GameData.resource.data.stage > 1)
        {
            GameData.resource.data.gold = headstartManager.GetStageGold(GameData.resource.data.stage);
        }
        else
        {
            GameData.resource.data.gold = 0;
        }
        GameData.resource.Save();

        GameData.statistic.data.prestigeCount++;
        // This adds the day the run restarts at, which is already the reset value.
        GameData.statistic.data.cumulativeStage += GameData.resource.data.stage;
        GameData.statistic.data.idleStartTime = DateTime.Now;
        GameData.statistic.Save();

        statTab.SoftResetStats();
        spellTab.SoftResetSpells();

        GameObject anim = Instantiate(prestigeAnim, canvas.transform, false);
        // The label uses the prestige count after the increment above.
        anim.GetComponentInChildren<TextMeshProUGUI>().text = "REWIND #" + GameData.statistic.data.prestigeCount.ToString();

        skillTab.UpdateElixirButtons();
        achievement.OnUpdate(ACHIEVEMENT.REWIND_COUNT);
        // Refreshes the button and day text for the new, lower day.
        UpdateUI();
        prestigeAudio.Play();
    }
}
