using UnityEngine;
using UnityEngine.UI;
using TMPro;
using System.Collections.Generic;
public class SkillTab : ShopTab
{
    private SkillDataManager skill;
    private SkillDirectory directory;
    [SerializeField] private ResourceDirectory formula;
    [SerializeField] private DiscoverSkillButton discoverButton;
    [SerializeField] private SkillList skillList;
    [SerializeField] private DiscoverSkillAnim discoverAnim;
    [SerializeField] private TextMeshProUGUI skillsDiscoveredText;
    [SerializeField] private PurchasePopup purchasePopup;
    [SerializeField] private List<int> rerollCost = new List<int>();
    [SerializeField] private PrestigeManager prestige;
    private List<SKILL> skillDiscoverPool = new List<SKILL>();
    private int rerolledSkillID = -1;
    private int discoveredSkillID = -1;
    private void SetSkillsDiscoveredText(int numSkills)
    {
        skillsDiscoveredText.text = numSkills + "/" + 18.ToString() + " Skills Discovered";
    }
    public override void LoadTab()
    {
        base.LoadTab();
        skill = GameData.skill;
        directory = GameDirectory.skill;

        skillList.LoadList(directory, skill.data, UpdateElixirButtons, RerollSkill);
        SetSkillsDiscoveredText(skillList.GetListCount());
        discoverButton.SetCost(formula.GetSkillCost(skillList.GetListCount()));

        for (int i = 0; i < 18; ++i)
        {
            if (skill.data.skill[i].level < 1)
            {
                skillDiscoverPool.Add((SKILL)i);
            }
        }
    }
    public void UpdateElixirButtons()
    {
        discoverButton.UpdateButton();
        skillList.UpdateUpgradeButtons();
    }
    public override void OnOpenTab()
    {
        base.OnOpenTab();
        prestige.UpdateUI();
        UpdateElixirButtons();
    }
    public void ResetSkills()
    {
        skill.Reset();
        skill.Save();

        skillList.Reset();
        discoverButton.SetCost(formula.GetSkillCost(skillList.GetListCount()));
        UpdateElixirButtons();

        skillDiscoverPool.Clear();
        for (int i = 0; i < 18; ++i)
        {
            if (skill.data.skill[i].level < 1)
            {
                skillDiscoverPool.Add((SKILL)i);
            }
        }
    }
    public void UpdateSkillList()
    {
        if(rerolledSkillID >= 0)
        {
            skillList.RerollUI((SKILL)rerolledSkillID, directory.Get(discoveredSkillID), skill.data.skill[discoveredSkillID], UpdateElixirButtons, RerollSkill);
            rerolledSkillID = -1;
            discoveredSkillID = -1;
        }
        else if (discoveredSkillID >= 0)
        {
            skillList.AddUI(directory.Get(discoveredSkillID), skill.data.skill[discoveredSkillID], UpdateElixirButtons, RerollSkill);
            SetSkillsDiscoveredText(skillList.GetListCount());
            discoverButton.SetCost(formula.GetSkillCost(skillList.GetListCount()));
            UpdateElixirButtons();

            discoveredSkillID = -1;
        }
    }
    public void DiscoverSkill()
    {
        if(skillDiscoverPool.Count > 0 && discoverButton.OnPurchase())
        {
            int discoveredSkillIndex = (int)skillDiscoverPool[Random.Range(0, skillDiscoverPool.Count)];
            skillDiscoverPool.Remove((SKILL)discoveredSkillIndex);
            skill.data.skill[discoveredSkillIndex].level++;
            skill.Save();

            discoveredSkillID = discoveredSkillIndex;
            discoverAnim.SetSkill(directory.Get(discoveredSkillIndex));
            discoverAnim.OnAnimBegin(true);
        }
    }
    private int GetRerollCost()
    {
        return rerollCost[Mathf.Min(skillList.GetListCount() - 1, rerollCost.Count - 1)];
    }
    private int GetRefundAmount(SKILL id)
    {
        int refund = 0;
        for(int i = 0; i < skill.data.skill[(int)id].level; ++i)
        {
            refund += (int)directory.Get(id).cost.GetValue(i);
        }
        return refund;
    }
    public void RerollSkill(SKILL rerollID)
    {
        
        purchasePopup.SetPurchasePopup($"Reroll Skill", $"<b><color=red>Reroll Skill?</color> <i>Refund: <color=#ff00ff>{GetRefundAmount(rerollID).ToString()} Elixir</color></i></b>", GetRerollCost(), () => OnRerollSkill(rerollID));
    }
    private void OnRerollSkill(SKILL rerollID)
    {
        if (skillDiscoverPool.Count > 0)
        {
            GameData.resource.data.SpendRuby(GetRerollCost());
            GameData.resource.data.AddElixir(GetRefundAmount(rerollID));
            GameData.resource.Save();

            int newSkillIndex = (int)skillDiscoverPool[Random.Range(0, skillDiscoverPool.Count)];
            skillDiscoverPool.Add(rerollID);
            skillDiscoverPool.Remove((SKILL)newSkillIndex);

            skill.data.skill[(int)rerollID].level = 0;
            skill.data.skill[newSkillIndex].level++;
            skill.Save();

            rerolledSkillID = (int)rerollID;
            discoveredSkillID = newSkillIndex;
            discoverAnim.SetSkill(directory.Get(newSkillIndex));
            discoverAnim.OnAnimBegin(true);
        }
    }
#if UNITY_EDITOR
    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.R))
        {
            ResetSkills();
        }
    }
#endif
}
