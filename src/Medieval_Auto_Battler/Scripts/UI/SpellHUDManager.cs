using System.Collections.Generic;
using UnityEngine;

public class SpellHUDManager : MonoBehaviour
{
    [SerializeField] private SPELL[] spell = new SPELL[6];

    private List<SpellHUD> spellHUDList = new List<SpellHUD>();

    [SerializeField] private GameObject hudPrefab;
    [SerializeField] private float distBetweenHUD;
    [SerializeField] private bool overwriteSpells;

    void OnEnable()
    {
        foreach (SpellHUD child in spellHUDList)
        {
            child.enabled = true;
        }
    }
    void OnDisable()
    {
        foreach (SpellHUD child in spellHUDList)
        {
            child.enabled = false;
        }
    }

    private void PutOnCooldown(float cooldownScale)
    {
        foreach (SpellHUD child in spellHUDList)
        {
            child.PutOnCooldown(cooldownScale);
        }
    }
    public void PutOnCooldown()
    {
        foreach (SpellHUD child in spellHUDList)
        {
            child.PutOnCooldown();
        }
    }

    public void Load()
    {
        int availableSpellIndex = 0;

        if (overwriteSpells)
        {
            foreach (SPELL spellID in spell)
            {
                if (spellID != SPELL.Null)
                {
                    spell[availableSpellIndex] = spellID;
                    availableSpellIndex++;
                }
            }
        }
        else
        {
            for (int i = 0; i < spell.Length; i++)
            {
                if (i >= GameData.spell.data.equippedSpells.Count)
                {
                    break;
                }

                if (GameData.spell.data.equippedSpells[i] != SPELL.Null)
                {
                    spell[availableSpellIndex] = GameData.spell.data.equippedSpells[i];
                    availableSpellIndex++;
                }
            }
        }

        int activeSpellIndex = 0;
        for (int i = 0; i < availableSpellIndex; i++)
        {
            SPELL spellID = spell[i];
            if (spellID != SPELL.Null)
            {
                GameObject obj = Instantiate(hudPrefab, transform);
                obj.GetComponent<RectTransform>().anchoredPosition = new Vector2(activeSpellIndex * distBetweenHUD - 0.5f * (availableSpellIndex - 1) * distBetweenHUD, 0f);

                SpellHUD hud = obj.GetComponent<SpellHUD>();
                spellHUDList.Add(hud);

                hud.SetSpellHUD(GameDirectory.spell.Get(spellID).prefab, GameData.GetSkillStat(SKILL.Spell_Cooldown_Reduction) * 0.01f);
                hud.SetStats(new SpellStatsheet(GameDirectory.spell.Get(spellID), Mathf.Max(1, GameData.spell.data.GetSpellLevel(spellID)), GameData.GetPlayerStat(STAT.Damage) * GameData.GetWeaponStat("spell_damage", 1f) * GameData.GetSkillStat(SKILL.Spell_Damage)));

                activeSpellIndex++;
            }
        }
    }

#if UNITY_EDITOR
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.F1))
        {
            PutOnCooldown(0f);
            Base.RecoverMana(Base.GetTotalMana());
        }
    }
#endif
}
