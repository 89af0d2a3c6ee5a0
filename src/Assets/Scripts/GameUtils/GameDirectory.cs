/*
 * Publishes its assigned directories through static fields so other code can reach them without
 * holding a reference.
 */
using UnityEngine;

public class GameDirectory : MonoBehaviour
{
    [SerializeField]
    StatDirectory statDirectory;
    [SerializeField]
    SpellDirectory spellDirectory;
    [SerializeField]
    WeaponDirectory weaponDirectory;
    [SerializeField]
    HeroDirectory heroDirectory;
    [SerializeField]
    SkillDirectory skillDirectory;

    static GameDirectory instance;

    public static StatDirectory stat;
    public static SpellDirectory spell;
    public static WeaponDirectory weapon;
    public static HeroDirectory hero;
    public static SkillDirectory skill;

    void Awake()
    {
        // Only the first instance to awake fills the static fields; later instances leave them
        // untouched.
        if(instance == null)
        {
            instance = this;
            stat = statDirectory;
            spell = spellDirectory;
            weapon = weaponDirectory;
            hero = heroDirectory;
            skill = skillDirectory;
        }
    }
}
