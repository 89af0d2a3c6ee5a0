/*
 * Works out the reward for a victory in four categories, indexed by BonusType. It shows the
 * nonzero amounts as popup texts spread across a fixed width and credits them to the resource
 * data. Only gold and crate are ever written into bonus, so elixir and ticket stay zero. The
 * expected order is OnVictory, then GenerateBonuses, then StartPopupText. OnX2Bonuses and
 * ClaimBonuses can run afterward to show and add the same amounts again.
 */
using UnityEngine;
using TMPro;

public class VictoryBonus : EndScreenHandler
{
    /// <summary>
    /// Null is the count sentinel that sizes both arrays to four.
    /// </summary>
    enum BonusType { Gold, Elixir, Crate, Ticket, Null };

    [SerializeField]
    private GameObject[] bonusText = new GameObject[(int)BonusType.Null];
    [SerializeField]
    private float spanWidth = 600;

    [SerializeField]
    private TextMeshProUGUI x2Text;

    [SerializeField]
    private ResourceDirectory formula;
    private int[] bonus = new int[(int)BonusType.Null];

    public void OnVictory()
    {
        for (int i = 0; i < (int)BonusType.Null; i++)
        bonusText[i].SetActive(false);
    }

    public void OnX2Bonuses()
    {
        x2Text.enabled = true;
        for (int i = 0; i < (int)BonusType.Null; i++)
            if (bonus[i] > 0)
                bonusText[i].GetComponentInChildren<TextMeshProUGUI>().text = bonus[i] + "+" + bonus[i];
    }

    public void ClaimBonuses()
    {
        GameData.resource.data.AddGold(bonus[(int)BonusType.Gold]);
        GameData.resource.data.AddElixir(bonus[(int)BonusType.Elixir]);
        GameData.resource.data.AddCrate(bonus[(int)BonusType.Crate]);
        GameData.resource.data.AddTicket(bonus[(int)BonusType.Ticket]);
    }

    public void GenerateBonuses()
    {
        bonus[(int)BonusType.Gold] = (int)(formula.GetStageGold(StageManager.GetStageNo()) * GameData.GetSkillStat(SKILL.Active_Gold_Multiplier));
        // A crate is awarded when the stage is a multiple of 5 and has reached the recorded max;
        // stage 10 with maxStage 10 gives 1, and stage 10 with maxStage 12 gives 0.
        bonus[(int)BonusType.Crate] = GameData.resource.data.stage % 5 == 0 && GameData.resource.data.stage >= GameData.statistic.data.maxStage ? 1 : 0;
    }

    public override void StartPopupText()
    {
        textList.Clear();
        for (int i = 0; i < (int)BonusType.Null; i++)
            if (bonus[i] > 0)
            {
                bonusText[i].GetComponentInChildren<TextMeshProUGUI>().text = bonus[i].ToString();
                textList.Add(bonusText[i]);
            }

        if (textList.Count > 0)
        {
            // Spacing is the width split into count + 1 gaps, and the texts are centred on zero;
            // with 2 texts and width 600 the spacing is 200, placing them at -100 and 100.
            float bonusAdvance = spanWidth / (textList.Count + 1);
            for (int i = 0; i < textList.Count; i++)
                textList[i].transform.localPosition = new Vector3(bonusAdvance * i - bonusAdvance * ((textList.Count - 1) * 0.5f),
                    textList[i].transform.localPosition.y, textList[i].transform.localPosition.z);

            // The base popup runs only when at least one bonus is nonzero.
            base.StartPopupText();
        }
    }
}
