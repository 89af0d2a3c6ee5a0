/*
 * Instantiates spell prefabs as children of the last-awakened SpellManager and returns their Spell
 * component.
 */
using UnityEngine;

public class SpellManager : MonoBehaviour
{
    private static SpellManager instance;

    void Awake()
    {
        instance = this;
    }

    public static Spell AddSpell(GameObject spellPrefab)
    {
        return Instantiate(spellPrefab, instance.transform).GetComponent<Spell>();
    }
}
